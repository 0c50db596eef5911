/*
 * Drives the store screen's UI from DataManager's shared dictionaries and also carries out the
 * purchases that change them. Awake finds the power-up, utility and character panels by name.
 * SetStoreData then redraws every panel, and the public SetEach methods apply one purchase, count
 * change, slot assignment or character choice before redrawing only the rows it touched. Keys are
 * built by joining a prefix to an item name, so a name such as "MegaCoin" or "5sShield" must exist
 * both as a child object in the scene and as a DataManager key. Buy methods return 1 when the
 * player's souls fall short and 0 after a purchase.
 */
using UnityEngine;

public class StoreData : MonoBehaviour {
	public GameManager _gm;
	public Transform objItemSlot1_;
	public Transform objItemSlot2_;
	public Transform objItemSlot3_;
	public GameObject objPowerUp; 
	public GameObject objUtillity; 
	public GameObject objCharacter; 

	/// <summary>
	/// Replaces whatever the inspector assigned to these fields. The three item slots are looked up
	/// as children of the utility panel, and every other method relies on these references, so this
	/// must run first.
	/// </summary>
	void Awake() 
	{
		objPowerUp = GameObject.Find("PowerUpCtrl");
		objUtillity = GameObject.Find("UtillityCtrl");
		objCharacter = GameObject.Find("CharacterCtrl");

		objItemSlot1_ = objUtillity.transform.FindChild("itemSlot1");
		objItemSlot2_ = objUtillity.transform.FindChild("itemSlot2");
		objItemSlot3_ = objUtillity.transform.FindChild("itemSlot3");
		
	}

