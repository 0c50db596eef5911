/*
 * Switches background music from the off and on buttons, using the current sprite names as the
 * on/off state, then saves the music setting.
 */
using UnityEngine;

public class Option_BGM : MonoBehaviour
{
	public GameObject bgm;
	
	public UISprite offBGM;
	public UISprite onBGM;

	void OnClick ()
	{
		// The sprite name check makes a repeat click on the already-selected button do nothing.
		if(gameObject.name == "off_Btn" && offBGM.spriteName == "06")
		{
			bgm.SetActive(false);
			
			offBGM.spriteName	= "07";
			onBGM.spriteName	= "05";
			
			DataManager.Instance.music = false;
			DataManager.Instance.SaveOptionData();
		}
		
		else if (gameObject.name == "on_Btn" && onBGM.spriteName == "05")
		{
			bgm.SetActive(true);
			
			offBGM.spriteName	= "06";
			onBGM.spriteName	= "04";
			
			DataManager.Instance.music = true;
			DataManager.Instance.SaveOptionData();
			
		}
	}
}
