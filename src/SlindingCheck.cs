/*
 * When the player enters this trigger, the player's nearbyShutter reference is cleared.
 */
using UnityEngine;

public class SlindingCheck : MonoBehaviour
{
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "PLAYER") {
			PlayerControl p = other.GetComponent<PlayerControl> ();
			p.nearbyShutter = null;
		}
	}

}
