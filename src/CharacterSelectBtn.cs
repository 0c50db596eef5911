/*
 * Selects the character named by the enum through the store UI component, then saves store data.
 */
using UnityEngine;
using System;
public class CharacterSelectBtn : MonoBehaviour {

	public CharacterName chName;

	void OnClick()
	{
		string name = Convert.ToString(chName);

		GameObject obj = GameObject.FindGameObjectWithTag("StoreUI");
		StoreData sd = obj.GetComponent<StoreData>();

		sd.SetEachCharacterSelectData(name);
		DataManager.Instance.SaveStoreData();
	}
}
