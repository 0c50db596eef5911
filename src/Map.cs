/*
 * Holds the data for one placed track piece: its index, sequence, direction, type, theme, links to
 * the previous piece and up to two next pieces, and the obstacle, coin and item placed on it. It
 * also listens to PlayerControl's static OnChangeMesh and OffChangeMesh events to switch the piece
 * between a filled floor and a dead, fall-through state.
 */
using UnityEngine;

public class Map : MonoBehaviour
{
	public Texture _bloodTex1;
	
	public Texture _bloodTex2;

	public Texture _booldCornerT;

	public Texture _booldCorner;

	public MeshRenderer fillMesh;
	public BoxCollider fillCollider;

	public BoxCollider deadCollider;
	public MeshRenderer deadMesh;


	public bool useInPlay;
	public bool enteredMap;

	public int mapIndex;
	public int mapSequence;

	public MapDirection direction;
	public MapType type;
	public MapTheme theme;

	public Vector3 position;

	public Map prev;
	public Map next1;
	public Map next2;

	public BoxCollider leftDoorColl;
	public BoxCollider rightDoorColl;

	public Animation ani;

	public GameObject handModel;

	public GameObject allocatedObs;

	public GameObject allocatedCoin;
	public GameObject allocatedItem;

	/// <summary>
	/// Handlers are attached only while the component is enabled, and OnDisable removes the same
	/// two, so disabled pieces don't react.
	/// </summary>
	void OnEnable()
	{
		PlayerControl.OnChangeMesh += FallProtectMesh;
		PlayerControl.OffChangeMesh += FallMesh;
	}
	
	void OnDisable()
	{
		PlayerControl.OnChangeMesh -= FallProtectMesh;
		PlayerControl.OffChangeMesh -= FallMesh;
	}

	/// <summary>
	/// On OnChangeMesh, shows the fill mesh and collider and hides the dead collider and mesh. On
	/// Holl pieces, it also hides the hand model.
	/// </summary>
	void FallProtectMesh()
	{
		if( fillMesh )
			fillMesh.enabled = true;
		if( fillCollider )
			fillCollider.enabled = true;

		if( deadCollider )
			deadCollider.enabled = false;
		if( deadMesh )
			deadMesh.enabled = false;


		if( type == MapType.Holl )
		{
			if( handModel )
				handModel.SetActive( false );
		}

	}
		
	/// <summary>
	/// On OffChangeMesh, does the reverse of FallProtectMesh. Each part is null-checked, so pieces
	/// missing any of them still switch the rest.
	/// </summary>
	void FallMesh()
	{
		if( fillMesh )
			fillMesh.enabled = false;
		if( fillCollider )
			fillCollider.enabled = false;

		if( deadCollider )
			deadCollider.enabled = true;
		if( deadMesh )
			deadMesh.enabled = true;


		if( type == MapType.Holl )
		{
			if( handModel )
				handModel.SetActive( true );
		}

	}

}
