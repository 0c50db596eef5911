/*
 * Unlocks an item slot for 35000 soul. It closes the confirm popup, and if the balance is enough
 * it activates itemSlot2, or else itemSlot3, and swaps that slot's child buttons. It then deducts
 * the cost, saves, and lowers the player label by the same amount. Otherwise it shows the soul
 * popup.
 */
using UnityEngine;
public class SlotOKBtn : MonoBehaviour {

	public GameObject objPopupSlot;
	public GameObject objPopupSoul;

	public GameObject obj;
	public GameObject objopen;
	public GameObject objx;

	void OnClick()
	{
		objPopupSlot.SetActive(false);
		
		if(DataManager.Instance.playerSoul >= 35000)
		{
			string slotName = "itemSlot2";

			// If both slots are already active, slotName stays itemSlot2.
			if(DataManager.Instance.itemSlotActive["itemSlot2"] == false)
			{
				slotName = "itemSlot2";
			}
			else if(DataManager.Instance.itemSlotActive["itemSlot3"] == false)
			{
				slotName = "itemSlot3";
			}

			DataManager.Instance.itemSlotActive[slotName] = true;


			obj = GameObject.Find(slotName);
			Debug.Log(obj.transform.FindChild("Button").transform.gameObject);
			obj.transform.FindChild ("Button").active = true;
			obj.transform.FindChild ("Button X").active = false;
			
			DataManager.Instance.playerSoul -= 35000;
			DataManager.Instance.SavePlayerData();
			
			string valueString = GameObject.Find("Label Player").GetComponent<UILabel>().text;
			int value = int.Parse(valueString);
			value -= 35000;
			GameObject.Find("Label Player").GetComponent<UILabel>().text = value.ToString();
		}
		else
		{
			objPopupSoul.SetActive(true);
		}

		DataManager.Instance.SaveStoreData();
	}
}
