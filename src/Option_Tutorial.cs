/*
 * Sets the tutorial option from the on or off button, chosen by this object's name. It checks the
 * off sprite when turning off and the on sprite when turning on, and saves only on a change.
 */
using UnityEngine;

public class Option_Tutorial : MonoBehaviour {

	public UISprite offTuto;
	public UISprite onTuto;

	void OnClick() {
		if(gameObject.name == "off_Btn") {
			if(offTuto.spriteName == "06") {
				offTuto.spriteName = "07";
				onTuto.spriteName = "05";

				DataManager.Instance.tutorial = false;
				DataManager.Instance.SaveOptionData();
			}
		} else if(gameObject.name == "on_Btn") {
			if(onTuto.spriteName == "05") {
				offTuto.spriteName = "06";
				onTuto.spriteName = "04";

				DataManager.Instance.tutorial = true;
				DataManager.Instance.SaveOptionData();
			}
		}
	}
}
