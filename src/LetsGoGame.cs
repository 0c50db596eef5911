/*
 * Loads the scene named Game on click, replacing the current scene.
 */
using UnityEngine;

public class LetsGoGame : MonoBehaviour {

	public LetsGoGame() {
	}

	void OnClick()
	{
		Application.LoadLevel("Game");
	}
}
