/*
 * Empties an item slot on click. A card other than "none" in the slot is marked available again
 * through the store UI, and the slot is set to "none".
 */
using UnityEngine;
using System;

public class ItemSlotBtn : MonoBehaviour {

	public ItemSlotNum itemSlotNum;

	void OnClick()
	{
		string num = Convert.ToString(itemSlotNum);

		string utillityCardName = DataManager.Instance.itemSlotItem[num];
		
		if(utillityCardName != "none")
		{
			GameObject obj = GameObject.FindGameObjectWithTag("StoreUI");
			StoreData sd = obj.GetComponent<StoreData>();

			sd.SetEachSimpleUtillityData(utillityCardName, true);

			sd.SetEachItemSlotData(num, "none");
		}
	}
}
