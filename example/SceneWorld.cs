// Scene 1's world as the editor scene held it, built in code: the map generator with the start piece and its
// pools, the player and its children, the three character templates, the ghost and the two cameras.
// Blank art: materials, clips and renderers are empty named objects. A piece's origin is the middle of its
// entry edge on the floor's top, local +z the way the runner goes; sizes follow MapGenerator's constants.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class World
{
    public GameObject player;
    public PlayerControl pc;
    public GameObject mainCamera;
    public Camera slidingCamera;
    public Ghost ghost;
    public MapGenerator mg;
}

public static class SceneWorld
{
    // mapLength, mapWidth and half of it. Corners turn at L / 2, their opening is W wide.
    const float L = 10f, W = 4f, H = 2f;

    // The runner's controller (radius 0.2: sliding, its sphere sits on the floor) reaches 0.55 ahead of its
    // origin, so a trigger starting at z is met with the origin at z - 0.55: a piece's PreCheck (z 3) once the
    // runner is wholly on the piece, a corner's Check (z 5.4) with the runner at the middle of the turn.
    static readonly Vector3 Gate = new Vector3(W, 4f, 0.4f);

    public static World Build(GameManager gm, CoinStorage coinStorage, SNS sns, StoreData storeData)
    {
        World w = new World();
        GameObject p = w.player = Make.Go("Player", null, true, "PLAYER");
        Transform pt = p.transform;
        pt.position = new Vector3(0f, -1.92f, 2f);
        PlayerControl pc = w.pc = p.AddComponent<PlayerControl>();
        CharacterController cc = p.AddComponent<CharacterController>();
        cc.center = new Vector3(0.05f, 1f, 0.35f);
        cc.height = 2f;
        cc.radius = 0.2f;
        Make.Go("EffectPos", pt).transform.localPosition = new Vector3(0f, 1f, 0.5f);
        // A little wider than the corridor and low, so that it meets the coins but not a T corner's
        // Block triggers, nor a shutter the runner slides under.
        GameObject col = Make.Go("Collector", pt, true, "COLLECTOR");
        col.transform.localPosition = Vector3.zero;
        pc.collectorOn = Coll(col, new Vector3(0f, 0.5f, 0.35f), new Vector3(W + 0.2f, 1f, 3f), true);
        pc.collectorOn.enabled = false;
        pc.getItemEffect = Make.Add<ParticleSystem>("Item Effect", pt);
        pc.barrierItemEffect = Make.Add<ParticleSystem>("Barrier Effect", pt);
        pc.boostItemEffect = Make.Add<ParticleSystem>("Boost Effect", pt);
        pc.magnetItemEffect = Make.Add<ParticleSystem>("Magnet Effect", pt);
        Transform models = Make.Go("Characters", null, false).transform;
        pc.daraeModel = Model("Darae", models);
        pc.somiModel = Model("Somi", models);
        pc.kimModel = Model("Kim", models);
        Camera sc = w.slidingCamera = pc.slidingCamera = Make.Add<Camera>("Sliding Camera", pt);
        sc.transform.localPosition = new Vector3(0f, 0.5f, -2f);
        sc.enabled = false;
        sc.gameObject.AddComponent<NoiseEffect>();
        pc._sns = sns;
        pc._storeData = storeData;

        Ghost g = w.ghost = Make.Add<Ghost>("Ghost", null, true, "FOLLOWER");
        g.transform.position = new Vector3(0f, -1.9f, 0f);
        g.ghostAni = Anim(g.gameObject, "levitation", "catch");
        g.sf = Follow(g.gameObject, pt, 4.5f, 0f);

        GameObject cam = w.mainCamera = Make.Add<Camera>("Main Camera", null, true, "MainCamera").gameObject;
        cam.transform.position = new Vector3(0f, 0.35f, -1.3f);
        Follow(cam, pt, 4f, 2.5f).enabled = false;
        cam.AddComponent<GrayscaleEffect>();
        cam.AddComponent<NoiseEffect>();
        cam.AddComponent<iTweenEvent>();

        // Three of each kind, active, out of play and parked; StartMap stays where the runner starts. Four coin
        // packs, laid in turn: a pack comes round two pieces after its return, once its taken coins have landed
        // (0.55 s at most with the magnet), at the boost's 27 m/s too.
        MapGenerator mg = w.mg = Make.Add<MapGenerator>("MapGenerator", null, true, "MAPGENERATOR");
        mg.StartMap = Piece(MapType.Road, 0);
        mg.StartMap.useInPlay = true;
        mg.StartMap.transform.position = mg.StartMap.position = new Vector3(0f, -1.92f, 0f);
        mg.mapPool = new Map[15];
        mg.obstructionPool = new Obstruction[18];
        mg.coinPackPool = new CoinPack[4];
        mg.itemPool = new FieldItem[6];
        for (int i = 0; i < 18; i++)
        {
            if (i < 15)
            {
                mg.mapPool[i] = Piece((MapType)(i / 3), i + 1);
                mg.mapPool[i].transform.position = mg.parkPosition;
            }
            mg.obstructionPool[i] = Obstacle((ObstructionForm)(i / 3));
            mg.obstructionPool[i].transform.position = mg.parkPosition;
        }
        for (int i = 0; i < 6; i++)
        {
            if (i < 4)
            {
                mg.coinPackPool[i] = Coins(coinStorage);
                mg.coinPackPool[i].transform.position = mg.parkPosition;
            }
            mg.itemPool[i] = Item(i < 3 ? "MegaCoin" : "Magnet");
            mg.itemPool[i].transform.position = mg.parkPosition;
        }
        return w;
    }

