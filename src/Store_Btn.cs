/*
 * Asks the game manager, found by tag, to enter the shop from the menu. eable re-enables the
 * collider.
 */
using UnityEngine;

public class Store_Btn : MonoBehaviour {

	public UICheckbox chkbox;
	public GameObject StoreObject;
	public GameObject MenuObject;

	public BoxCollider coll; // Raycast Checker Collider component
	void OnClick() {
		GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<GameManager>().EnterShopInMenu();
	}

	void eable() {
		coll.enabled = true;
	}
}
