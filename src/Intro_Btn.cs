/*
 * Clicking starts the intro panel's alpha tween and disables the collider so it can't be clicked
 * again; Update then waits for the panel alpha to reach exactly zero before swapping the intro
 * object for the menu.
 */
using UnityEngine;

public class Intro_Btn : MonoBehaviour
{
	public GameObject IntroObject;
	public GameObject MenuObject;
	public AudioSource writeSound;
	
	public UIPanel IntroPanel;
	
	public BoxCollider coll;
	
	public bool _able;

	void Start ()
	{
		if (DataManager.Instance.sound == true)
		{
			writeSound.enabled		=	true;
		}
	}
	
	void OnClick()
	{
		if (DataManager.Instance.sound == true)
		{
			GetComponent<AudioSource>().enabled = true;
		}
	
		IntroPanel.GetComponent<TweenAlpha>().enabled = true;
		coll.enabled = false;
		
	}
	
	void Update ()
	{
		if (_able == false && IntroPanel.alpha == 0.0f)
		{
			IntroObject.SetActive(false);
			
			MenuObject.SetActive(true);
			// Latches so the swap runs only once.
			_able = true;
			
			
		}
	}
}
