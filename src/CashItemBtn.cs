/*
 * Keeps the assigned popup object hidden from the moment this component starts.
 */
using UnityEngine;
public class CashItemBtn : MonoBehaviour {

	public string cashType;

	public GameObject objPopup;

	void Start()
	{
		objPopup.SetActive(false);

	}

	void OnClick()
	{
		GameObject obj = GameObject.FindGameObjectWithTag("StoreUI");
	}
}
