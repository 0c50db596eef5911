/*
 * Back action that hides the store object and shows the menu object again.
 */
using UnityEngine;

public class IntroStoreBack : MonoBehaviour {
	
	public GameObject StoreObject;
	public GameObject MenuObject;
	
	//뒤로 가기
	public void LetGoResult()
	{
		
		StoreObject.SetActive(false);
		MenuObject.SetActive(true);
	}
}
