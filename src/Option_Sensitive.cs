using UnityEngine;

/// <summary>
/// Has no behaviour; its slider handler is empty.
/// </summary>
public class Option_Sensitive : MonoBehaviour {

	public Option_Sensitive() {
	}

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnValueChange() {
	}
}