	/// <summary>
	/// Picks a description by language mode, then kind, then grade. Grades 0 to 4 are covered for
	/// "MegaCoin", "CoinMagnet" and "CoinValues"; any other kind, grade or language falls through
	/// to an empty string.
	/// </summary>
	public string PowerUpText( string kind, int grade ){
		if( _gm._lang == LanguageMode.KR ){
			if( kind == "MegaCoin" ){
				switch( grade ){
				case 0: return "50 소울 파워업 허용.";
				case 1: return "75 소울 파워업 증가.";
				case 2: return "100 소울 파워업 증가.";
				case 3: return "125 소울 파워업 증가.";
				case 4: return "150 소울 파워업 허용.";
				}
			}else if( kind == "CoinMagnet" ){
				switch( grade ){
				case 0: return "소울 자석 파워업 10초 허용.";
				case 1: return "소울 자석 파워업 15초 증가.";
				case 2: return "소울 자석 파워업 20초 증가.";
				case 3: return "소울 자석 파워업 25초 증가.";
				case 4: return "소울 자석 파워업 30초 허용.";
				}
			}else if( kind == "CoinValues" ){
				switch( grade ){
				case 0: return "1000 미터 이후 소울 2배.";
				case 1: return "500 미터 이후 소울 2배.";
				case 2: return "1500 미터 이후 소울 3배.";
				case 3: return "1000 미터 이후 소울 3배.";
				case 4: return "500 미터 이후 소울 3배.";
				}
			}
		}else if( _gm._lang == LanguageMode.JP ){
			if( kind == "MegaCoin" ){
				switch( grade ){
				case 0: return "50ソウルパワーアップ";
				case 1: return "75ソウルパワーアップ増加";
				case 2: return "100ソウルパワーアップ増加";
				case 3: return "125ソウルパワーアップ増加";
				case 4: return "150ソウルパワーアップ増加";
				}
			}else if( kind == "CoinMagnet" ){
				switch( grade ){
				case 0: return "ソウルマグネット10秒パワーアップ";
				case 1: return "ソウルマグネットパワーアップ15秒増加";
				case 2: return "ソウルマグネットパワーアップ20秒増加";
				case 3: return "ソウルマグネットパワーアップ25秒増加";
				case 4: return "ソウルマグネットパワーアップ30秒増加";
				}
			}else if( kind == "CoinValues" ){
				switch( grade ){
				case 0: return "1000メートル以後、ソウル2倍";
				case 1: return "500メートル以後、ソウル2倍";
				case 2: return "1500メートル以後、ソウル3倍";
				case 3: return "1000メートル以後、ソウル3倍";
				case 4: return "500メートル以後、ソウル3倍";
				}
			}
		}else if( _gm._lang == LanguageMode.CF ){
			if( kind == "MegaCoin" ){
				switch( grade ){
				case 0: return "啓用超級金幣，獲得50金幣。";
				case 1: return "升級超級金幣，獲得75金幣。";
				case 2: return "升級超級金幣，獲得100金幣。";
				case 3: return "升級超級金幣，獲得125金幣。";
				case 4: return "升級超級金幣，獲得150金幣。";
				}
			}else if( kind == "CoinMagnet" ){
				switch( grade ){
				case 0: return "啓用金幣磁鐵，持續10秒。";
				case 1: return "啓用金幣磁鐵，持續15秒。";
				case 2: return "啓用金幣磁鐵，持續20秒。";
				case 3: return "啓用金幣磁鐵，持續25秒。";
				case 4: return "啓用金幣磁鐵，持續30秒。";
				}
			}else if( kind == "CoinValues" ){
				switch( grade ){
				case 0: return "啓用倍數金幣，1000米後獲得2倍金幣。";
				case 1: return "啓用倍數金幣，500米後獲得2倍金幣。";
				case 2: return "啓用倍數金幣，1500米後獲得3倍金幣。";
				case 3: return "啓用倍數金幣，1000米後獲得3倍金幣。";
				case 4: return "啓用倍數金幣，500米後獲得3倍金幣。";
				}
			}
		}else if( _gm._lang == LanguageMode.EN ){
			if( kind == "MegaCoin" ){
				switch( grade ){
				case 0: return "Enable the 50 Souls powerup.";
				case 1: return "Increase Mega Soul to 75 Souls.";
				case 2: return "Increase Mega Soul to 100 Souls.";
				case 3: return "Increase Mega Soul to 125 Souls.";
				case 4: return "Increase Mega Soul to 150 Souls.";
				}
			}else if( kind == "CoinMagnet" ){
				switch( grade ){
				case 0: return "Enable the Souls Magnet powerup.";
				case 1: return "Increase duration in 15 sec.";
				case 2: return "Increase duration in 20 sec.";
				case 3: return "Increase duration in 25 sec.";
				case 4: return "Increase duration in 30 sec.";
				}
			}else if( kind == "CoinValues" ){
				switch( grade ){
				case 0: return "Double Souls after 1,000m.";
				case 1: return "Double Souls start  500m.";
				case 2: return "Tripple Souls start 1,500m.";
				case 3: return "Tripple Souls start 1,000m.";
				case 4: return "Tripple Souls start 500m.";
				}
			}
		}
		return string.Empty;
	}
	/// <summary>
	/// Redraws one power-up row from its upgrade level. Below level 5 it shows the price of the
	/// next level and the description for the current level. At level 5 it hides the upgrade button
	/// and price and shows "Sprite M" instead.
	/// </summary>
	void SetPowerUpData( string strObj ) 
	{
		
		string strUpgradeName = "powerUpUpgrade" + strObj;
		string strPriceName = "powerUpPrice" + strObj;

		int iUpgrade = DataManager.Instance.powerUpUpgrade[strUpgradeName];
		int iPrice = 0;
		string strTmp;
		
		Transform tr = null;
		Transform objPowerUp_ = objPowerUp.transform.FindChild(strObj);
		
		if ( iUpgrade < 5 ) 
		{
			// Example: "CoinMagnet" at level 2 reads the key "powerUpPriceCoinMagnetLevel3", and
			// its text comes from PowerUpText("CoinMagnet", 2).
			strTmp = strPriceName + "Level" + (iUpgrade + 1);
			iPrice = DataManager.Instance.powerUpPrice[strTmp];
			
			tr = objPowerUp_.transform.FindChild("Label Price");
			tr.GetComponent<UILabel>().text = System.Convert.ToString(iPrice);

			Debug.Log("upgrade string  ===> " + strObj);
			Debug.Log("upgrade int  ===> " + iUpgrade);
			Debug.Log("upgrade int  ===> " + _gm._lang);

			tr = objPowerUp_.transform.FindChild("Label Explan");
			tr.GetComponent<UILabel>().text = PowerUpText( strObj, iUpgrade );
		}
		else 
		{
			tr = objPowerUp_.transform.FindChild("Button Upgrade");
			tr.active = false;
			tr = objPowerUp_.transform.FindChild("Sprite M");
			tr.active = true;
			tr = objPowerUp_.transform.FindChild("Label Price");
			tr.active = false;
		}

		// Turns on one pip per level, "Sprite 1" through "Sprite " plus the level. Pips are only
		// switched on here, so level 3 lights sprites 1 to 3 and leaves the others as they were.
		for (int i = 0; i < iUpgrade; i++) 
		{
			string strCur = "Sprite " + (i + 1);

			tr = objPowerUp_.transform.FindChild(strCur);
			tr.active = true;
		}

	}

