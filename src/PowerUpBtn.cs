/*
 * Passes the chosen power-up's name to the store UI's SetEachPowerUpData and shows the popup when
 * that call returns 1. Store and player data are saved on every click, whatever the result.
 */
using UnityEngine;
public class PowerUpBtn : MonoBehaviour {

	public PowerUpType powerUpType;

	public GameObject objPopup;

	void OnClick()
	{
		GameObject obj = GameObject.FindGameObjectWithTag("StoreUI");
		StoreData sd = obj.GetComponent<StoreData>();

		int isInvenFull = 0;

		if(powerUpType == PowerUpType.MegaCoin)
		{
			isInvenFull = sd.SetEachPowerUpData("MegaCoin");
		}
		else if(powerUpType == PowerUpType.CoinMagnet)
		{
			isInvenFull = sd.SetEachPowerUpData("CoinMagnet");
		}
		else if(powerUpType == PowerUpType.CoinValues)
		{
			isInvenFull = sd.SetEachPowerUpData("CoinValues");
		}

		if (isInvenFull == 1)
		{
			objPopup.SetActive(true);
		}
		
		DataManager.Instance.SaveStoreData();
		DataManager.Instance.SavePlayerData();
	}
}
