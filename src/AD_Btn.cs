/*
 * Click handler that asks the game manager found by tag to enter the shop for ad removal; eable
 * re-enables the collider.
 */
using UnityEngine;

public class AD_Btn : MonoBehaviour {
	public GameObject StoreObject;
	public GameObject MenuObject;
	public BoxCollider coll;
	
	void OnClick()
	{
		GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<GameManager>().EnterShopForAdRemove();
		
		
	}
	
	void eable(){
		coll.enabled = true;
	}
}
