/*
 * On start, moves the object with iTween along a three-point path over 0.4 seconds. It also scales
 * it to unit size over 1 second and moves it linearly to y -7 over 0.7 seconds.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	public Vector3[] path;
	public Vector3 scaleStandard;
	
	// Use this for initialization
	void Start () {
		path = new Vector3[3];
		path[0] = new Vector3(0, 1000,-0.01f);
		// Random.Range with equal bounds always returns 1000, so only the last point's height
		// varies, between 1000.1 and 1000.5.
		path[1] = new Vector3(-0.3f , Random.Range(1000f,1000f),0 );
		path[2] = new Vector3(-1, Random.Range(1000.1f,1000.5f) , 0);
		
		scaleStandard = Vector3.one;
		
		iTween.MoveTo(this.gameObject, iTween.Hash("path",path,"time",0.4f,"easetype", iTween.EaseType.easeOutSine));
		iTween.ScaleTo(this.gameObject,iTween.Hash("scale",Vector3.one,"time",1f,"easetype",iTween.EaseType.easeOutSine));
		iTween.MoveTo(this.gameObject, iTween.Hash("y",-7f,"time",0.7f,"easetype", iTween.EaseType.linear));
	}
}
