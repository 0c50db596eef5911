using UnityEngine;

public class opps : MonoBehaviour {

	public UILabel ul;

	/// <summary>
	/// Logs the label text once at startup.
	/// </summary>
	void Start () 
	{
		Debug.Log(ul.text);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