	/// <summary>
	/// Shows the owned count of one utility, read from "utillityNumber" plus its name;
	/// SetEachSimpleUtillityData calls this on its own to skip redrawing the price.
	/// </summary>
	void SetUtillityDataNumber( string strObj ) 
	{

		string strTmp = "utillityNumber" + strObj;
		int iNumber = DataManager.Instance.utillityNumber[strTmp];
		Transform tr;
		Transform objUtillity_ = objUtillity.transform.FindChild(strObj);
		
		tr = objUtillity_.transform.FindChild("Label Number");
		tr.GetComponent<UILabel>().text = System.Convert.ToString(iNumber);
	}

	/// <summary>
	/// Shows the fixed price of one utility, read from "utillityPrice" plus its name.
	/// </summary>
	void SetUtillityDataPrice( string strObj ) 
	{
		string strTmp = "utillityPrice" + strObj;
		int iPrice = DataManager.Instance.utillityPrice[strTmp];
		Transform tr;
		Transform objUtillity_ = objUtillity.transform.FindChild(strObj);
		
		tr = objUtillity_.transform.FindChild("Label Price");
		tr.GetComponent<UILabel>().text = System.Convert.ToString(iPrice);
	}

	void SetUtillityData( string strObj ) 
	{ 
		SetUtillityDataNumber(strObj);
		SetUtillityDataPrice(strObj);
	}

	/// <summary>
	/// Maps the three slot names to the transforms cached in Awake; any other name yields null.
	/// </summary>
	Transform GetItemSlotRef( string strSlotName )
	{
		Transform objItemData = null;

		if (strSlotName == "itemSlot1")
		{
			objItemData = objItemSlot1_;
		}
		else if (strSlotName == "itemSlot2")
		{
			objItemData = objItemSlot2_;
		}
		else if (strSlotName == "itemSlot3")
		{
			objItemData = objItemSlot3_;
		}

		return objItemData;
	}

	/// <summary>
	/// Puts a slot in a blank state by turning off all six item icons and both buttons, so callers
	/// can then switch on exactly one of each. The icon names are the utility names from
	/// UtillityData with "Sprite Icon " in front.
	/// </summary>
	void SetItemSlotDataDeActive( string strSlotName )
	{
		Transform objItemData = GetItemSlotRef(strSlotName);

		objItemData.transform.FindChild("Sprite Icon 5sShield").active = false;
		objItemData.transform.FindChild("Sprite Icon 10sShield").active = false;
		objItemData.transform.FindChild("Sprite Icon 30sRevival").active = false;
		objItemData.transform.FindChild("Sprite Icon Revival").active = false;
		objItemData.transform.FindChild("Sprite Icon 1000mBoost").active = false;
		objItemData.transform.FindChild("Sprite Icon 2500mBoost").active = false;
		objItemData.transform.FindChild("Button").active = false;
		objItemData.transform.FindChild("Button X").active = false;
	}

