/*
 * Keeps the game's persistent state in one component that survives scene loads: store tables
 * (power-up levels, prices and texts, utility counts and prices, characters, item slots), the soul
 * balance, run statistics and options. Start calls Init, which creates empty dictionaries and then
 * tries Load. If the marker entry named by fileName_ is absent, the Init*Data methods fill in
 * defaults and everything is written out once. Each group is saved and loaded under keys built
 * from a group prefix plus the field name, and other code reaches the shared object through
 * Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataManager : MonoBehaviour {

	/// <summary>
	/// Read only when defaults are built, to choose the language of the power-up texts; on a first
	/// run it must be assigned before Start, or reading _gm._lang in InitStoreData throws.
	/// </summary>
	public GameManager _gm;

	/// <summary>
	/// Shared reference returned by Instance; it is set by the first Awake or by the lookup inside
	/// Instance.
	/// </summary>
	private static DataManager instance_ = null;

	/// <summary>
	/// Name of the marker entry whose presence Load takes to mean that saved data exists.
	/// </summary>
	private string fileName_;
	/// <summary>
	/// Group prefixes, set in Init, are joined to each field name to form save keys; for example
	/// store_ + "powerUpUpgrade" gives "storepowerUpUpgrade".
	/// </summary>
	private string store_;
	private string option_;
	private string stats_;
	private string player_;

	/// <summary>
	/// Each power-up has a key without a level suffix that starts at 0, plus Level1 to Level5
	/// entries; powerUpPrice holds only the five level entries, and powerUpExplan holds one text
	/// per level.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, int> powerUpUpgrade;
	[HideInInspector]
	public Dictionary<string, int> powerUpPrice;
	[HideInInspector]
	public Dictionary<string, string> powerUpExplan;

	/// <summary>
	/// Owned count of each utility under "utillityNumber" + name, with its price under
	/// "utillityPrice" + the same name.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, int> utillityNumber;
	[HideInInspector]
	public Dictionary<string, int> utillityPrice;

	/// <summary>
	/// All three item-slot dictionaries share the keys itemSlot1 to itemSlot3.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, bool> itemSlotActive;
	[HideInInspector]
	public Dictionary<string, int> itemSlotPrice;
	[HideInInspector]
	public Dictionary<string, string> itemSlotItem;
	
	/// <summary>
	/// Both character dictionaries are keyed by character name, and characterSelected holds one of
	/// those keys.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, int> characterPrice;
	[HideInInspector]
	public Dictionary<string, bool> characterBuy;
	[HideInInspector]
	public string characterSelected;
	
	/// <summary>
	/// Soul balance, saved in the player group; the Init*Data methods never set it, so on a first
	/// run it keeps the uint default of 0.
	/// </summary>
	[HideInInspector]
	public uint playerSoul;

	[HideInInspector]
	public uint maxPoint;
	[HideInInspector]
	public uint maxDistance;
	[HideInInspector]
	public uint maxSoul;
	[HideInInspector]
	public uint totalGamePlay;
	[HideInInspector]
	public uint totalDistance;
	[HideInInspector]
	public uint totalSoul;

	[HideInInspector]
	public bool music;
	[HideInInspector]
	public bool sound;
	[HideInInspector]
	public bool tutorial;
	[HideInInspector]
	public float sensitivity;

	/// <summary>
	/// Returns the cached instance, or searches for a DataManager while it is still null; if none
	/// is found it logs an error and returns null, so callers must cope with null before any
	/// DataManager exists.
	/// </summary>
	public static DataManager Instance
	{
		get 
		{
			if (null == instance_) 
			{
			instance_ = Object.FindObjectOfType(typeof(DataManager)) as DataManager;
				if (null == instance_)
				{
				Debug.LogError ("Fail to get DataManager Instance");
				}
			}
			return instance_;
		}
	}

	/// <summary>
	/// The first DataManager to wake claims instance_ and is kept across scene loads; a later one
	/// leaves instance_ pointing at the first.
	/// </summary>
	void Awake()
	{
		if(instance_ == null)
		{
			instance_ = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	/// <summary>
	/// Init runs here rather than in Awake, so another object's Awake that reads the dictionaries
	/// still finds them null.
	/// </summary>
	void Start () 
	{
		Init ();
	}

	/// <summary>
	/// Builds the default store tables with Add, which throws on a key that is already present, so
	/// it only works on the fresh dictionaries Init creates just before calling it.
	/// </summary>
	void InitStoreData()
	{
		// Every power-up follows the same layout: a base key at 0, five level values, and five
		// level prices of 250, 1000, 2500, 5000 and 7500.
		powerUpUpgrade.Add ("powerUpUpgradeMegaCoin", 0);
		powerUpUpgrade.Add ("powerUpUpgradeMegaCoinLevel1", 50);
		powerUpUpgrade.Add ("powerUpUpgradeMegaCoinLevel2", 75);
		powerUpUpgrade.Add ("powerUpUpgradeMegaCoinLevel3", 100);
		powerUpUpgrade.Add ("powerUpUpgradeMegaCoinLevel4", 125);
		powerUpUpgrade.Add ("powerUpUpgradeMegaCoinLevel5", 150);
		powerUpPrice.Add ("powerUpPriceMegaCoinLevel1", 250);
		powerUpPrice.Add ("powerUpPriceMegaCoinLevel2", 1000);
		powerUpPrice.Add ("powerUpPriceMegaCoinLevel3", 2500);
		powerUpPrice.Add ("powerUpPriceMegaCoinLevel4", 5000);
		powerUpPrice.Add ("powerUpPriceMegaCoinLevel5", 7500);

		powerUpUpgrade.Add ("powerUpUpgradeCoinMagnet", 0);
		powerUpUpgrade.Add ("powerUpUpgradeCoinMagnetLevel1", 10);
		powerUpUpgrade.Add ("powerUpUpgradeCoinMagnetLevel2", 15);
		powerUpUpgrade.Add ("powerUpUpgradeCoinMagnetLevel3", 20);
		powerUpUpgrade.Add ("powerUpUpgradeCoinMagnetLevel4", 25);
		powerUpUpgrade.Add ("powerUpUpgradeCoinMagnetLevel5", 30);
		powerUpPrice.Add ("powerUpPriceCoinMagnetLevel1", 250);
		powerUpPrice.Add ("powerUpPriceCoinMagnetLevel2", 1000);
		powerUpPrice.Add ("powerUpPriceCoinMagnetLevel3", 2500);
		powerUpPrice.Add ("powerUpPriceCoinMagnetLevel4", 5000);
		powerUpPrice.Add ("powerUpPriceCoinMagnetLevel5", 7500);

		powerUpUpgrade.Add ("powerUpUpgradeCoinValues", 0);
		powerUpUpgrade.Add ("powerUpUpgradeCoinValuesLevel1", 1500);
		powerUpUpgrade.Add ("powerUpUpgradeCoinValuesLevel2", 1000);
		powerUpUpgrade.Add ("powerUpUpgradeCoinValuesLevel3", 3000);
		powerUpUpgrade.Add ("powerUpUpgradeCoinValuesLevel4", 2500);
		powerUpUpgrade.Add ("powerUpUpgradeCoinValuesLevel5", 2000);
		powerUpPrice.Add ("powerUpPriceCoinValuesLevel1", 250);
		powerUpPrice.Add ("powerUpPriceCoinValuesLevel2", 1000);
		powerUpPrice.Add ("powerUpPriceCoinValuesLevel3", 2500);
		powerUpPrice.Add ("powerUpPriceCoinValuesLevel4", 5000);
		powerUpPrice.Add ("powerUpPriceCoinValuesLevel5", 7500);
		
		// The texts are chosen once, by _gm._lang, and saved with the store data, so later runs
		// load the saved texts and a later language change does not alter them; a language other
		// than these four leaves powerUpExplan empty.
		if(_gm._lang == LanguageMode.KR)
		{
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel1", "50 소울 파워업 허용.");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel2", "75 소울 파워업 증가.");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel3", "100 소울 파워업 증가.");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel4", "125 소울 파워업 증가.");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel5", "150 소울 파워업 허용.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel1", "소울 자석 파워업 10초 허용.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel2", "소울 자석 파워업 15초 증가.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel3", "소울 자석 파워업 20초 증가.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel4", "소울 자석 파워업 25초 증가.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel5", "소울 자석 파워업 30초 허용.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel1", "1000 미터 이후 소울 2배.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel2", "500 미터 이후 소울 2배.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel3", "1500 미터 이후 소울 3배.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel4", "1000 미터 이후 소울 3배.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel5", "500 미터 이후 소울 3배.");
		}
		else if(_gm._lang == LanguageMode.JP)
		{
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel1", "50ソウルパワーアップ");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel2", "75ソウルパワーアップ増加");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel3", "100ソウルパワーアップ増加");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel4", "125ソウルパワーアップ増加");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel5", "150ソウルパワーアップ増加");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel1", "ソウルマグネット10秒パワーアップ");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel2", "ソウルマグネットパワーアップ15秒増加");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel3", "ソウルマグネットパワーアップ20秒増加");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel4", "ソウルマグネットパワーアップ25秒増加");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel5", "ソウルマグネットパワーアップ30秒増加");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel1", "1000メートル以後、ソウル2倍");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel2", "500メートル以後、ソウル2倍");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel3", "1500メートル以後、ソウル3倍");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel4", "1000メートル以後、ソウル3倍");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel5", "500メートル以後、ソウル3倍");
		}
		else if(_gm._lang == LanguageMode.CF)
		{
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel1", "啓用超級金幣，獲得50金幣。");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel2", "升級超級金幣，獲得75金幣。");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel3", "升級超級金幣，獲得100金幣。");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel4", "升級超級金幣，獲得125金幣。");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel5", "升級超級金幣，獲得150金幣。");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel1", "啓用金幣磁鐵，持續10秒。");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel2", "啓用金幣磁鐵，持續15秒。");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel3", "啓用金幣磁鐵，持續20秒。");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel4", "啓用金幣磁鐵，持續25秒。");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel5", "啓用金幣磁鐵，持續30秒。");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel1", "啓用倍數金幣，1000米後獲得2倍金幣。");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel2", "啓用倍數金幣，500米後獲得2倍金幣。");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel3", "啓用倍數金幣，1500米後獲得3倍金幣。");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel4", "啓用倍數金幣，1000米後獲得3倍金幣。");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel5", "啓用倍數金幣，500米後獲得3倍金幣。");
		}
		else if(_gm._lang == LanguageMode.EN)
		{
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel1", "Enable the 50 Souls Power-Up.");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel2", "Enable the 75 Souls Power-Up.");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel3", "Enable the 100 Souls Power-Up.");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel4", "Enable the 125 Souls Power-Up.");
			powerUpExplan.Add ("powerUpExplanMegaCoinLevel5", "Enable the 150 Souls Power-Up.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel1", "Enable the Soul Magent Power-Up.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel2", "Increase duration in 15 seconds.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel3", "Increase duration in 20 seconds.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel4", "Increase duration in 25 seconds.");
			powerUpExplan.Add ("powerUpExplanCoinMagnetLevel5", "Increase duration in 30 seconds.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel1", "Double coins start after 1,000m.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel2", "Double coins start after 500m.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel3", "Tripple coins start after 1,500m.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel4", "Tripple coins start after 1,000m.");
			powerUpExplan.Add ("powerUpExplanCoinValuesLevel5", "Tripple coins start after 500m.");
		}

		// Every utility starts with a count of 0.
		utillityNumber.Add ("utillityNumber30sRevival", 0);
		utillityPrice.Add ("utillityPrice30sRevival", 1000);

		utillityNumber.Add ("utillityNumberRevival", 0);
		utillityPrice.Add ("utillityPriceRevival", 10000);

		utillityNumber.Add ("utillityNumber1000mBoost", 0);
		utillityPrice.Add ("utillityPrice1000mBoost", 2000);
		
		utillityNumber.Add ("utillityNumber2500mBoost", 0);
		utillityPrice.Add ("utillityPrice2500mBoost", 5000);

		utillityNumber.Add ("utillityNumber5sShield", 0);
		utillityPrice.Add ("utillityPrice5sShield", 500);
		
		utillityNumber.Add ("utillityNumber10sShield", 0);
		utillityPrice.Add ("utillityPrice10sShield", 1000);

		// The first character costs 0, is the only one marked bought and starts selected; the
		// other two start unbought.
		characterPrice.Add ("Darae", 0);
		characterPrice.Add ("Somi", 75000);
		characterPrice.Add ("Kim", 50000);
		characterBuy.Add ("Darae", true);
		characterBuy.Add ("Somi", false);
		characterBuy.Add ("Kim", false);
		characterSelected = "Darae";

		// Only the first slot starts active and free; the other two cost 35000 each, and every
		// slot starts holding "none".
		itemSlotActive.Add ("itemSlot1", true);
		itemSlotActive.Add ("itemSlot2", false);
		itemSlotActive.Add ("itemSlot3", false);
		itemSlotPrice.Add ("itemSlot1", 0);
		itemSlotPrice.Add ("itemSlot2", 35000);
		itemSlotPrice.Add ("itemSlot3", 35000);
		itemSlotItem.Add ("itemSlot1", "none");
		itemSlotItem.Add ("itemSlot2", "none");
		itemSlotItem.Add ("itemSlot3", "none");
	}
	
	/// <summary>
	/// Zeroes the six statistics; playerSoul is left untouched.
	/// </summary>
	void InitStatsData()
	{
		maxDistance = 0;
		maxPoint = 0;
		maxSoul = 0;
		totalGamePlay = 0;
		totalDistance = 0;
		totalSoul = 0;
	}
	
	void InitOptionData()
	{
		Debug.Log ("nonono");
		music = true;
		sound = true;
		tutorial = true;
		sensitivity = 0.5f;
	}

	/// <summary>
	/// Replaces every store dictionary with an empty one before loading, so calling Init again
	/// discards unsaved changes and reloads from storage, or rebuilds defaults if nothing is
	/// stored.
	/// </summary>
	public void Init () 
	{
		fileName_ = "data.txt";

		store_ = "store";
		player_ = "player";
		stats_ = "stats";
		option_ = "option";

		powerUpUpgrade = new Dictionary<string, int>();
		powerUpPrice = new Dictionary<string, int>();
		powerUpExplan = new Dictionary<string, string>();
	
		utillityNumber = new Dictionary<string, int>();
		utillityPrice = new Dictionary<string, int>();
		
		characterBuy = new Dictionary<string, bool>();
		characterPrice = new Dictionary<string, int>();
		
		itemSlotActive = new Dictionary<string, bool>();
		itemSlotPrice = new Dictionary<string, int>();
		itemSlotItem = new Dictionary<string, string> ();

		// A false result means no marker was found; defaults are built for every group and written
		// at once, so the next Init finds the marker and loads instead.
		if (false == Load ()) 
		{		
			InitStoreData();
			InitStatsData();
			InitOptionData();

			// Writes the marker entry under fileName_ that Load's Exists check looks for; Load
			// never reads the stored value itself.
			ES2.Save(fileName_, "data.txt");
			Save();
		}
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// Replaces each store field with the value saved under the same prefixed key SaveStoreData
	/// used, discarding the empty dictionaries Init created.
	/// </summary>
	public void LoadStoreData()
	{
		characterSelected = ES2.Load<string>(store_ + "characterSelected");
		powerUpUpgrade = ES2.LoadDictionary<string, int>(store_ + "powerUpUpgrade");
		powerUpPrice = ES2.LoadDictionary<string, int>(store_ + "powerUpPrice");
		powerUpExplan = ES2.LoadDictionary<string, string>(store_ + "powerUpExplan");
		utillityNumber = ES2.LoadDictionary<string, int>(store_ + "utillityNumber");
		utillityPrice = ES2.LoadDictionary<string, int>(store_ + "utillityPrice");
		characterBuy = ES2.LoadDictionary<string, bool>(store_ + "characterBuy");
		characterPrice = ES2.LoadDictionary<string, int>(store_ + "characterPrice");
		characterSelected = ES2.Load<string>(store_ + "characterSelected");
		itemSlotActive = ES2.LoadDictionary<string, bool>(store_ + "itemSlotActive");
		itemSlotPrice = ES2.LoadDictionary<string, int>(store_ + "itemSlotPrice");
		itemSlotItem = ES2.LoadDictionary<string, string>(store_ + "itemSlotItem");
	}
	public void LoadPlayerData()
	{
		playerSoul = ES2.Load<uint>(player_ + "playerSoul");
	}

	public void LoadStatsData()
	{
		maxDistance	= ES2.Load<uint>(stats_ + "maxDistance");
		maxPoint = ES2.Load<uint>(stats_ + "maxPoint");
		maxSoul = ES2.Load<uint>(stats_ + "maxSoul");
		totalGamePlay = ES2.Load<uint>(stats_ + "totalGamePlay");
		totalDistance = ES2.Load<uint>(stats_ + "totalDistance");
		totalSoul = ES2.Load<uint>(stats_ + "totalSoul");
	}
	
	public void LoadOptionData()
	{
		music = ES2.Load<bool>(option_ + "music");
		sound = ES2.Load<bool>(option_ + "sound");
		sensitivity = ES2.Load<float>(option_ + "sensitivity");
		tutorial = ES2.Load<bool>(option_ + "tutorial");
	}
	
	/// <summary>
	/// Only the marker entry is checked; once it exists, the store, player, stats and option groups
	/// are loaded in that order and true is returned.
	/// </summary>
	public bool Load () 
	{
		if(false == ES2.Exists (fileName_))
		{
			return false;
		}

		LoadStoreData();
		LoadPlayerData ();
		LoadStatsData();

		LoadOptionData();
		
		return true;
	}

	/// <summary>
	/// Writes every store table plus the selected character; these keys must stay identical to the
	/// ones read in LoadStoreData.
	/// </summary>
	public void SaveStoreData()
	{
		ES2.Save (powerUpUpgrade, store_ + "powerUpUpgrade");
		ES2.Save (powerUpPrice, store_ + "powerUpPrice");
		ES2.Save (powerUpExplan, store_ + "powerUpExplan");
		ES2.Save (utillityNumber, store_ + "utillityNumber");
		ES2.Save (utillityPrice, store_ + "utillityPrice");

		ES2.Save (characterBuy, store_ + "characterBuy");
		ES2.Save (characterPrice, store_ + "characterPrice");
		ES2.Save (characterSelected, store_ + "characterSelected");

		ES2.Save (itemSlotActive, store_ + "itemSlotActive");
		ES2.Save (itemSlotPrice, store_ + "itemSlotPrice");
		ES2.Save (itemSlotItem, store_ + "itemSlotItem");
	}
	
	public void SavePlayerData()
	{
		ES2.Save (playerSoul, player_ + "playerSoul");
	}

	public void SaveStatsData()
	{
		ES2.Save (maxDistance, stats_ + "maxDistance");
		ES2.Save (maxPoint, stats_ + "maxPoint");
		ES2.Save (maxSoul, stats_ + "maxSoul");
		ES2.Save (totalGamePlay, stats_ + "totalGamePlay");
		ES2.Save (totalDistance, stats_ + "totalDistance");
		ES2.Save (totalSoul, stats_ + "totalSoul");
	}
	
	public void SaveOptionData()
	{
		ES2.Save (music, option_ + "music");
		ES2.Save (sound, option_ + "sound");
		ES2.Save (sensitivity, option_ + "sensitivity");
		ES2.Save (tutorial, option_ + "tutorial");
	}
	
	/// <summary>
	/// Writes all four groups; Init calls it after building defaults, and other code should call
	/// it, or a group's own Save method, after changing values so they persist.
	/// </summary>
	public void Save()
	{
		SaveStoreData ();
		SavePlayerData ();
		SaveStatsData ();
		SaveOptionData ();
	}
}
