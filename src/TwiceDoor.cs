/*
 * Entering the trigger named Block_L removes mapCopy's next2 branch through the generator, and
 * Block_R removes next1, clearing that reference afterwards; any other name does nothing.
 */
using UnityEngine;

public class TwiceDoor : MonoBehaviour {
	public Map mapCopy;
	
	void OnTriggerEnter(Collider other)
	{	
		if(this.name == "Block_L")
		{
			GameObject.FindGameObjectWithTag("MAPGENERATOR")
				.GetComponent<MapGenerator>().nextRemove(mapCopy.next2);
			mapCopy.next2=null;
		}
		else if(this.name == "Block_R"){
			GameObject.FindGameObjectWithTag("MAPGENERATOR").
				GetComponent<MapGenerator>().nextRemove(mapCopy.next1);
			mapCopy.next1=null;
		}
	}
}