    // A BoxCollider on go: a solid or a trigger.
    static BoxCollider Coll(GameObject go, Vector3 center, Vector3 size, bool trigger)
    {
        BoxCollider b = go.AddComponent<BoxCollider>();
        b.center = center;
        b.size = size;
        b.isTrigger = trigger;
        return b;
    }

    // A child of parent at pos holding a BoxCollider of size, optionally tagged.
    static GameObject Box(GameObject parent, string name, Vector3 pos, Vector3 size, bool trigger, string tag = null)
    {
        GameObject go = Make.Go(name, parent.transform, true, tag);
        go.transform.localPosition = pos;
        Coll(go, Vector3.zero, size, trigger);
        return go;
    }

    static MeshRenderer Mesh(GameObject go, Material m)
    {
        MeshRenderer r = go.AddComponent<MeshRenderer>();
        r.sharedMaterial = m;
        return r;
    }

    static Material Mat(string name)
    {
        Material m = new Material(Shader.Find("Diffuse"));
        m.name = name;
        return m;
    }

    static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 1, 1, 44100, false);
    }

    static Animation Anim(GameObject go, params string[] clips)
    {
        Animation a = go.AddComponent<Animation>();
        foreach (string c in clips)
        {
            AnimationClip ac = new AnimationClip();
            ac.name = c;
            a.AddClip(ac, c);
        }
        return a;
    }

    static SmoothFollow Follow(GameObject go, Transform target, float distance, float height)
    {
        SmoothFollow f = go.AddComponent<SmoothFollow>();
        f.target = target;
        f.wantedDistance = distance;
        f.height = height;
        return f;
    }

    // A character template: two model children, the clips PlayerControl plays, the runner's sounds and the
    // revival effect that PlaySettings finds by tag in the copy.
    static GameObject Model(string name, Transform holder)
    {
        PlayerModel m = Make.Add<PlayerModel>(name, holder);
        GameObject go = m.gameObject;
        m.normalModel = Make.Go("Normal", go.transform);
        m.boostModel = Make.Go("Boost", go.transform, false);
        m.bodyMesh = new[] { m.normalModel.AddComponent<SkinnedMeshRenderer>(),
            m.boostModel.AddComponent<SkinnedMeshRenderer>() };
        m.clothMesh = new SkinnedMeshRenderer[0];
        m.toolMesh = new MeshRenderer[0];
        Anim(go, "run", "jump", "sliding", "fall", "front_crash", "left_bump", "right_bump", "trip", "stumble");
        go.AddComponent<AudioSource>();
        PlayerSoundEffector se = go.AddComponent<PlayerSoundEffector>();
        foreach (FieldInfo f in typeof(PlayerSoundEffector).GetFields())
        {
            if (f.FieldType == typeof(AudioClip))
            {
                f.SetValue(se, Clip(f.Name));
            }
        }
        Make.Go("Reinstate Effect", go.transform, true, "REINSTATEEFFCT");
        return go;
    }

    // A piece of the given type: the Map, its textures, the PreCheck across its entry, and the type's shape.
    static Map Piece(MapType type, int index)
    {
        Map m = Make.Add<Map>(type.ToString(), null, true, type >= MapType.Corner_L ? "CORNER" : "MAP");
        m.type = type;
        m.mapIndex = index;
        MapTextureChange tc = m.gameObject.AddComponent<MapTextureChange>();
        tc.normalMaterial = Mat("Normal");
        tc.bloodMaterial = Mat("Blood");
        Box(m.gameObject, "PreCheck", new Vector3(0f, 1.5f, 3.2f), Gate, true).AddComponent<PreCheck>().map = m;
        switch (type)
        {
            case MapType.Road: Road(m, tc); break;
            case MapType.Holl: Holl(m, tc); break;
            case MapType.Corner_L: Corner_L(m, tc); break;
            case MapType.Corner_R: Corner_R(m, tc); break;
            default: Corner_T(m, tc); break;
        }
        return m;
    }

    // The floor from z0 to z1 (top at the piece's origin), the first one showing the texture.
    static GameObject Floor(Map m, MapTextureChange tc, float z0, float z1)
    {
        Vector3 pos = new Vector3(0f, -0.25f, (z0 + z1) / 2f);
        GameObject f = Box(m.gameObject, "Floor", pos, new Vector3(W, 0.5f, z1 - z0), false);
        if (tc.rTexture == null)
        {
            tc.rTexture = Mesh(f, tc.normalMaterial);
        }
        return f;
    }

    // Solid side walls from z0 to z1 outside the corridor, 3 high and 3 thick: a bump's sideways push moves
    // the runner up to 2.9 a frame, and a wall stops only the steps that end inside it.
    static void Walls(Map m, float z0, float z1)
    {
        foreach (float x in new[] { -H - 1.5f, H + 1.5f })
        {
            Box(m.gameObject, "Wall", new Vector3(x, 1.5f, (z0 + z1) / 2f), new Vector3(3f, 3f, z1 - z0), false);
        }
    }

    static void Road(Map m, MapTextureChange tc)
    {
        Floor(m, tc, 0f, L);
        Walls(m, 0f, L);
    }

    // A gap from z 5.5 to 8: a HOLL trigger rising 0.1 over the floor (a jump clears it), and the fill that
    // covers it while fall protection is on.
    static void Holl(Map m, MapTextureChange tc)
    {
        Floor(m, tc, 0f, 5.5f);
        Floor(m, tc, 8f, L);
        Walls(m, 0f, L);
        GameObject dead = Box(m.gameObject, "Dead", new Vector3(0f, -0.95f, 6.75f), new Vector3(W, 2.1f, 2.5f), true, "HOLL");
        m.deadCollider = dead.GetComponent<BoxCollider>();
        m.deadMesh = Mesh(dead, tc.normalMaterial);
        GameObject fill = Box(m.gameObject, "Fill", new Vector3(0f, -0.25f, 6.75f), new Vector3(W, 0.5f, 2.5f), false);
        m.fillCollider = fill.GetComponent<BoxCollider>();
        m.fillCollider.enabled = false;
        m.fillMesh = Mesh(fill, tc.normalMaterial);
        m.fillMesh.enabled = false;
        m.handModel = Make.Go("Hand", m.transform);
    }

    // The entry corridor up to the opening (z 3 to 7), the WALL beyond it, a door or a wall on each side of the
    // opening, and the Check where the turn is taken.
    static void Corner(Map m, MapTextureChange tc, bool left, bool right)
    {
        Floor(m, tc, 0f, L / 2f + H);
        Walls(m, 0f, L / 2f - H);
        Box(m.gameObject, "Wall", new Vector3(0f, 1.5f, L / 2f + H + 0.5f), new Vector3(W, 3f, 1f), false, "WALL");
        m.leftDoorColl = Side(m, -1f, left);
        m.rightDoorColl = Side(m, 1f, right);
        Box(m.gameObject, "Check", new Vector3(0f, 1.5f, L / 2f + 1.1f), new Vector3(W, 4f, 1.4f), true).AddComponent<Check>().map = m;
    }

    // A door (solid until the runner turns through it) or a plain wall beside the opening; returns the door.
    static BoxCollider Side(Map m, float x, bool door)
    {
        Vector3 pos = new Vector3(x * (H + 1.5f), 1.5f, L / 2f);
        GameObject go = Box(m.gameObject, door ? "Door" : "Wall", pos, new Vector3(3f, 3f, W), false);
        return door ? go.GetComponent<BoxCollider>() : null;
    }

    static void Corner_L(Map m, MapTextureChange tc)
    {
        Corner(m, tc, true, false);
    }

    static void Corner_R(Map m, MapTextureChange tc)
    {
        Corner(m, tc, false, true);
    }

    // Block_L and Block_R stand 1.6 into the exits: past the collector's reach, and met before the next
    // piece's PreCheck returns this one.
    static void Corner_T(Map m, MapTextureChange tc)
    {
        Corner(m, tc, true, true);
        foreach (string n in new[] { "Block_L", "Block_R" })
        {
            float x = (n == "Block_L" ? -1f : 1f) * (H + 1.8f);
            GameObject b = Box(m.gameObject, n, new Vector3(x, 1.5f, L / 2f), new Vector3(0.4f, 4f, W), true);
            b.AddComponent<TwiceDoor>().mapCopy = m;
        }
    }

    // An obstruction across the corridor at z 6: 0.25 high (a jump rises about 0.6) but for the shutter, which
    // hangs from 1.2 up (a slide passes under it). Its AniPlayPoint is at the piece's start, the shutter's
    // SlindingCheck after it.
    static Obstruction Obstacle(ObstructionForm form)
    {
        Obstruction o = Make.Add<Obstruction>(form.ToString(), null);
        o.form = form;
        o.ani = Anim(o.gameObject, "take1");
        bool shutter = form == ObstructionForm.Shutter;
        Vector3 pos = new Vector3(0f, shutter ? 2.2f : 0.125f, 6f), size = new Vector3(W, shutter ? 2f : 0.25f, 0.5f);
        Box(o.gameObject, "Collision", pos, size, true, form.ToString().ToUpper()).AddComponent<ObstructionCollision>();
        AniPlayPoint a = Box(o.gameObject, "AniPlayPoint", new Vector3(0f, 1.5f, 1.2f), Gate, true).AddComponent<AniPlayPoint>();
        a.gameObject.AddComponent<AudioSource>();
        a.obstructionMapAni = o.ani;
        a._clip = Clip(form.ToString());
        a.obs = o;
        if (shutter)
        {
            Box(o.gameObject, "SlindingCheck", new Vector3(0f, 1.5f, 8f), Gate, true).AddComponent<SlindingCheck>();
        }
        return o;
    }

    // Five coins down the middle of the piece, raised along a jump's arc for jumpPosition.
    static CoinPack Coins(CoinStorage cs)
    {
        CoinPack c = Make.Add<CoinPack>("CoinPack", null);
        c.coinOnce = new List<CoinOne>();
        Material blue = Mat("Blue"), yellow = Mat("Yellow"), red = Mat("Red");
        for (int i = 0; i < 5; i++)
        {
            CoinOne co = Make.Add<CoinOne>("Coin", c.transform);
            Coll(co.gameObject, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true);
            co.tr = co.transform;
            co.coinSequence = i;
            co.tr.localPosition = co.localPosition = new Vector3(0f, 0.6f, 3f + 1.5f * i);
            co.jumpPosition = co.localPosition + new Vector3(0f, 1f - Mathf.Abs(i - 2) * 0.3f, 0f);
            co.ani = co.gameObject.AddComponent<Animation>();
            co.soulfire = Make.Add<ParticleSystem>("Soulfire", co.tr);
            co.butterfly = Mesh(Make.Go("Butterfly", co.tr), blue);
            co.blue = blue;
            co.yellow = yellow;
            co.red = red;
            co.cs = cs;
            c.coinOnce.Add(co);
        }
        return c;
    }

    // A field item, its trigger 4 into the piece.
    static FieldItem Item(string name)
    {
        FieldItem f = Make.Add<FieldItem>(name, null, true, "ITEM");
        if (name == "Magnet")
        {
            f.gameObject.AddComponent<MagnetItem>();
        }
        Coll(f.gameObject, new Vector3(0f, 0.75f, 4f), Vector3.one, true);
        return f;
    }
}
