/*
 * Picks a short language code from the device's system language on wake and keeps its object
 * across scene loads.
 */
using UnityEngine;

public class DeviceISO : MonoBehaviour 
{
	const string UNITY_EDITOR = "non-Android device";
	public string appISO = string.Empty; // to store the final value throughout the game.
	
	void Awake()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Korean:
			appISO = "kr";
			break;
		case SystemLanguage.Japanese:
			appISO = "jp";
			break;
		case SystemLanguage.Chinese:
			appISO = "cf";
			break;
		case SystemLanguage.English:
			appISO = "en";
			break;
		// Any system language not listed above falls back to "en".
		default:
			appISO = "en";
			break;
		}
		Debug.Log("============================= here is ==========================="+appISO);
	}
	void Start()
	{
		DontDestroyOnLoad (gameObject);
		Debug.Log ("!!!!1");
	}

}
