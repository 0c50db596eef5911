/*
 * At Start, reads the language and payment area from the game manager and turns on the matching
 * localized labels. Each array entry is a parent transform whose children are named by a language
 * code (kr, jp, cf, en) or, for priceText, a currency code (krw, twd, hkd, jpy, usd). For every
 * entry, the UILabel on the child with that name is enabled. Language and currency are chosen
 * separately, so text and prices can use different locales. Unknown modes fall back to en and usd.
 */
using UnityEngine;

public class Language : MonoBehaviour {

	/// <summary>
	/// Start reads only _lang and _payarea from it, so it must be assigned in the scene.
	/// </summary>
	public GameManager _gm;

	/// <summary>
	/// Every Transform in these text arrays needs a child for each supported language code, or the
	/// lookup for that code fails.
	/// </summary>
	public Transform [] MenuText;

	public Transform [] PauseText;

	public Transform [] StatsText;

	public Transform [] OptionText;

	public Transform [] CreditText;

	public Transform [] ResultText;

	public Transform [] ShopText;

	public Transform [] utilText;

	public Transform [] characterText;

	public Transform [] soulText;

	public Transform [] tutorialText;

	public Transform [] popFacebook;

	public Transform [] popBuyItem;

	public Transform [] popResponseMetaps;

	public Transform [] popSlotOpen;

	public Transform [] popNotEnoughCoin;

	/// <summary>
	/// Children here are named by currency code rather than language code.
	/// </summary>
	public Transform [] priceText;

	public Transform [] adText;


	private void Start()
	{
		if( _gm._lang == LanguageMode.KR )
		{
			InputLocalText( "kr" );
		}
		else if( _gm._lang == LanguageMode.JP )
		{
			InputLocalText( "jp" );
		}
		else if( _gm._lang == LanguageMode.CF )
		{
			InputLocalText( "cf" );
		}
		else if( _gm._lang == LanguageMode.EN )
		{
			InputLocalText( "en" );
		}
		else
		{
			InputLocalText( "en" );
		}
		if( _gm._payarea == PayArea.KRW )
		{
			PriceLocalText( "krw" );
		}
		else if( _gm._payarea == PayArea.TWD )
		{
			PriceLocalText( "twd" );
		}
		else if( _gm._payarea == PayArea.HKD )
		{
			PriceLocalText( "hkd" );
		}
		else if( _gm._payarea == PayArea.JPY )
		{
			PriceLocalText( "jpy" );
		}
		else if( _gm._payarea == PayArea.USD )
		{
			PriceLocalText( "usd" );
		}
		else
		{
			PriceLocalText( "usd" );
		}
	}

	/// <summary>
	/// Enables the currency label under each price entry; a missing child makes FindChild return
	/// null, and GetComponent then throws.
	/// </summary>
	private void PriceLocalText( string nation )
	{
		foreach( Transform child in priceText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
	}

	/// <summary>
	/// Only enables the chosen language's label and never disables the others, so every language
	/// label must start disabled in the scene or several will show at once. An empty array is just
	/// skipped.
	/// </summary>
	private void InputLocalText( string nation )
	{
		foreach( Transform child in MenuText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		foreach( Transform child in PauseText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		
		foreach( Transform child in StatsText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		foreach( Transform child in CreditText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		
		foreach( Transform child in OptionText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
	
		
		
		foreach( Transform child in ResultText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		foreach( Transform child in ShopText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		foreach( Transform child in characterText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		foreach( Transform child in utilText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		foreach( Transform child in soulText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		foreach( Transform child in tutorialText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		foreach( Transform child in popFacebook )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		foreach( Transform child in popBuyItem )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		foreach( Transform child in popResponseMetaps )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		
		foreach( Transform child in popSlotOpen )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
		foreach( Transform child in popNotEnoughCoin )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}

		foreach( Transform child in adText )
		{
			child.FindChild( nation ).GetComponent<UILabel>().enabled = true;
		}
		
	}
}
