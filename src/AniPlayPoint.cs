/*
 * When the player enters this trigger, plays the take1 animation on the obstruction map and, if
 * sound is on, the assigned clip once.
 */
using UnityEngine;

public class AniPlayPoint : MonoBehaviour
{
	public Animation obstructionMapAni;
	public AudioClip _clip;

	public Obstruction obs;

	private void OnTriggerEnter( Collider other )
	{
		if( other.tag == "PLAYER" ) 
		{
			Debug.Log( "aniplay Point!!!!" );

			// A clip named Shutter speeds the animation up and hands the parent object to the
			// player as the nearby shutter.
			if( _clip && _clip.name == "Shutter" )
			{
				obstructionMapAni[ "take1" ].speed = 1.5f;

				other.GetComponent<PlayerControl>().nearbyShutter = transform.parent.gameObject;
			}


			obstructionMapAni.Play( "take1" );

			if( DataManager.Instance.sound && _clip )
			{
				audio.PlayOneShot( _clip );
			}

			Debug.Log( "aniplay Point end !!!!" );
		}
	}
}
