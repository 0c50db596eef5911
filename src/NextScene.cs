/*
 * On start, it picks one of nine tip objects at random, moves it forward and enables two labels
 * under the child for the device's language. The first Update then requests scene 1.
 */
using UnityEngine;

public class NextScene : MonoBehaviour {
	
	public Transform[] tipTransform;
	public UILabel[] _selectLabel;
	
	public int randRange;
	public DeviceISO di;
	public bool flagScene;
	
	// Use this for initialization
	void Start () {
        // The int overload excludes its upper bound, giving 0 to 8, so tipTransform needs at least
        // nine entries.
        randRange = Random.Range(0, 9);
		Debug.Log(randRange);
		
		tipTransform[randRange].localPosition = new Vector3(0,0,-20);
		// An appISO other than these four codes enables no label.
		if(di.appISO == "kr")
		{
			_selectLabel = tipTransform[randRange].FindChild("kr").GetComponentsInChildren<UILabel>();
			OnText();
		}
		else if(di.appISO == "jp")
		{
			_selectLabel = tipTransform[randRange].FindChild("jp").GetComponentsInChildren<UILabel>();
			OnText();
		}
		else if(di.appISO == "cf")
		{
			_selectLabel = tipTransform[randRange].FindChild("cf").GetComponentsInChildren<UILabel>();
			OnText();
		}
		else if(di.appISO == "en")
		{
			_selectLabel = tipTransform[randRange].FindChild("en").GetComponentsInChildren<UILabel>();
			OnText();
		}
	}
	
	public void OnText()
	{
		// The chosen language child must hold at least two UILabels.
		_selectLabel[0].enabled = true;
		_selectLabel[1].enabled = true;
	}
	
	void Update()
	{
		// The flag makes the level load happen only once, in the first frame.
		if(!flagScene)
		{
			Application.LoadLevel(1);
			flagScene = true;
		}
	}
}
