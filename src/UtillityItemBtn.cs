/*
 * Equip button that puts one owned utility into the first item slot that is both active and empty,
 * lowering its owned count by one. When none are owned, it shows the popup instead. Store data is
 * saved after every click, and the popup's AudioSource follows the sound setting on start and on
 * each click.
 */
using UnityEngine;

public class UtillityItemBtn : MonoBehaviour {
	
	public UtillityType utillityType;        //Assign this from the editor!
	public GameObject objPopup;
	
	void Start() {
		objPopup.SetActive(false);
		if(DataManager.Instance.sound)	objPopup.GetComponent<AudioSource>().enabled = true;
		else							objPopup.GetComponent<AudioSource>().enabled = false;
	}
	
	void OnClick() {
	
		if(DataManager.Instance.sound)	objPopup.GetComponent<AudioSource>().enabled = true;
		else							objPopup.GetComponent<AudioSource>().enabled = false;
		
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
			
		default:
			strObj = "30sRevival";
			break;
		}
		
		string strUtillityNumber = "utillityNumber" + strObj;
		int iNumber = DataManager.Instance.utillityNumber[strUtillityNumber];

		if(iNumber > 0){

			// Slots are tried in order 1 to 3, and the break stops at the first match, so one
			// click fills at most one slot; if every active slot is full, nothing changes.
			// Example: with slot 1 holding "5sShield" and slot 2 active and "none", the item goes
			// to slot 2.
			for(int i = 0; i< 3 ; i++){

				string strSlot = "itemSlot" + (i + 1);

				if ( DataManager.Instance.itemSlotActive[strSlot] && DataManager.Instance.itemSlotItem[strSlot] == "none")
				{
					
					DataManager.Instance.itemSlotItem[strSlot] = strObj;
					
					GameObject objStore = GameObject.FindGameObjectWithTag("StoreUI");
					StoreData storeData = objStore.GetComponent<StoreData>();
					
					storeData.SetEachItemSlotData(strSlot, strObj);
					// The count was checked to be above 0, so this lowers it by exactly one.
					storeData.SetEachSimpleUtillityData(strObj,false);
					break;

				}
			}
			
		}

		
		else {
			objPopup.SetActive(true);
		}
		

		DataManager.Instance.SaveStoreData();
	}
}
