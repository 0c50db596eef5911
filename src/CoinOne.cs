/*
 * A collectible coin whose grade sets its material, its particle colour and the amount it adds to
 * a CoinStorage. Touching the player collects it at once. Touching a collector first sets
 * magnetMode and flies the coin to the collector's position with iTween, and the tween's
 * completion callback then collects it. Start must run before the movement methods, because they
 * use tr and path, which Start assigns.
 */
using UnityEngine;
using System.Collections;

public class CoinOne : MonoBehaviour {
	public bool magnetMode;
	public Material blue;
	public Material yellow;
	public Material red;
	public Renderer butterfly;

	public ParticleSystem soulfire;
	public Animation ani;

	public int coinSequence;
	public Vector3 localPosition;
	public bool isTrigger;
	public Vector3[] path;
	public Vector3 scaleWhenMove;
	public Vector3 scaleStandard;
	public Vector3 jumpPosition;

	public CoinColorGrade grade;
	public Transform tr;
	public Vector3 playerPos;
	public CoinStorage cs;
	// Use this for initialization
	void Start () {
		grade = CoinColorGrade.Blue;
		tr = transform;
		path = new Vector3[3];
		path[0] = new Vector3(0.0f, -100.0f, -0.01f);
		// The curve's middle and end heights are drawn once per coin, so coins follow slightly
		// different arcs. For example, path[1].y falls between -99.8 and -99.7.
		path[1] = new Vector3(-0.3f, Random.Range(-99.7f, -99.8f), 0.0f);
		path[2] = new Vector3(-1.0f, Random.Range(-99.4f, -99.9f), 0.0f);
		scaleWhenMove = new Vector3(0.2f,0.2f,0.2f);
		scaleStandard = Vector3.one;
	}

	IEnumerator MoveCoinToPlayer(){
		// The tween calls GatheringCoin on this object when it finishes, so the count rises only
		// after the 0.15 s flight. playerPos is taken once, when the collector is touched, so the
		// coin flies to where the collector was at that moment.
		iTween.MoveTo(gameObject, iTween.Hash("position",playerPos,"time",0.15f,
		                                             "easetype", iTween.EaseType.linear,
		                                             "oncomplete","GatheringCoin",
		                                             "oncompletetarget",gameObject));
		yield return new WaitForSeconds(0);
	}

	public void MagneticCoin(){
		StartCoroutine(MoveCoinToPlayer());
	}

	/// <summary>
	/// Any grade other than these three leaves the material, the grade and the particle colour
	/// unchanged.
	/// </summary>
	public void GradeChange(CoinColorGrade cg){
		switch(cg){
		case CoinColorGrade.Red:
			butterfly.sharedMaterial = red;
			grade= CoinColorGrade.Red;
			soulfire.startColor = new Color(0.95f,0.2f,0.2f,1.0f);
			break;
		case CoinColorGrade.Blue:
			butterfly.sharedMaterial = blue;
			grade = CoinColorGrade.Blue;
			soulfire.startColor = new Color(0.2f,0.4f,0.95f,1.0f);
			break;
		case CoinColorGrade.Yellow:
			butterfly.sharedMaterial = yellow;
			grade =  CoinColorGrade.Yellow;
			soulfire.startColor = new Color(0.9f,0.85f,0.12f,1.0f);
			break;
		}
	}

	public void MovePositionForInit(){
		// Clearing the flag lets the next touch with the player collect the coin directly.
		magnetMode = false;
		tr.localPosition = localPosition;
		tr.localRotation = Quaternion.identity;
	}

	public void MovePositionForJump(){
		tr.localPosition = jumpPosition;
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "PLAYER"){
			// While the coin is in magnet mode, player contact is ignored and the tween callback
			// does the collecting. Without this check, both paths would call GatheringCoin and
			// count the coin twice.
			if(!magnetMode){
				GatheringCoin();
			}
		}
		else if(other.tag == "COLLECTOR"){
			magnetMode = true;
			playerPos = other.gameObject.transform.position;
			MagneticCoin();
		}
	}
	
	void MoveToCoinModel(){
		ani.Stop();
		// The coin jumps to the fixed world point path[0] at 0.2 scale, then follows the path for
		// 0.4 s. The 1.0 s scale tween keeps it growing after it stops.
		tr.localScale = scaleWhenMove;
		tr.rotation = Quaternion.identity;
		tr.position = path[0];
		iTween.MoveTo(gameObject, iTween.Hash("path",path,"time",0.4f,
		                                             "easetype", iTween.EaseType.easeOutSine));
		iTween.ScaleTo(gameObject, iTween.Hash("scale",scaleStandard,"time",1.0f,
		                                       "easetype", iTween.EaseType.easeOutSine));
	}

	public void GatheringCoin(){
		MoveToCoinModel();
		// The grade enum, cast to int, is the number of coins added.
		cs.PickUpCoin((int)grade);
	}


}
