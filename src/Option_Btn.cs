/*
 * Toggles between the menu panel and the option panel. Opening copies the saved sensitivity,
 * music, sound and tutorial options into the slider and the on/off sprite pairs. Closing reads
 * them back from those sprites and saves. The sprite names carry the option state: on is On 04
 * with Off 06, off is On 05 with Off 07, and any other pair leaves the saved value unchanged.
 */
using UnityEngine;

public class Option_Btn : MonoBehaviour {

	public UIPanel OptionPanel;
	public UIPanel MenuPanel;

	public BoxCollider coll;

	public UISlider sensitive = null;

	public UISprite MusicOffBGM;
	public UISprite MusicOnBGM;
	public UISprite SoundOffBGM;
	public UISprite SoundOnBGM;
	public UISprite TutorialOffBGM;
	public UISprite TutorialOnBGM;

	public PlayerControl pc;
	public GameManager gm;

	/// <summary>
	/// Looks up the game manager by tag at start, overriding any Inspector value.
	/// </summary>
	void Start()
	{
		gm = GameObject.FindGameObjectWithTag ("GAMEMANAGER").GetComponent<GameManager> ();
	}
	
	void Update()
	{
		// Clamps the slider every frame to the range 0.06 to 0.94, so a value of 0.98 snaps back
		// to 0.94.
		if(sensitive.sliderValue > 0.94f) { sensitive.sliderValue = 0.94f; }
		if(sensitive.sliderValue < 0.06) { sensitive.sliderValue = 0.06f; }
	}

	public void OnClick () {
		Debug.Log(gameObject.name);
		// An active option panel means this click closes it and saves.
		if(OptionPanel.gameObject.activeSelf) {
			gm._gState = GlobalState.Menu;
			#region 세이브데이터 옵션 넣기
			DataManager.Instance.sensitivity = sensitive.sliderValue;

			if(MusicOnBGM.spriteName == "04" && MusicOffBGM.spriteName == "06") {
				DataManager.Instance.music = true;
			} else if(MusicOnBGM.spriteName == "05" && MusicOffBGM.spriteName == "07"){
				DataManager.Instance.music = false;
			}
			if(SoundOnBGM.spriteName == "04" && SoundOffBGM.spriteName == "06") {
				DataManager.Instance.sound = true;
			} else if(SoundOnBGM.spriteName == "05" && SoundOffBGM.spriteName == "07"){
				DataManager.Instance.sound = false;
			}

			if(TutorialOnBGM.spriteName == "04" && TutorialOffBGM.spriteName == "06") {
				DataManager.Instance.tutorial = true;
			} else if(TutorialOnBGM.spriteName == "05" && TutorialOffBGM.spriteName == "07"){
				DataManager.Instance.tutorial = false;
			}

			DataManager.Instance.SaveOptionData();
			#endregion
			MenuPanel.gameObject.SetActive(true);
			OptionPanel.gameObject.SetActive(false);
		} else {
			gm._gState = GlobalState.Option;
			//Sensitive Set
			sensitive.sliderValue = DataManager.Instance.sensitivity; 
			//Music Set
			if(DataManager.Instance.music == true) { //켜져있을 때
				MusicOffBGM.spriteName = "06";
				MusicOnBGM.spriteName = "04";
			} else {
				MusicOffBGM.spriteName = "07";
				MusicOnBGM.spriteName = "05";
			}
			//Sound Set
			if(DataManager.Instance.sound == true) { //켜져있을 때
				SoundOffBGM.spriteName = "06";
				SoundOnBGM.spriteName = "04";
			} else {
				SoundOffBGM.spriteName = "07";
				SoundOnBGM.spriteName = "05";
			}

			//Tutorial Set
			if(DataManager.Instance.tutorial == true) { //켜져있을 때
				TutorialOffBGM.spriteName = "06";
				TutorialOnBGM.spriteName = "04";
			} else {
				TutorialOffBGM.spriteName = "07";
				TutorialOnBGM.spriteName = "05";
			}

			MenuPanel.gameObject.SetActive(false);
			OptionPanel.gameObject.SetActive(true);
		}
	}

	void eable() {
		coll.enabled = true;
	}

	/// <summary>
	/// Writes the slider value into DataManager without saving. It is saved when OnClick closes the
	/// panel.
	/// </summary>
	void OnValueChange() {
		DataManager.Instance.sensitivity = sensitive.sliderValue;
	}
}
