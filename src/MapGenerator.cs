using UnityEngine;

/// <summary>
/// Lays the corridor ahead of the runner from pooled pieces and returns the pieces behind it.
/// A piece's transform stands at the middle of its entry edge, facing the way the runner goes.
/// </summary>
public class MapGenerator : MonoBehaviour
{
	public Map StartMap;
	public Map[] mapPool;
	public Obstruction[] obstructionPool;
	public CoinPack[] coinPackPool;
	public FieldItem[] itemPool;

	public float mapLength = 10f;
	public float mapWidth = 4f;

	// Returned pieces, obstructions, coin packs and items stay active (Map and MapTextureChange hear
	// PlayerControl's events only while enabled) and wait here, well below the corridor.
	public Vector3 parkPosition = new Vector3(0f, -1000f, 0f);

	public int globalCoinGrade = 1;
	public bool itemSpawn;
	public ItemSpwanAble ableSpwanItemValue;

	public bool compulsionStraightType;
	public bool compulsionStraightForTutorial;
	public bool compulsionRoadLength;
	public bool compulsionRoadShort;
	public bool compulsionObstructionType;
	public bool compulsionObstructionEsael;
	public bool compulsionObstructionShutter;
	public bool compulsionCoinGenerate;

	// Roads between corners in a normal run, drawn after each corner. A piece's mapSequence
	// counts the roads since the last corner, itself included (0 for corners and StartMap).
	int roadRun;

	// The coin pack laid last. Packs are laid in turn, so a pack comes round again only after the
	// coins taken from it have finished their flight.
	int lastPack = -1;

	public void TutorialGame()
	{
		Begin(true);
	}

	public void NormalGame()
	{
		Begin(false);
	}

	void Begin(bool tutorial)
	{
		compulsionStraightType = compulsionRoadLength = compulsionRoadShort = compulsionCoinGenerate = tutorial;
		compulsionStraightForTutorial = compulsionObstructionType = compulsionObstructionEsael = compulsionObstructionShutter = false;
		roadRun = Random.Range(2, 5);
		nextMakingMap(StartMap);
	}

	/// <summary>
	/// Lays a piece at each exit of map that has none yet: left for Corner_L and Corner_T (next1),
	/// right for Corner_R (next1) and Corner_T (next2), straight on otherwise.
	/// </summary>
	public void nextMakingMap(Map map)
	{
		if (map.next1 == null)
			map.next1 = Lay(map, map.type == MapType.Corner_R ? 1 : map.type >= MapType.Corner_L ? -1 : 0);
		if (map.type == MapType.Corner_T && map.next2 == null)
			map.next2 = Lay(map, 1);
	}

	public void prevRet(Map map)
	{
		map.useInPlay = false;
		map.transform.position = parkPosition;
		if (map.allocatedObs != null)
		{
			map.allocatedObs.GetComponent<Obstruction>().useInPlay = false;
			map.allocatedObs.transform.position = parkPosition;
		}
		if (map.allocatedCoin != null)
		{
			map.allocatedCoin.GetComponent<CoinPack>().useInPlay = false;
			map.allocatedCoin.transform.position = parkPosition;
		}
		if (map.allocatedItem != null)
		{
			map.allocatedItem.GetComponent<FieldItem>().useInPlay = false;
			map.allocatedItem.transform.position = parkPosition;
		}
		map.allocatedObs = map.allocatedCoin = map.allocatedItem = null;
	}

	public void nextRemove(Map map)
	{
		// TwiceDoor can fire again after it has cleared the branch.
		if (map == null)
			return;
		prevRet(map);
		nextRemove(map.next1);
		nextRemove(map.next2);
	}

	public void Initialize(Map map)
	{
		prevRet(map);
		foreach (Map m in mapPool)
			if (m.useInPlay)
				prevRet(m);
		// StartMap comes back to its own spot, in play, with nothing after it.
		StartMap.next1 = StartMap.next2 = null;
		StartMap.useInPlay = true;
		StartMap.transform.position = StartMap.position;
	}

