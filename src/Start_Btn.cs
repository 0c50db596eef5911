/*
 * Starts a run from the menu. With ads on, a click shows a full-screen ad instead. Otherwise
 * runStart disables the collider and fades both the menu and setup panels over one second, and the
 * menu fade calls LoadGame when it ends. LoadGame hides both panels, restores their alpha, enables
 * the main camera, removes the tweens and starts the game manager. LoadMenu brings the panels
 * back.
 */
using UnityEngine;

public class Start_Btn : MonoBehaviour {
	// Set Stage1 Infomation
	public bool NextSceneAble; // Ready Panel Tweener X/Next Scene checker
	public TweenAlpha ta; // Alpha Value Tweener
	public GameObject menuPanel; // Menu Panel
	public GameObject setupPanel; // 1 Stage Panel
	public GameObject menuBGM; // Menu BGM
	public GameObject gameBGM; // Game(Stage) BGM
	public BoxCollider coll; // Raycast Checker
	public GameManager gm;
	public GameObject backgroundFor2D;
	
	void OnClick() {
		if(gm._ad) {
			new DirectTapPluginAndroid.FullScreen()
				.SetUseListener(true).SetNoWait(true).Show();
			
			DirectTapPluginAndroid.Icon.MakeVisible(false);
			ExchangerPluginAndroid.DismissPrelude();
		} else {
			runStart ();
		}
	}

	public void runStart() {
		disable();
		fadeOut(menuPanel); // Menu Close
		fadeOutNotLoad(setupPanel); // Ready Stage1
	}

	void fadeOut(GameObject go) {
		ta = go.AddComponent<TweenAlpha>();
		// Alpha tweens from 1 to -1, so at 0.5 seconds it has already reached 0 and the panel
		// stays invisible for the second half.
		ta.from = 1;
		ta.to = -1;
		ta.duration = 1f;
		ta.eventReceiver = gameObject;
		ta.callWhenFinished = "LoadGame";
	}

	void fadeOutNotLoad(GameObject go) {
		ta = go.AddComponent<TweenAlpha>();
		ta.from = 1;
		ta.to = -1;
		ta.duration = 1f;
	}

	void DestoyAlpha() {
		Destroy(menuPanel.GetComponent<TweenAlpha>());
	}

	void eable() {
		coll.enabled = true;
	}

	void disable() {
		coll.enabled = false;
	}

	public void LoadGame() {
		// Begin Game.(Stage1)
		setupPanel.SetActive(false);
		menuPanel.SetActive (false);
		setupPanel.GetComponent<UIPanel> ().alpha = 1f;
		menuPanel.GetComponent<UIPanel> ().alpha = 1f;

		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ().enabled = true;
		Destroy (menuPanel.GetComponent<TweenAlpha> ());
		Destroy (setupPanel.GetComponent<TweenAlpha> ());
		GameObject.FindGameObjectWithTag ("GAMEMANAGER").GetComponent<GameManager> ().GameStart ();
	}
	public void LoadMenu() {
		eable();
		menuPanel.SetActive(true);
		setupPanel.SetActive(true);
	}
}
