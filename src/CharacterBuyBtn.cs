/*
 * Buys a character with player soul on click. If the balance covers the stored price, it marks the
 * character bought, deducts the price, refreshes the store UI and saves store and player data.
 * Otherwise it shows the soul popup.
 */
using UnityEngine;
using System;

public class CharacterBuyBtn : MonoBehaviour {

	public CharacterName chName;

	public GameObject objPopupSoul;

	void OnClick()
	{
		string name = Convert.ToString(chName);
		
		if(DataManager.Instance.playerSoul >= DataManager.Instance.characterPrice[name])
		{
			GameObject obj = GameObject.FindGameObjectWithTag("StoreUI");
			StoreData sd = obj.GetComponent<StoreData>();

			DataManager.Instance.characterBuy[name] = true;
			DataManager.Instance.playerSoul -= (uint)DataManager.Instance.characterPrice[name];

			sd.SetEachCharacterData(name);

			DataManager.Instance.SaveStoreData();
			DataManager.Instance.SavePlayerData();
		}
		else
		{
			objPopupSoul.SetActive(true);
		}
	}
}
