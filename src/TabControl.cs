/*
 * When checked, a tab stretches to 1.1 height and its background and checkmark draw at depths 6
 * and 5 instead of 4 and 3, above unchecked tabs. Its content object shows only while it is
 * checked.
 */
using UnityEngine;
public class TabControl : MonoBehaviour {
	
	public GameObject tabType; 
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void OnActivate(bool isChecked) {

		if(isChecked)
		{
			transform.localScale = new Vector3(1,1.1f,1);
			transform.FindChild("Background").GetComponent<UISlicedSprite>().depth = 6;
			transform.FindChild("Checkmark").GetComponent<UISprite>().depth = 5;
		}
		else
		{
			transform.localScale = new Vector3(1,1f,1);
			transform.FindChild("Background").GetComponent<UISlicedSprite>().depth = 4;
			transform.FindChild("Checkmark").GetComponent<UISprite>().depth = 3;
		
		}

		tabType.SetActive(isChecked);

	}

}
