/*
 * Loads the scene named Menu on click, replacing the current scene.
 */
using UnityEngine;

public class LetsGoTitle : MonoBehaviour {

	public LetsGoTitle() {
	}

	void OnClick()
	{
		Application.LoadLevel("Menu");
	}
}
