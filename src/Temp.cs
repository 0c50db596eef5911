/*
 * Loads the Menu scene on top of the current scene at start.
 */
using UnityEngine;

public class Temp : MonoBehaviour {

	public Temp() {
	}

	void Start () {
		Application.LoadLevelAdditive("Menu");
	}

	void Update () {
	}
}
