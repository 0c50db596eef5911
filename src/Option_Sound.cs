/*
 * Sets the sound option from the on or off button, chosen by this object's name. It saves only
 * when the off sprite shows the opposite state, so repeated clicks do nothing.
 */
using UnityEngine;

public class Option_Sound : MonoBehaviour {

	public UISprite offSound;
	public UISprite onSound;

	void OnClick() {
		if(gameObject.name == "off_Btn") {
			if(offSound.spriteName == "06") {
				offSound.spriteName = "07";
				onSound.spriteName = "05";

				DataManager.Instance.sound = false;
				DataManager.Instance.SaveOptionData();
			}
		} else if(gameObject.name == "on_Btn") {
			if(offSound.spriteName == "07") {
				offSound.spriteName = "06";
				onSound.spriteName = "04";

				DataManager.Instance.sound = true;
				DataManager.Instance.SaveOptionData();
			}
		}
	}
}
