/*
 * Purchase button for one utility. It maps its type to the store key and asks the StoreData on the
 * object tagged StoreUI to buy one unit. It shows the popup when souls fall short and saves player
 * and store data either way.
 */
using UnityEngine;

public class UtillityBtn : MonoBehaviour {
	
	public UtillityType utillityType;        //Assign this from the editor!
	public GameObject objPopup; 
	
	void Start() {
		objPopup.SetActive(false);
	}
	
	void OnClick() {
		
		GameObject objStore = GameObject.FindGameObjectWithTag("StoreUI");
		StoreData storeData = objStore.GetComponent<StoreData>();		
		
		string strObj;

		switch(utillityType)
		{
		case UtillityType.Revival:
	
			strObj = "30sRevival";
			break;
		case UtillityType.MegaRevival:
	
			strObj = "Revival";
			break;
		case UtillityType.Boost:

			strObj = "1000mBoost";
			break;
		case UtillityType.MegaBoost:
	
			strObj = "2500mBoost";
			break;
		case UtillityType.Shield:
	
			strObj = "5sShield";
			break;
		case UtillityType.MegaShield:
	
			strObj = "10sShield";
			break;

		// Any unlisted type is treated as "30sRevival".
		default:
			strObj = "30sRevival";
			break;
		}

		if (storeData.SetEachUtillityData(strObj) == 1) 
		{
			objPopup.SetActive(true);
		}

		DataManager.Instance.SavePlayerData();
		DataManager.Instance.SaveStoreData();
	}
}
