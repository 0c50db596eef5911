/*
 * Resets a localized text popup for its next showing: the label for the current language mode is
 * made fully opaque and its fade tween is enabled again. TextInit also restores every listed
 * sprite to full alpha, enables every listed fade, then hides the parent of textTr. lastTextInit
 * touches only the language label and hides textTr itself. Labels for the other languages are left
 * as they are.
 */
using UnityEngine;

public class TextUI : MonoBehaviour {
    public GameManager _gm;
	public Transform textTr;
	public UISprite[] sprite;
	public TweenAlpha[] alpha;

	/// <summary>
	/// Children are looked up by the codes "kr", "jp", "cf" and "en"; no label changes for any
	/// other mode.
	/// </summary>
	public void TextInit () {
		if(_gm._lang == LanguageMode.KR) {
			textTr.Find("kr").GetComponent<UILabel>().alpha = 1.0f;
			textTr.Find("kr").GetComponent<TweenAlpha>().enabled = true;
		}
		else if(_gm._lang == LanguageMode.JP) {
			textTr.Find("jp").GetComponent<UILabel>().alpha = 1.0f;
			textTr.Find("jp").GetComponent<TweenAlpha>().enabled = true;
		}
		else if(_gm._lang == LanguageMode.CF) {
			textTr.Find("cf").GetComponent<UILabel>().alpha = 1.0f;
			textTr.Find("cf").GetComponent<TweenAlpha>().enabled = true;
		}
		else if(_gm._lang == LanguageMode.EN) {
			textTr.Find("en").GetComponent<UILabel>().alpha = 1.0f;
			textTr.Find("en").GetComponent<TweenAlpha>().enabled = true;
		}
	
		foreach (UISprite s in sprite) {
			s.alpha = 1;
		}
		foreach (TweenAlpha t in alpha) {
			t.enabled = true;
		}
		textTr.parent.gameObject.SetActive(false);
	}

	
	public void lastTextInit () {
		if(_gm._lang == LanguageMode.KR) {
			textTr.Find("kr").GetComponent<UILabel>().alpha = 1.0f;
			textTr.Find("kr").GetComponent<TweenAlpha>().enabled = true;
		}
		else if(_gm._lang == LanguageMode.JP) {
			textTr.Find("jp").GetComponent<UILabel>().alpha = 1.0f;
			textTr.Find("jp").GetComponent<TweenAlpha>().enabled = true;
		}
		else if(_gm._lang == LanguageMode.CF) {
			textTr.Find("cf").GetComponent<UILabel>().alpha = 1.0f;
			textTr.Find("cf").GetComponent<TweenAlpha>().enabled = true;
		}
		else if(_gm._lang == LanguageMode.EN) {
			textTr.Find("en").GetComponent<UILabel>().alpha = 1.0f;
			textTr.Find("en").GetComponent<TweenAlpha>().enabled = true;
		}
		textTr.gameObject.SetActive(false);
	}
    

}
