/*
 * Holds the title and description labels for one tip.
 */
using UnityEngine;


public class Tip : MonoBehaviour
{
	public UILabel title;
	public UILabel des;

}
