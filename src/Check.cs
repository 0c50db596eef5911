/*
 * Trigger on corner map pieces: entering sets the player's corner state to EntryCorner and
 * performs any pending rotation, while leaving resets corner state, corner type, rotation flag and
 * queued direction.
 */
using UnityEngine;

public class Check : MonoBehaviour
{
	public Map map;

	private void OnTriggerEnter( Collider other )
	{
		if( other.tag == "PLAYER" && map.gameObject.tag == "CORNER" ) 
		{
			PlayerControl pc = GameObject.FindGameObjectWithTag( "PLAYER" ).GetComponent<PlayerControl>();

			// The guard stops a second enter while already in the corner from rotating the player
			// again.
			if( pc._cornerState != CornerState.EntryCorner )
			{
				pc._cornerState = CornerState.EntryCorner;

				if( pc.rotatePlayerAtCorner )
				{
					pc.ReceivesRotated();
				}
			}
		}


	}

	private void OnTriggerExit( Collider other )
	{
		if( other.tag == "PLAYER" && map.gameObject.tag == "CORNER" ) 
		{
			PlayerControl pc = GameObject.FindGameObjectWithTag( "PLAYER" ).GetComponent<PlayerControl>();

			// The exit resets every corner field, so the next corner starts with Road, no rotation
			// and no queued input.
			pc._cornerState = CornerState.CornerOut;

			pc.movableCorner = MapType.Road;

			pc.rotatePlayerAtCorner = false;

			pc.willDirect = PlayerInputState.None;


		}
	}
}
