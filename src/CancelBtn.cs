/*
 * Hides the assigned owner object when this button is clicked.
 */
using UnityEngine;

public class CancelBtn : MonoBehaviour {

	public GameObject objOwner;

	void OnClick()
	{
		objOwner.SetActive(false);
	}
}
