/*
 * Buys four soul packs through Google Play billing. An itemNNN method requests a purchase and
 * remembers the pack id in inappType. The purchase-succeeded event then consumes that id, and the
 * consume-succeeded event adds the pack's soul, saves it, updates the player label and switches
 * ads off. Handlers are attached in OnEnable and detached in OnDisable.
 */
using UnityEngine;
using System;

public class InApp : MonoBehaviour
{
	public string inappType;
	public string what;
	public string key;

	public GameManager _gm;
	void Start()
	{
		key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		// Initializes billing and queries the same four product ids that the item methods buy.
		GoogleIAB.init(key);
		string[] items = new string[]{ "01", "02", "03", "04" };
		GoogleIAB.queryInventory(items);
	}
	void Update()
	{

	}


	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps handlers from stacking when the object
	/// is toggled.
	/// </summary>
	void OnEnable()
	{
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;

		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		
	}
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;

		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}	
	void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
	}
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		what = "consumePurchaseSucceededEvent: " + purchase;

		// Grants soul by the id in inappType, not by the purchase argument, so an id outside 01 to
		// 04 grants nothing. For 02, playerSoul and the label both rise by 50000. Every pack also
		// sets the _AD flag, clears the manager's ad state and hides the ad plugins.
		switch(inappType){
		case "01":
			DataManager.Instance.playerSoul += 5000;
			DataManager.Instance.SavePlayerData();
			updateCoinUI(5000);
			PlayerPrefs.SetInt("_AD",1);
			
			_gm._ad = false;
			_gm._adText.SetActive(false);
			
			DirectTapPluginAndroid.Icon.MakeVisible(false);
			ExchangerPluginAndroid.DismissPrelude();
			break;
		case "02":
			DataManager.Instance.playerSoul += 50000;
			DataManager.Instance.SavePlayerData();
			updateCoinUI(50000);
			PlayerPrefs.SetInt("_AD",1);
			
			_gm._ad = false;
			_gm._adText.SetActive(false);
			
			DirectTapPluginAndroid.Icon.MakeVisible(false);
			ExchangerPluginAndroid.DismissPrelude();
			break;
		case "03":
			DataManager.Instance.playerSoul += 150000;
			DataManager.Instance.SavePlayerData();
			updateCoinUI(150000);
			PlayerPrefs.SetInt("_AD",1);
			
			_gm._ad = false;
			_gm._adText.SetActive(false);
			
			DirectTapPluginAndroid.Icon.MakeVisible(false);
			ExchangerPluginAndroid.DismissPrelude();
			break;
		case "04":
			DataManager.Instance.playerSoul += 400000;
			DataManager.Instance.SavePlayerData();
			updateCoinUI(400000);
			PlayerPrefs.SetInt("_AD",1);
			
			_gm._ad = false;
			_gm._adText.SetActive(false);
			
			DirectTapPluginAndroid.Icon.MakeVisible(false);
			ExchangerPluginAndroid.DismissPrelude();
			break;
		}

		// Billing is initialized again after each consume success.
		GoogleIAB.init( key );
	}

	/// <summary>
	/// Adds changeCoin to the integer shown on Label Player rather than re-reading playerSoul, so a
	/// label of 1200 plus 5000 becomes 6200. The label text must parse as a plain integer.
	/// </summary>
	void updateCoinUI(int changeCoin)
	{
		UILabel lbl = GameObject.Find ("Label Player").GetComponent<UILabel> ();
		int currentCoin = Int32.Parse (lbl.text);

		currentCoin += changeCoin;

		lbl.text = currentCoin.ToString ();
	}

	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		what = "consumePurchaseFailedEvent: " + error;

	}
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		what = "purchaseSucceededEvent: " + purchase;

		// The grant waits until the consume succeeds, and an inappType outside 01 to 04 consumes
		// nothing.
		if(inappType == "01")
		{
			GoogleIAB.consumeProduct( "01" ); 
		}
		else if(inappType == "02")
		{
			GoogleIAB.consumeProduct( "02" ); 
		}
		else if(inappType == "03")
		{
			GoogleIAB.consumeProduct( "03" ); 
		}
		else if(inappType == "04")
		{
			GoogleIAB.consumeProduct( "04" ); 
		}
	}
	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		what = "purchaseFailedEvent: " + error;

	}


	/// <summary>
	/// inappType is set after the purchase call. item002 to item004 follow the same pattern with
	/// their own ids.
	/// </summary>
	public void item001()
	{
		what = "01";
		GoogleIAB.purchaseProduct( "01" );
		inappType = "01";
	}
	public void item002()
	{
		what = "02";
		GoogleIAB.purchaseProduct( "02" );
		inappType = "02";
	}
	public void item003()
	{
		what = "03";
		GoogleIAB.purchaseProduct( "03" );
		inappType = "03";
	}
	public void item004()
	{
		what = "04";
		GoogleIAB.purchaseProduct( "04" );
		inappType = "04";
	}
}
