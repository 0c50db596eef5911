/*
 * Each time the object is enabled, it shows the selected character's picture and copies that
 * character's narration into the description label, choosing the text by the game manager's
 * language. A character name other than the three handled leaves both the picture and the text
 * unchanged.
 */
using UnityEngine;

public class Intro : MonoBehaviour {

	public GameManager _gm;
	public UISprite selectCharacterPicture;
	public UILabel descriptText;
	public UILabel[] kimNarr;
	public UILabel[] somiNarr;
	public UILabel[] daraeNarr;
	
	void OnEnable()
	{
		Debug.Log(DataManager.Instance.characterSelected);
		// Names are matched as exact strings, so a differently cased name falls through every
		// case.
		switch(DataManager.Instance.characterSelected)
		{
			case("Darae"):
				selectCharacterPicture.spriteName = "daraePic";
				// Narration arrays are indexed by language as 0 KR, 1 JP, 2 CF and 3 EN, so each
				// array needs at least four labels.
				if (_gm._lang == LanguageMode.KR)
				{
					descriptText.text = daraeNarr[0].text;
				}
				else if (_gm._lang == LanguageMode.JP)
				{
					descriptText.text = daraeNarr[1].text;
				}
				else if (_gm._lang == LanguageMode.CF)
				{
					descriptText.text = daraeNarr[2].text;
				}
				else if (_gm._lang == LanguageMode.EN)
				{
					descriptText.text = daraeNarr[3].text;
				}
				else
				{
					// Any language outside the four listed reuses the EN entry at index 3.
					descriptText.text = daraeNarr[3].text;
				}
			break;
			
			case("Somi"):
				selectCharacterPicture.spriteName = "somiPic";
				if (_gm._lang == LanguageMode.KR)
				{
					descriptText.text = somiNarr[0].text;
				}
				else if (_gm._lang == LanguageMode.JP)
				{
					descriptText.text = somiNarr[1].text;
				}
				else if (_gm._lang == LanguageMode.CF)
				{
					descriptText.text = somiNarr[2].text;
				}
				else if (_gm._lang == LanguageMode.EN)
				{
					descriptText.text = somiNarr[3].text;
				}
				else
				{
					descriptText.text = somiNarr[3].text;
				}
			break;
			
			case("Kim"):
				selectCharacterPicture.spriteName = "kimPic";
				if (_gm._lang == LanguageMode.KR)
				{
					descriptText.text = kimNarr[0].text;
				}
				else if (_gm._lang == LanguageMode.JP)
				{
					descriptText.text = kimNarr[1].text;
				}
				else if (_gm._lang == LanguageMode.CF)
				{
					descriptText.text = kimNarr[2].text;
				}
				else if (_gm._lang == LanguageMode.EN)
				{
					descriptText.text = kimNarr[3].text;
				}
				else
				{
					descriptText.text = kimNarr[3].text;
				}
			break;
		}
	}
}
