/*
 * Moves a ghost relative to the player by changing its SmoothFollow distance: 4.5 when looking, 3
 * when tracing, and 0.1 when catching, which also plays a sped-up catch animation.
 */
using UnityEngine;

public class Ghost : MonoBehaviour {

	public GameObject player;
	public Animation ghostAni;
	public Transform tr;
	public SmoothFollow sf;

	// Use this for initialization
	void Start () 
	{
		// Only tr and player are filled here; sf and ghostAni must already be assigned.
		tr = GetComponent<Transform>();
		player = GameObject.FindGameObjectWithTag("PLAYER");
	}

	public void LookPlayer()
	{
		sf.wantedDistance = 4.5f;
	}

	public void TracePlayer()
	{
		sf.wantedDistance = 3f;
	}

	public void CatchPlayer()
	{
		sf.wantedDistance = 0.1f;
		ghostAni["catch"].speed = 7f;
		ghostAni.Play("catch");
	}

	/// <summary>
	/// Resets position and rotation and returns to the looking distance; FollowOn and FollowOff
	/// switch following itself.
	/// </summary>
	public void InitGhost()
	{
		gameObject.transform.position = new Vector3(0f,-1.9f,2f);
		gameObject.transform.rotation = Quaternion.identity;
		LookPlayer ();
		ghostAni.Play("levitation");
	}

	public void FollowOn()
	{
		sf.enabled = true;
	}
	public void FollowOff()
	{
		sf.enabled = false;
	}
}
