/*
 * Plain data holder for an obstacle's form, map placement and animation.
 */
using UnityEngine;

public class Obstruction : MonoBehaviour
{

	public ObstructionForm form;
	
	public bool useInPlay;
	
	public int mapIndex;
	
	public int mapSequence;

	public Animation ani;
	
}
