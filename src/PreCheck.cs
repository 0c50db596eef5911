/*
 * A trigger on a map piece that, when the player enters, records the piece on PlayerControl and
 * asks the generator to release the previous piece and build ahead. It then applies rules by tag:
 * plain maps allow turning again, corners set up the player's corner state and turn automatically
 * in auto mode, and in the tutorial, non-corner pieces show guidance.
 */
using UnityEngine;

public class PreCheck : MonoBehaviour {
	public Map map;
	public PlayerControl pc;
	public MapGenerator mg;
	
	void OnTriggerEnter(Collider other)
	{
		Debug.Log(other);
		if(other.tag == "PLAYER")
		{
			// The generator and player are found by tag on the first entry and cached after that.
			if(mg == null)mg = GameObject.FindGameObjectWithTag("MAPGENERATOR").GetComponent<MapGenerator>();
			if(pc == null)pc = GameObject.FindGameObjectWithTag("PLAYER").GetComponent<PlayerControl>();
			pc.enterMap = map;
			
			// Clearing prev after the release means a repeat entry into this piece does not
			// release or generate again.
			if(map.prev != null)
			{
				Debug.Log("anoa =1= !!! ");
				mg.prevRet(map.prev);
				map.prev=null;
				mg.nextMakingMap(map);
			}
			
			//맵의 경우에는 preventTurn을 해제
			if(map.gameObject.tag == "MAP")
			{
				pc.preventTurn = false;
			}
			//코너의 경우에는 바라보는 방향 지속적으로 갱신
			if(map.gameObject.tag == "CORNER")
			{
				Debug.Log("corner !!!  ");
				pc._cornerState = CornerState.EntryPrevious;
				pc.movableCorner = map.type;
				pc.enterCorner = map;
				if(pc.isAuto){
					Debug.Log("[ OnTriggerEnter ]");
					// preventTurn blocks a second automatic rotation until a piece tagged MAP
					// clears it.
					if(!pc.preventTurn)
					{
						pc.AutoRotated();
						pc.preventTurn = true;
					}
				}
			}
			//튜토리얼용 코드
			else if(pc.isTutorial && map.gameObject.tag != "CORNER")
			{
				// next1 must be set on tutorial pieces; when it is a corner, its type is sent to
				// the corner guide.
				if(map.next1.gameObject.tag == "CORNER"){
					pc.SendCornerGuide(map.next1.type);
					Debug.Log(map.next1.type);
				}
				pc.ExpressionTutorialUI();
			}
		}
	}
}
