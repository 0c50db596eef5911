/*
 * Plays the runner game end to end by passing script steps to Do and checking the scene text that
 * Show returns, and also calls MapGenerator, PlayerControl and GameTutorial methods directly.
 * NormalMenu and the tutorial test set the cached pc field, which Drive and Heading read, so they
 * must run before either helper is used. Drive is an autopilot that turns at corners and jumps or
 * slides at hazards until a condition holds. The generator and corner tests skip the menu and
 * drive the methods by hand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RunTest : GameTest
{
    /// <summary>
    /// Set by NormalMenu or directly by a test; Drive and Heading dereference it without a null
    /// check.
    /// </summary>
    PlayerControl pc;

    /// <summary>
    /// Stores false under "optiontutorial" before restarting, so Start begins a normal run. The
    /// tutorial test skips this step and gets the tutorial run.
    /// </summary>
    void NormalMenu()
    {
        ES2.Save(false, "optiontutorial");
        Restart();
        ToMenu();
        pc = Get<PlayerControl>();
    }

    /// <summary>
    /// Autopilot that issues one script step per iteration: a turn key on entering a corner, a jump
    /// or slide key near a hazard, otherwise a 0.02 s wait. The done condition is checked before
    /// every step, so a condition that is already true issues no steps at all.
    /// </summary>
    void Drive(float seconds, Func<bool> done = null)
    {
        Map seen = pc.enterMap;
        // The cap is seconds * 35 steps, not a timed limit. For example, Drive(2) stops after at
        // most 70 steps, and most of those steps are 0.02 s waits.
        for (int i = 0; i < seconds * 35 && (done == null || !done()); i++)
        {
            Map m = pc.enterMap, h = m;
            string line = "wait 0.02";
            // Turns only on the first step inside a new corner piece, because seen is then
            // updated. Corner_R gets right, while Corner_L and Corner_T both get left.
            if (m != null && m != seen && m.type >= MapType.Corner_L)
            {
                // Relies on the enum order placing every corner type at or after Corner_L and
                // every straight type before it.
                line = m.type == MapType.Corner_R ? "key right" : "key left";
            }
            else if (m != null && m.type < MapType.Corner_L)
            {
                // d is the runner's offset from the piece origin, and f is the piece's forward
                // direction.
                Vector3 d = pc.transform.position - m.transform.position, f = m.transform.forward;
                // The horizontal dot product of d and f is how far the runner has advanced along
                // the piece, so z is the distance left to a point 5.5 ahead of the origin.
                float z = 5.5f - d.x * f.x - d.z * f.z;
                // Once that point is passed, the check moves to the next piece, taking each piece
                // as 10 long. For example, at 7 along, z = -1.5, so next1 is checked with z = 8.5.
                if (z < 0f)
                {
                    h = m.next1;
                    z += 10f;
                }
                // Acts only when the hazard is 0.8 to 4 ahead. For example, at 2.5 along, z = 3
                // falls in that window. If next1 is null, the branch is skipped.
                if (h != null && (h.type == MapType.Holl || h.allocatedObs) && z > 0.8f && z < 4f)
                {
                    // An obstacle named Shutter is slid under. Any other obstacle, or a hole, is
                    // jumped.
                    line = h.allocatedObs && h.allocatedObs.name == "Shutter" ? "key down" : "key up";
                }
            }
            // Updated on every step, so leaving a corner and re-entering it would trigger the turn
            // again.
            seen = m;
            Do(line);
        }
    }

    /// <summary>
    /// Yaw in degrees from the Euler angles, which fall between 0 and 360. That is why the turn
    /// checks wrap their expected values with % 360.
    /// </summary>
    float Heading()
    {
        return pc.transform.rotation.eulerAngles.y;
    }

    [Fact] // Start fades the menu, then the run begins with the selected model, play UI and music
    public void StartBeginsTheRun()
    {
        // Picks the model before Restart, so the spawned clone is "Kim(Clone)". The first checks
        // at 0.3 s catch the menu and Ready mid-fade, before the music switches.
        ES2.Save("Kim", "storecharacterSelected");
        Restart();
        ToMenu();
        Do("click Start", "wait 0.3");
        Assert.Contains("MenuUI: active, alpha 0.", Show("MenuUI"));
        Assert.Contains("Ready: active, alpha 0.", Show("Ready"));
        Assert.Contains("Play Music 1: inactive", Show("Play Music 1"));
        Do("wait 0.8");
        Assert.Contains("MenuUI: inactive", Show("MenuUI"));
        Assert.Contains("Ready: inactive", Show("Ready"));
        Assert.Contains("Kim(Clone): active", Show("Kim(Clone)"));
        // PlayUI is expected to sit exactly at y 0 once the fade is done.
        Assert.Equal(0f, GameObject.Find("PlayUI").transform.localPosition.y);
        Assert.Contains("Play Music 1: active", Show("Play Music 1"));
        Assert.Contains("Menu Music: inactive", Show("Menu Music"));
    }

    [Fact] // the runner moves, Run counts, speed rises, pieces come and go, past 750 blood and music 2
    public void RunningLaysTheCorridor()
    {
        NormalMenu();
        Do("click Start", "wait 1.1");
        Map start = Get<MapGenerator>().StartMap;
        // After 1.1 s, the piece following the start piece is already placed and in play.
        Assert.True(start.next1.useInPlay);
        Do("wait 1");
        Assert.InRange(pc.runDistance, 7f, 9f);
        // The Run label shows the distance truncated to an int.
        Assert.Contains("Run: active, label \"" + (int)pc.runDistance + "\"", Show("Run"));
        Assert.False(start.useInPlay);
        // The start piece has been released, and the current piece's prev link has been cleared
        // with it.
        Assert.Null(pc.enterMap.prev);
        Assert.True(pc.enterMap.next1.useInPlay);
        Assert.Equal("Normal", pc.enterMap.GetComponent<MapTextureChange>().rTexture.sharedMaterial.name);
        float speed = pc.runSpeed;
        // Runs at most 3500 steps, ending as soon as 751 is passed.
        Drive(100, () => pc.runDistance > 751f);
        Assert.True(pc.isPlaying);
        Assert.True(pc.runSpeed > speed + 3f);
        Assert.Equal("Blood", pc.enterMap.GetComponent<MapTextureChange>().rTexture.sharedMaterial.name);
        Assert.Contains("Play Music 2: active", Show("Play Music 2"));
        Assert.Contains("Play Music 1: inactive", Show("Play Music 1"));
        Drive(10, () => pc.runDistance > 800f);
        // The piece laid ahead after 750 also uses the Blood material.
        Assert.Equal("Blood", pc.enterMap.next1.GetComponent<MapTextureChange>().rTexture.sharedMaterial.name);
        // Turns music off through Pause, Menu and Option, then starts a new run.
        Do("click Pause", "click Menu", "click Option", "click Music/off_Btn", "click Back Btn", "click Start", "wait 1.1");
        // Setting runDistance by hand crosses 750 at once. Music 2 must then stay inactive because
        // music is off.
        pc.runDistance = 751f;
        Do("wait 0.1");
        Assert.Contains("Play Music 2: inactive", Show("Play Music 2"));
    }

    [Fact] // tilt by sensitivity, jump, slide, turns by key and swipe, T branch dropped, sliding camera
    public void ControlsSteerTheRunner()
    {
        NormalMenu();
        // Sets sensitivity to 0.3 before the run. The tilt of 0.2 held for 0.5 s must then move x
        // into the 0.55 to 0.7 range.
        Do("click Option", "slide Sensitive 0.3", "click Back Btn");
        Do("click Start", "wait 1.2", "tilt 0.2", "wait 0.5", "tilt 0");
        Assert.InRange(pc.transform.position.x, 0.55f, 0.7f);
        Do("key up", "wait 0.2");
        Assert.True(pc.transform.position.y > -1.5f);
        Do("wait 0.5", "key down");
        // The slide shrinks the controller to 0.1 but does not switch on the sliding camera.
        Assert.Equal(0.1f, pc._controller.height);
        Assert.False(pc.slidingCamera.enabled);
        // Drives until the runner is just before a T corner, so the left key below is registered
        // before the corner is entered.
        Drive(30, () => pc._cornerState == CornerState.EntryPrevious && pc.enterCorner.type == MapType.Corner_T);
        Map t = pc.enterCorner, right = t.next2;
        float h = Heading();
        Do("key left");
        // A choice at a T drops the unused branch. next2 becoming null marks that, and the dropped
        // right branch must leave play.
        Drive(2, () => t.next2 == null);
        Assert.False(right.useInPlay);
        // A left turn adds 270 to the heading, the same as subtracting 90. For example, 90 becomes
        // 0.
        Assert.Equal((h + 270f) % 360f, Heading(), 1);
        Drive(5, () => pc._cornerState == CornerState.EntryPrevious);
        bool toRight = pc.enterCorner.type == MapType.Corner_R;
        Do(toRight ? "swipe right" : "swipe left");
        Drive(1, () => pc._cornerState == CornerState.CornerOut);
        // A right swipe after the left turn brings the heading back to h. A second left leaves it
        // at h + 180.
        Assert.Equal((h + (toRight ? 360f : 180f)) % 360f, Heading(), 1);
        Drive(30, () => pc.slidingCamera.enabled);
        Assert.False(pc.mainCamera.enabled);
        // About 36 steps must be enough for the sliding camera to turn off and the main camera to
        // return.
        Drive(1.05f);
        Assert.False(pc.slidingCamera.enabled);
        Assert.True(pc.mainCamera.enabled && pc.isPlaying);
    }

    [Fact] // a wall ends the run; a bump or trip brings the ghost, gone after 7 s; a second hit is caught
    public void HitsEndTheRunOrBringTheGhost()
    {
        NormalMenu();
        // Sliding at 3.1 s is expected to hit a wall and end the run with result sprite "02-1".
        Do("click Start", "wait 3.1", "key down", "wait 3");
        Assert.Contains("sprite \"02-1\"", Show("Result Image"));
        // After the run ends, the controller has its standing size again, even though it was
        // sliding.
        Assert.True(pc._controller.height == 2f && pc._controller.center.y == 1f);
        // A sideways bump brings the ghost. A second bump within 1.5 s ends the run with a
        // different result sprite, "01-1".
        Do("click Restart", "wait 0.2", "key right", "wait 0.2", "key left", "wait 1");
        Assert.Contains("GhostUI: active", Show("GhostUI"));
        Do("wait 1.5");
        Assert.Contains("sprite \"01-1\"", Show("Result Image"));
        Ghost g = Get<Ghost>();
        Do("click Restart", "wait 0.2", "key left", "wait 0.2");
        // While the ghost follows, its wanted distance is 3. Once the ghost is gone, about 7 s
        // later, the distance is 4.5.
        Assert.Equal(3f, g.sf.wantedDistance);
        Drive(7.2f);
        Assert.Equal(4.5f, g.sf.wantedDistance);
        Map was = pc.enterMap;
        // Waits for a plain road whose next piece holds a Figure, Easel or Trip, matched as a
        // substring of the literal string.
        Drive(60, () => pc.enterMap != was && pc.enterMap.type == MapType.Road && !pc.enterMap.allocatedObs
            && pc.enterMap.next1.allocatedObs && "FigureEaselTrip".Contains(pc.enterMap.next1.allocatedObs.name));
        // Waits instead of driving, so the runner runs into that obstacle. The ghost returns to 3,
        // but the run goes on.
        Do("wait 0.9");
        Assert.Equal(3f, g.sf.wantedDistance);
        Assert.True(pc.isPlaying);
        // held toward a corner's open side with no turn, the runner still meets the front wall
        NormalMenu();
        // Tilting fully right for 6 s with no turn key ends in a Corner_R piece with the wall
        // result.
        Do("click Start", "wait 1.1", "tilt 1", "wait 6");
        Assert.Equal(MapType.Corner_R, pc.enterMap.type);
        Assert.Contains("sprite \"02-1\"", Show("Result Image"));
    }

    [Fact] // the tutorial run shows its stages and arrows in order, forces its corridor, then saves itself off
    public void TutorialRunGoesThroughItsStages()
    {
        // NormalMenu is not called, so Start gives the tutorial run.
        ToMenu();
        pc = Get<PlayerControl>();
        Do("click Start", "wait 1.1");
        string[] ui = { "Corner Stage", "Right Arrow", "Left Arrow", "Jump Stage", "Up Arrow", "Shutter Stage",
            "Down Arrow", "Coin Stage", "Gauge Stage", "Last Stage" };
        // Records each stage name once, in the order its object first appears.
        List<string> seen = new List<string>();
        string met = "";
        Drive(60, () =>
        {
            foreach (string n in ui)
            {
                if (!seen.Contains(n) && GameObject.Find(n) != null)
                {
                    seen.Add(n);
                }
            }
            Map m = pc.enterMap;
            // Plain roads and null maps give null, so they add nothing. Corners give "Corner",
            // obstacles give their name, and holes give "Holl".
            string k = m == null ? null : m.type >= MapType.Corner_L ? "Corner" : m.allocatedObs ? m.allocatedObs.name
                : m.type == MapType.Holl ? "Holl" : null;
            // The EndsWith check collapses repeats, even when plain roads lie between them. For
            // example, Easel, road, Easel adds "Easel " only once.
            if (k != null && pc.isTutorial && !met.EndsWith(k + " "))
            {
                met += k + " ";
            }
            // Ends the drive when the last stage appears.
            return GameObject.Find("Last Stage") != null;
        });
        Assert.Equal(ui, seen);
        Assert.DoesNotContain("disabled", Show("Last Stage/Text/en"));
        Assert.Contains("(disabled)", Show("Last Stage/Text/kr"));
        Assert.StartsWith("Corner Easel Shutter ", met);
        // "Corner" is 6 characters long, so removing it leaves the rest of the sequence. The check
        // then requires exactly one corner in the tutorial.
        Assert.DoesNotContain("Corner", met.Substring(6));
        Assert.DoesNotContain("Holl", met);
        Restart();
        ToMenu();
        Do("click Option");
        // After a restart, the option menu's tutorial button shows sprite "07", meaning the
        // finished tutorial saved itself off.
        Assert.Contains("sprite \"07\"", Show("Tutorial/off_Btn"));
    }

    [Fact] // MapGenerator: what follows what under each flag, coins and items placed, and what each return gives back
    public void MapGeneratorRules()
    {
        MapGenerator mg = Get<MapGenerator>();
        Map s = mg.StartMap;
        mg.itemSpawn = true;
        mg.ableSpwanItemValue = ItemSpwanAble.Twice;
        // A fixed seed makes the random corridor choices below repeatable.
        UnityEngine.Random.InitState(7);
        mg.TutorialGame();
        Assert.True(mg.compulsionStraightType && mg.compulsionRoadLength && mg.compulsionRoadShort && mg.compulsionCoinGenerate);
        Assert.False(mg.compulsionStraightForTutorial || mg.compulsionObstructionType || mg.compulsionObstructionEsael
            || mg.compulsionObstructionShutter);
        Map a = s.next1;
        Assert.Equal(MapType.Road, a.type);
        // With coin generation forced, the first tutorial road gets coins but no obstacle or item.
        Assert.True(a.allocatedCoin && !a.allocatedObs && !a.allocatedItem);
        mg.compulsionObstructionType = true;
        mg.nextMakingMap(a);
        Map c = a.next1;
        // With short roads forced, a corner follows here even though obstacles are also forced.
        Assert.Equal(MapType.Corner_T, c.type);
        mg.nextMakingMap(c);
        Assert.True(c.next1.type == MapType.Road && !c.next1.allocatedObs);
        Assert.True(c.next2.type == MapType.Road && !c.next2.allocatedObs);
        GameObject coin = a.allocatedCoin;
        // Releases a and everything linked after it, including its coin pack. The start piece
        // stays in play.
        mg.nextRemove(a);
        Assert.True(s.useInPlay && !a.allocatedCoin && coin.transform.position == mg.parkPosition && !coin.GetComponent<CoinPack>().useInPlay);
        // The start piece is never in mapPool. The pool still holds nothing in play, even though s
        // is in use.
        Assert.DoesNotContain(mg.mapPool, m => m.useInPlay || m.transform.position != mg.parkPosition);
        mg.Initialize(s);
        mg.TutorialGame();
        a = s.next1;
        // prevRet parks the piece behind and keeps its successor in play.
        mg.prevRet(s);
        Assert.False(s.useInPlay || s.transform.position != mg.parkPosition || !a.useInPlay);

        mg.compulsionObstructionType = true;
        mg.compulsionRoadShort = false;
        mg.nextMakingMap(a);
        Map e = a.next1;
        Assert.True(e.type == MapType.Road && e.allocatedObs);
        mg.compulsionStraightForTutorial = mg.compulsionObstructionEsael = true;
        mg.nextMakingMap(e);
        Map f = e.next1;
        Assert.Equal(ObstructionForm.Easel, f.allocatedObs.GetComponent<Obstruction>().form);
        CoinOne one = f.allocatedCoin.GetComponent<CoinPack>().coinOnce[0];
        // Coins over an Easel are raised to their jump position.
        Assert.Equal(one.jumpPosition, one.tr.localPosition);
        mg.prevRet(a);
        mg.compulsionObstructionEsael = false;
        mg.compulsionObstructionShutter = true;
        mg.nextMakingMap(f);
        Assert.Equal(ObstructionForm.Shutter, f.next1.allocatedObs.GetComponent<Obstruction>().form);
        one = f.next1.allocatedCoin.GetComponent<CoinPack>().coinOnce[0];
        // Coins under a Shutter stay at their normal local position.
        Assert.Equal(one.localPosition, one.tr.localPosition);
        mg.Initialize(e);
        Assert.DoesNotContain(mg.mapPool, m => m.useInPlay || m.transform.position != mg.parkPosition);
        Assert.DoesNotContain(mg.coinPackPool, p => p.useInPlay);
        // Initialize returns every piece and coin pack to the pools and puts the start piece back
        // at its position with no next piece, even when given a later piece.
        Assert.True(s.useInPlay && s.transform.position == s.position && s.next1 == null);

        mg.ableSpwanItemValue = ItemSpwanAble.MegaCoinOnly;
        mg.NormalGame();
        Assert.False(mg.compulsionStraightType || mg.compulsionRoadLength || mg.compulsionRoadShort || mg.compulsionCoinGenerate);
        int straight = 0, holes = 0, roads = 0, obs = 0, coins = 0, items = 0;
        HashSet<string> kinds = new HashSet<string>();
        // Keeps only the next1 path. The second branch is dropped and the piece behind is released
        // each step, so the pool never runs out.
        for (Map p = s, n; straight < 300; p = n)
        {
            mg.nextMakingMap(p);
            n = p.next1;
            mg.nextRemove(p.next2);
            mg.prevRet(p);
            kinds.Add(n.type.ToString());
            kinds.Add(n.allocatedObs ? n.allocatedObs.name : "");
            if (n.allocatedItem)
            {
                kinds.Add(n.allocatedItem.name);
                items++;
            }
            if (p.type >= MapType.Corner_L)
            {
                // The piece after a corner is always a plain road.
                Assert.True(n.type == MapType.Road && !n.allocatedObs);
                continue;
            }
            // A corner can come only after at least two straight pieces, and four straight pieces
            // must be followed by a corner. This assumes mapSequence counts the straight pieces
            // since the last corner.
            Assert.True(n.type >= MapType.Corner_L ? p.mapSequence >= 2 : p.mapSequence < 4);
            if (n.type < MapType.Corner_L)
            {
                straight++;
                holes += n.type == MapType.Holl ? 1 : 0;
                roads += n.type == MapType.Road ? 1 : 0;
                obs += n.allocatedObs ? 1 : 0;
                coins += n.allocatedCoin ? 1 : 0;
            }
        }
        Assert.InRange(holes, 40, 80);
        // Obstacles and coins must each be on 40 to 60 percent of roads. For example, 200 roads
        // allow 80 to 120.
        Assert.InRange(obs, roads * 2 / 5, roads * 3 / 5);
        Assert.InRange(coins, roads * 2 / 5, roads * 3 / 5);
        // MegaCoinOnly allows exactly one item over the whole 300-piece corridor.
        Assert.Equal(1, items);
        // Every listed piece type, obstacle name and MegaCoin must occur at least once. kinds may
        // also hold "Road" and "".
        Assert.Subset(kinds, new HashSet<string> { "Corner_L", "Corner_R", "Corner_T", "Holl", "MegaCoin",
            "Locker", "Statue", "Shutter", "Figure", "Easel", "Trip" });
    }

    [Fact] // corner matching: which input fits which corner; noted before the corner, turned inside it, once
    public void CornerMatching()
    {
        pc = Get<PlayerControl>();
        foreach (MapType c in new[] { MapType.Road, MapType.Corner_L, MapType.Corner_R, MapType.Corner_T })
        {
            foreach (PlayerInputState i in Enum.GetValues(typeof(PlayerInputState)))
            {
                pc.movableCorner = c;
                pc.willDirect = PlayerInputState.None;
                // A T corner accepts every input from Left onward in enum order. Corner_L accepts
                // only Left, Corner_R accepts only Right, and Road accepts nothing.
                bool fits = c == MapType.Corner_T ? i >= PlayerInputState.Left
                    : c == MapType.Corner_L ? i == PlayerInputState.Left : c == MapType.Corner_R && i == PlayerInputState.Right;
                Assert.Equal(fits, pc.MatchInputCorner(i));
                // willDirect records the input only when it fits, and otherwise stays None.
                Assert.Equal(fits ? i : PlayerInputState.None, pc.willDirect);
            }
        }
        Map t = Array.Find(Get<MapGenerator>().mapPool, m => m.type == MapType.Corner_T);
        pc.enterCorner = t;
        pc._cornerState = CornerState.EntryPrevious;
        pc.playerInput = PlayerInputState.Right;
        // Before the corner, a right input is noted but not applied. The heading stays 0 and the
        // right door stays solid.
        pc.CornerWork();
        Assert.True(pc.rotatePlayerAtCorner);
        Assert.Equal(0f, Heading(), 1);
        Assert.False(t.rightDoorColl.isTrigger);
        pc.rotatePlayerAtCorner = false;
        pc._cornerState = CornerState.EntryCorner;
        pc.movableCorner = MapType.Corner_L;
        // Inside a left-only corner, the leftover right input starts no turn.
        pc.CornerWork();
        Assert.False(pc.rotatePlayerAtCorner);
        pc.playerInput = PlayerInputState.Left;
        pc.CornerWork();
        Assert.True(pc.rotatePlayerAtCorner && t.leftDoorColl.isTrigger);
        // The left input turns the runner to 270 and opens the left door as a trigger.
        Assert.Equal(270f, Heading(), 1);
        pc.CornerWork();
        // Calling CornerWork again does not turn a second time.
        Assert.Equal(270f, Heading(), 1);
        pc.rotatePlayerAtCorner = false;
        pc._cornerState = CornerState.CornerOut;
        // Once out of the corner, no turn begins.
        pc.CornerWork();
        Assert.False(pc.rotatePlayerAtCorner);
    }

    [Fact] // the tutorial's stages: their order and length, and the flags each stage leaves for the corridor
    public void TutorialStageOrder()
    {
        GameTutorial gt = Get<GameTutorial>();
        MapGenerator mg = Get<MapGenerator>();
        mg.TutorialGame();
        gt.tutorialMode = TutorialState.Corner_Start;
        string stages = "", forced = "";
        int n = 0;
        // Calls PlayTutorialState until the mode reaches None, counting the calls spent in each
        // stage.
        for (TutorialState was = gt.tutorialMode; was != TutorialState.None; was = gt.tutorialMode)
        {
            gt.PlayTutorialState();
            n++;
            if (was == TutorialState.Jump || was == TutorialState.Silding)
            {
                // Records whether obstacles are forced after each call in the Jump and Silding
                // stages.
                forced += mg.compulsionObstructionType ? "1" : "0";
            }
            if (gt.tutorialMode != was)
            {
                // When the mode changes, logs the stage left behind, its call count and the flags
                // set for the corridor: R short road, S straight, E easel, H shutter, C coins.
                stages += was + " " + n + " " + (mg.compulsionRoadShort ? "R" : "") + (mg.compulsionStraightForTutorial ? "S" : "")
                    + (mg.compulsionObstructionEsael ? "E" : "") + (mg.compulsionObstructionShutter ? "H" : "")
                    + (mg.compulsionCoinGenerate ? "C" : "") + ", ";
                n = 0;
            }
        }
        Assert.Equal("Corner_Start 1 RC, Corner 4 SC, Jump_Start 1 SEC, Jump 10 SHC, Silding_Start 1 SHC, Silding 10 SC, "
            + "Coin_Start 1 S, Coin 7 SC, Gauge 1 SC, Finale 2 , ", stages);
        // In each of those 10-call stages, obstacles alternate on and off for six calls, then stay
        // on for the last four.
        Assert.Equal("10101011111010101111", forced);
        Assert.False(mg.compulsionStraightType || mg.compulsionObstructionType || mg.compulsionRoadLength);
        // Finishing the tutorial clears the corridor flags and saves the tutorial off, both in
        // DataManager and in the saved "optiontutorial" value.
        Assert.False(DataManager.Instance.tutorial || ES2.Load<bool>("optiontutorial"));
    }
}
