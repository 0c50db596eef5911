using UnityEngine;

public class MenuSoundInit : MonoBehaviour {
	
	public GameObject MenuBGM;

	// Use this for initialization
	void Start () {
		// Read once at scene start. Changing the music setting later does not toggle this object.
		if(DataManager.Instance.music){
			MenuBGM.SetActive(true);
		}else{
			MenuBGM.SetActive(false);
		}	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
