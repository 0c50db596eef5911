/*
 * Switches from whichever store page is present to the soul page, checking the character, utility
 * and power-up pages in that order. It then triggers the game manager's chk1 click.
 */
using UnityEngine;

public class SoulStoreMoveBtn : MonoBehaviour {

	public GameObject NowObject;
	public GameObject SoulObject;

	void OnClick()
	{
		if(GameObject.Find("CharacterCtrl"))
		{
			NowObject = GameObject.Find("CharacterCtrl");
		}
		else if(GameObject.Find("UtillityCtrl"))
		{
			NowObject = GameObject.Find("UtillityCtrl");
		}
		else if(GameObject.Find("PowerUpCtrl"))
		{
			NowObject = GameObject.Find("PowerUpCtrl");
		}

		NowObject.SetActive(false);
		SoulObject.SetActive(true);
		GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<GameManager>().chk1.OnClick();
	}
}