	/// <summary>
	/// Redraws a slot from the item stored in DataManager. "Button" shows for an active slot and
	/// "Button X" for an inactive one, and "none" leaves the slot without an icon.
	/// </summary>
	void SetItemSlotData( string strSlotName )
	{
		string strItemName = DataManager.Instance.itemSlotItem[strSlotName];
		string pre = "Sprite Icon ";
		
		SetItemSlotDataDeActive(strSlotName);

		string strTmp;	
		Transform objItemData = GetItemSlotRef(strSlotName);

		if (DataManager.Instance.itemSlotActive[strSlotName]) 
		{
			objItemData.transform.FindChild("Button").active = true;
		}
		else 
		{
			objItemData.transform.FindChild("Button X").active = true;
		}
	
		if (strItemName != "none") 
		{
			// Example: a stored item "1000mBoost" turns on "Sprite Icon 1000mBoost".
			strTmp = pre + strItemName;
			objItemData.transform.FindChild(strTmp).active = true;
		}	
	}

	/// <summary>
	/// Draws the slot the same way as the one-argument overload, but with the given item, which is
	/// then written to DataManager as the slot's contents.
	/// </summary>
	void SetItemSlotData( string strSlotName, string strItemName )
	{      
		SetItemSlotDataDeActive(strSlotName);

		string strTmp;
		Transform objItemData = GetItemSlotRef(strSlotName);

		if (DataManager.Instance.itemSlotActive[strSlotName]) 
		{
			objItemData.transform.FindChild("Button").active = true;
		}
		else 
		{
			objItemData.transform.FindChild("Button X").active = true;
		}

		if (strItemName != "none") 
		{
			strTmp = "Sprite Icon " + strItemName;
			objItemData.transform.FindChild(strTmp).active = true;
		}
		DataManager.Instance.itemSlotItem[strSlotName] = strItemName;
	}


	/// <summary>
	/// Hides all three character buttons so SetCharacterData can show exactly one.
	/// </summary>
	void SetCharacterDataDeActive( string strName )
	{
		Transform objCharacterData = objCharacter.transform.FindChild(strName);

		objCharacterData.FindChild("Button").active = false;
		objCharacterData.FindChild("Button Buy").active = false;
		objCharacterData.FindChild("Button Select").active = false;
	}

	/// <summary>
	/// Shows one button per character, in priority order. The selected character gets "Button
	/// Select", an owned but unselected one gets "Button Buy", and any other gets "Button".
	/// </summary>
	void SetCharacterData( string strName ) 
	{
		SetCharacterDataDeActive (strName);

		Transform objCharacterData = objCharacter.transform.FindChild(strName);

		if(DataManager.Instance.characterSelected == strName) 
		{
			objCharacterData.FindChild("Button Select").active = true;
		}
		else if(DataManager.Instance.characterBuy[strName]) 
		{
			objCharacterData.FindChild("Button Buy").active = true;
		}
		else 
		{
			objCharacterData.FindChild("Button").active = true;
		}
	}

	void PowerUpData() 
	{
		SetPowerUpData("MegaCoin");
		SetPowerUpData("CoinMagnet");
		SetPowerUpData("CoinValues");
	}

	/// <summary>
	/// These six names are the utility keys shared with the slot icons and with the utility button
	/// scripts.
	/// </summary>
	void UtillityData() 
	{
		SetUtillityData("30sRevival");
		SetUtillityData("Revival");
		SetUtillityData("1000mBoost");
		SetUtillityData("2500mBoost");
		SetUtillityData("5sShield");
		SetUtillityData("10sShield");
	}

	void ItemSlotData() 
	{
		SetItemSlotData("itemSlot1");
		SetItemSlotData("itemSlot2");
		SetItemSlotData("itemSlot3");
	}

	/// <summary>
	/// Searches the whole scene for "Label Player" on every call and writes the current soul total
	/// into it.
	/// </summary>
	void PlayerData() 
	{

		GameObject labelPlayerSoul = GameObject.Find("Label Player");
		UILabel labelPlayer = labelPlayerSoul.GetComponent<UILabel>();

		labelPlayer.text = System.Convert.ToString(DataManager.Instance.playerSoul);          
		
	}

	void CharacterData() 
	{ 
		SetCharacterData("Darae");
		SetCharacterData("Somi");
		SetCharacterData("Kim");
	}

