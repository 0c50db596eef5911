/*
 * Opens the assigned popup and enables its audio source only when the sound option is on.
 */
using UnityEngine;

public class ItemSlotXBtn : MonoBehaviour {

	public ItemSlotNum itemSlotNum;

	public GameObject objPopup;

	void OnClick()
	{
		objPopup.SetActive(true);
		
		if (DataManager.Instance.sound == true) {
			objPopup.GetComponent<AudioSource>().enabled = true;
		} else {
			objPopup.GetComponent<AudioSource>().enabled = false;
		}
	}
}