	/// <summary>
	/// Lays the piece after from at its exit on side (-1 left, 0 straight on, 1 right): Road and
	/// Holl exits are mapLength straight on, corner exits mapLength / 2 ahead and mapWidth / 2 aside.
	/// </summary>
	Map Lay(Map from, int side)
	{
		bool afterCorner = from.type >= MapType.Corner_L;
		bool straight = compulsionStraightType;
		// After a corner a Road; a corner once the roads since the last one reach the run's length;
		// else a Holl one time in five in a normal run.
		MapType type = MapType.Road;
		if (!afterCorner && !compulsionStraightForTutorial
			&& from.mapSequence >= (compulsionRoadShort ? 1 : compulsionRoadLength ? 2 : roadRun))
		{
			type = (MapType)Random.Range((int)MapType.Corner_L, (int)MapType.Corner_T + 1);
			roadRun = Random.Range(2, 5);
		}
		else if (!afterCorner && !straight && Random.Range(0, 5) == 0)
			type = MapType.Holl;

		Map m = System.Array.Find(mapPool, x => !x.useInPlay && x.type == type);
		Transform t = from.transform;
		m.direction = (MapDirection)(((int)from.direction + side + 4) % 4);
		m.position = t.position + t.forward * (side == 0 ? mapLength : mapLength / 2) + t.right * (side * mapWidth / 2);
		m.transform.position = m.position;
		m.transform.rotation = Quaternion.Euler(0f, (int)m.direction * 90f, 0f);
		m.prev = from;
		m.next1 = m.next2 = null;
		m.mapSequence = type >= MapType.Corner_L ? 0 : from.mapSequence + 1;
		if (m.leftDoorColl != null)
			m.leftDoorColl.isTrigger = false;
		if (m.rightDoorColl != null)
			m.rightDoorColl.isTrigger = false;
		m.useInPlay = true;
		if (type != MapType.Road)
			return m;

		// Nothing right after a corner; forced (and of the forced form) in the tutorial, else one time in two.
		Obstruction obs = null;
		if (!afterCorner && (straight ? compulsionObstructionType : Random.Range(0, 2) == 0))
		{
			ObstructionForm form = straight && compulsionObstructionEsael ? ObstructionForm.Easel
				: straight && compulsionObstructionShutter ? ObstructionForm.Shutter
				: (ObstructionForm)Random.Range(0, (int)ObstructionForm.Trip + 1);
			obs = System.Array.Find(obstructionPool, x => !x.useInPlay && x.form == form);
			if (obs != null)
			{
				obs.useInPlay = true;
				m.allocatedObs = Put(obs, m);
			}
		}
		if (straight ? compulsionCoinGenerate : Random.Range(0, 2) == 0)
		{
			CoinPack pack = null;
			for (int k = 0; pack == null && k < coinPackPool.Length; k++)
			{
				lastPack = (lastPack + 1) % coinPackPool.Length;
				if (!coinPackPool[lastPack].useInPlay)
					pack = coinPackPool[lastPack];
			}
			if (pack != null)
			{
				pack.useInPlay = true;
				m.allocatedCoin = Put(pack, m);
				// A reused pack's coins may have been taken: back to blue at their spots.
				pack.returnCoinGrade();
				pack.ChangeCoinPackGrade(globalCoinGrade);
				// Coins jump over any obstruction but the shutter, which is slid under.
				if (obs != null && obs.form != ObstructionForm.Shutter)
					pack.jumpPosition();
			}
		}
		if (!straight && itemSpawn && ableSpwanItemValue != ItemSpwanAble.None)
		{
			string kind = ableSpwanItemValue == ItemSpwanAble.MegaCoinOnly
				|| ableSpwanItemValue == ItemSpwanAble.Twice && Random.Range(0, 2) == 0 ? "MegaCoin" : "Magnet";
			FieldItem item = System.Array.Find(itemPool, x => !x.useInPlay && x.name == kind);
			if (item != null)
			{
				item.useInPlay = true;
				m.allocatedItem = Put(item, m);
			}
			itemSpawn = false;
		}
		return m;
	}

	// What is allocated stands where its piece does; its children hold the offsets within the piece.
	GameObject Put(Component c, Map m)
	{
		c.transform.position = m.transform.position;
		c.transform.rotation = m.transform.rotation;
		return c.gameObject;
	}
}