	/// <summary>
	/// Full redraw of the store: soul total first, then slots, power-ups, utilities and characters.
	/// </summary>
	public void SetStoreData () 
	{
		PlayerData();
		ItemSlotData();
		PowerUpData();
		UtillityData();
		ItemSlotData();
		CharacterData();
	}

	//	Data Handlers	
	public int SetEachPowerUpData( string strObj ) 
	{
		// Buys the next power-up level. The price key uses the current level plus one, the same
		// key SetPowerUpData displays, so the player pays the price shown.
		string strUpgradeName = "powerUpUpgrade" + strObj;
		string strPriceName = "powerUpPrice" + strObj;
		
		int iUpgrade = DataManager.Instance.powerUpUpgrade[strUpgradeName];
		string strTmp = strPriceName + "Level" + (iUpgrade + 1);
		int iPrice = DataManager.Instance.powerUpPrice[strTmp];
	
		// Returns 1 and changes nothing when the price exceeds the soul total; this also keeps the
		// unsigned subtraction below from going under zero. Example: price 300 against 250 souls
		// returns 1; against 400 souls the level rises by one and 100 souls remain.
		if (iPrice > DataManager.Instance.playerSoul) 
		{
			return 1;
		}
		
		DataManager.Instance.powerUpUpgrade[strUpgradeName] = iUpgrade + 1;
		DataManager.Instance.playerSoul -= (uint)iPrice;
		// Redraws the soul label and the row so the new price, text and pip appear at once;
		// nothing here saves DataManager.
		PlayerData();
		SetPowerUpData(strObj);
		return 0;
	}


	/// <summary>
	/// Buys one more unit of a utility at its fixed price, with the same 1 or 0 result and
	/// affordability check as SetEachPowerUpData.
	/// </summary>
	public int SetEachUtillityData( string strObj ) 
	{
		string strPrice = "utillityPrice" + strObj ;
		string strNumber = "utillityNumber" + strObj ;
		
		int iPrice = DataManager.Instance.utillityPrice[strPrice];
		if (iPrice > DataManager.Instance.playerSoul) 
		{
			return 1;
		}
		
		int iNumber = DataManager.Instance.utillityNumber[strNumber];
		DataManager.Instance.utillityNumber[strNumber] = iNumber + 1;
		DataManager.Instance.playerSoul -= (uint)iPrice;
		PlayerData();
		SetUtillityData(strObj);
		return 0;
	}

	/// <summary>
	/// Changes a utility's owned count by one without touching souls; UtillityItemBtn lowers it
	/// when it places an item in a slot. Lowering from 0 stays at 0, and only the count label is
	/// redrawn.
	/// </summary>
	public void SetEachSimpleUtillityData( string strObj, bool isIncrease ) 
	{
		string strNumber = "utillityNumber" + strObj ;
		int iNumber = DataManager.Instance.utillityNumber[strNumber];
		if (isIncrease) 
		{
			iNumber++;
		}
		else 
		{
			iNumber--;

			if (iNumber < 0)
			{
				iNumber = 0;
			}
		}
		DataManager.Instance.utillityNumber[strNumber] = iNumber;
		SetUtillityDataNumber(strObj);
	}

	/// <summary>
	/// Public entry for putting an item in a slot; it redraws the slot and stores the item in
	/// DataManager.
	/// </summary>
	public void SetEachItemSlotData( string strSlotName, string strItemName )
	{
		SetItemSlotData(strSlotName, strItemName);
	}

	// Character Data Handlers
	public void SetEachCharacterData( string strName ) 
	{
		// Redraws the soul label and one character's buttons without changing any data, so
		// DataManager must already hold the new ownership.
		PlayerData();
		SetCharacterData (strName);
	}

	/// <summary>
	/// Moves the selection to strName before either redraw. The previous character then drops to
	/// "Button Buy" or "Button" while the new one gets "Button Select". Redrawing the old character
	/// before the change would leave it showing as selected.
	/// </summary>
	public void SetEachCharacterSelectData( string strName ) 
	{
		string strSelectedCharacter = DataManager.Instance.characterSelected;
		DataManager.Instance.characterSelected = strName;
		SetCharacterData (strSelectedCharacter);
		SetCharacterData(strName);
	}


}
