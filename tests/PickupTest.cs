/*
 * Plays runs of the game and checks how coins, the coin gauge, field items, slot items and sounds
 * behave. Set edits one entry of a saved dictionary. Start then turns the tutorial off, restarts,
 * opens the menu and begins a run, so each Set must come before the Start whose scenes should read
 * it. Drive steps the run in 0.05 s waits, turning at corners and jumping holes or obstacles,
 * until a condition holds or the run ends. DriveFor, Coins, Cam and Played feed the asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTest : GameTest
{
    /// <summary>
    /// The runner of the current run; each Start looks it up again, because Restart loads new
    /// scenes.
    /// </summary>
    PlayerControl pc;

    /// <summary>
    /// Loads the whole dictionary saved under id, sets or adds the one key and saves it back, so
    /// the dictionary's other entries are kept.
    /// </summary>
    void Set<V>(string id, string key, V value)
    {
        Dictionary<string, V> d = ES2.LoadDictionary<string, V>(id);
        d[key] = value;
        ES2.Save(d, id);
    }

    /// <summary>
    /// The tutorial flag is saved before Restart so that the reloaded scenes read it; the player is
    /// fetched only after Start has begun the run.
    /// </summary>
    void Start()
    {
        ES2.Save(false, "optiontutorial");
        Restart();
        ToMenu();
        Do("click Start", "wait 1.1");
        pc = Get<PlayerControl>();
    }

    /// <summary>
    /// done is checked after every command, so a lambda can record a value at each step. The loop
    /// also stops when the run ends, so callers assert isPlaying where that matters. With dodge
    /// false only holes are jumped and obstacles are hit, which the revival and shield checks rely
    /// on.
    /// </summary>
    void Drive(Func<bool> done, bool dodge = true)
    {
        while (pc.isPlaying && !done())
        {
            string cmd = "wait 0.05";
            // On entering a corner the matching turn key is pressed at each step until
            // rotatePlayerAtCorner shows the turn has been taken.
            if (pc._cornerState == CornerState.EntryPrevious && !pc.rotatePlayerAtCorner)
            {
                cmd = pc.movableCorner == MapType.Corner_R ? "key right" : "key left";
            }
            foreach (Map m in Get<MapGenerator>().mapPool)
            {
                // The point 6 units along the piece's forward, in the runner's own axes: x is
                // sideways, z is ahead.
                Vector3 d = Quaternion.Inverse(pc.transform.rotation) * (m.transform.position + m.transform.forward * 6f - pc.transform.position);
                Obstruction o = m.allocatedObs == null ? null : m.allocatedObs.GetComponent<Obstruction>();
                // A piece counts when it is in play, within 2 units sideways and inside a window
                // ahead that scales with runSpeed: at runSpeed 20 that is 2.6 to 10 units, or 2.6
                // to 8 for a hole. Since && binds before ||, holes count even when dodge is false.
                if (m.useInPlay && Mathf.Abs(d.x) < 2f && d.z > pc.runSpeed * 0.13f && d.z < pc.runSpeed * (m.type == MapType.Holl ? 0.4f : 0.5f) && (m.type == MapType.Holl || dodge && o != null))
                {
                    // A shutter is slid under and anything else jumped; a later matching piece
                    // overrides an earlier one, and any match overrides the corner key.
                    cmd = o != null && o.form == ObstructionForm.Shutter ? "key down" : "key up";
                }
            }
            Do(cmd);
        }
    }

    void DriveFor(float seconds, bool dodge = true)
    {
        // The end is fixed from the game clock at the call; if the run ends first, the drive stops
        // then.
        float end = Time.time + seconds;
        Drive(() => Time.time >= end, dodge);
    }

    IEnumerable<CoinOne> Coins()
    {
        // The coins of every pack now in play, whether taken or not.
        return Get<MapGenerator>().coinPackPool.Where(p => p.useInPlay).SelectMany(p => p.coinOnce);
    }

    static AudioSource Cam()
    {
        // The source on the main camera, whose played list the sound test counts after an item is
        // used.
        return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
    }

    static int Played(AudioSource a, string clip)
    {
        // Counts the entries in the source's played list that have this clip name.
        return a.played.Count(c => c.name == clip);
    }

    [Fact] // coins count their grade, fill the gauge and marks with +20 at a hundred, and turn yellow past 480 m at CoinValues level 2
    public void CoinsCountFillTheGaugeAndRiseInGrade()
    {
        // CoinValues level 2 is saved before Start so the run reads it.
        Set("storepowerUpUpgrade", "powerUpUpgradeCoinValues", 2);
        Start();
        CoinStorage cs = Get<CoinStorage>();
        AudioSource a = pc.playerSoundEffector.audio;
        Assert.Equal(0f, cs.foreground.sliderValue);
        // Up to a hundred each coin counts one, so a hundred pickups give a hundred coin_gain
        // sounds.
        Drive(() => cs.collectedCoin >= 100);
        Assert.Equal(100, Played(a, "coin_gain"));
        Assert.Equal(1, Played(a, "gauge_full"));
        // The +20 bonus on reaching 100 lifts the label to 120 and goes into the next hundred, so
        // the gauge reads 20 of 100, 0.2.
        Assert.Contains("label \"120\"", Show("Navi"));
        Assert.Contains("sprite \"mark1\"", Show("Mark"));
        Assert.Equal(0.2f, cs.foreground.sliderValue, 3);
        // A pack whose coins were taken, laid again: every coin stands at its spot, its flight over.
        for (int i = 0; i < 3; i++)
        {
            CoinPack p = null;
            // A taken coin lies below y -50; the assignment inside the lambda keeps the pack it
            // finds, and finding one ends the drive.
            Drive(() => (p = Get<MapGenerator>().coinPackPool.FirstOrDefault(q => q.useInPlay && q.coinOnce.Any(c => c.tr.position.y < -50f))) != null);
            Vector3 at = p.transform.position;
            // The pack counts as laid again once it is in play at a new position.
            Drive(() => p.useInPlay && p.transform.position != at);
            Do("wait 0.1");
            // After 0.1 s each coin must be back at its local spot or its jump spot.
            Assert.All(p.coinOnce, c => Assert.True(c.tr.localPosition == c.localPosition || c.tr.localPosition == c.jumpPosition));
        }
        CoinOne y = null;
        // The first yellow coin shows up between 480 and 520 m of run.
        Drive(() => (y = Coins().FirstOrDefault(c => c.grade == CoinColorGrade.Yellow)) != null);
        Assert.InRange(pc.runDistance, 480f, 520f);
        Assert.Equal("Yellow", y.butterfly.sharedMaterial.name);
        int before = 0;
        // The assignment after || records collectedCoin at each step; its result is never
        // negative, so it never ends the drive. The step that finds the coin taken skips it, so
        // before holds the count from just before the pickup.
        Drive(() => y.transform.position.y < -50f || (before = cs.collectedCoin) < 0);
        // A yellow coin is worth 2.
        Assert.Equal(before + 2, cs.collectedCoin);
    }

    [Fact] // a MegaCoin (level 3) after 230, 480, 730 and 1230 m adds 100; a Magnet (level 2) pulls coins in for 15 s
    public void FieldItemsComeAndWork()
    {
        Set("storepowerUpUpgrade", "powerUpUpgradeMegaCoin", 3);
        Start();
        CoinStorage cs = Get<CoinStorage>();
        // The first entry of the item pool is the MegaCoin in this run.
        FieldItem mega = Get<MapGenerator>().itemPool[0];
        // The coins stay blue (CoinValues level 0): each coin_gain is one of collectedCoin.
        AudioSource a = pc.playerSoundEffector.audio;
        foreach (float at in new[] { 230f, 480f, 730f, 1230f })
        {
            Drive(() => mega.useInPlay);
            // Each MegaCoin must appear within 30 m after its distance.
            Assert.InRange(pc.runDistance, at, at + 30f);
            int before = 0;
            // Coins minus coin_gain sounds leaves what came from outside ordinary pickups; that
            // figure is recorded until the item rises above y 100, which marks it taken.
            Drive(() => mega.transform.position.y > 100f || (before = cs.collectedCoin - Played(a, "coin_gain")) < 0);
            // The MegaCoin alone added 100.
            Assert.Equal(before + 100, cs.collectedCoin - Played(a, "coin_gain"));
            // The loop waits for the item to leave play so that the same pool entry can come
            // again.
            Drive(() => !mega.useInPlay);
        }

        Set("storepowerUpUpgrade", "powerUpUpgradeMegaCoin", 0);
        Set("storepowerUpUpgrade", "powerUpUpgradeCoinMagnet", 2);
        // A second Start begins a fresh run that reads the changed levels.
        Start();
        // collectorOn is enabled while the magnet works, and its span is timed on the game clock.
        Drive(() => pc.collectorOn.enabled);
        float on = Time.time;
        int coins = Get<CoinStorage>().collectedCoin;
        Drive(() => Coins().Any(c => c.magnetMode));
        Drive(() => !pc.collectorOn.enabled);
        Assert.InRange(Time.time - on, 14.9f, 15.1f);
        Assert.True(Get<CoinStorage>().collectedCoin > coins);
    }

    [Fact] // slot items: 30 s revival, unlimited revival, shield; boost with auto-run and turn, hole fill and flicker after
    public void SlotItemsWorkInARun()
    {
        Set("storeitemSlotActive", "itemSlot2", true);
        Set("storeitemSlotActive", "itemSlot3", true);
        Set("storeitemSlotItem", "itemSlot1", "30sRevival");
        Set("storeitemSlotItem", "itemSlot2", "Revival");
        Set("storeitemSlotItem", "itemSlot3", "5sShield");
        Start();
        Do("click playItemSlot1");
        // The used slot's icon turns disabled and the revival sound starts.
        Assert.Contains("sprite \"30초부활\" (disabled)", Show("playItemSlot1"));
        Assert.Contains("Reinstate Sound: active", Show("Reinstate Sound"));
        Drive(() => pc._cornerState == CornerState.EntryPrevious);
        // Sliding instead of turning at the corner crashes the runner; a second later the revival
        // has the run going again with the revival spent and the controller back at height 2,
        // centre 1.
        Do("key down", "wait 1");
        Assert.True(pc.isPlaying && !pc.isReinstate && pc._controller.height == 2f && pc._controller.center.y == 1f);
        DriveFor(3f);
        Assert.Contains("Reinstate Sound: inactive", Show("Reinstate Sound"));
        // The unlimited revival, taken before the spent 30 s one's timer ends, outlasts that timer.
        Do("click playItemSlot2");
        // After 31 s the 30 s timer has run out, yet the sound stays on.
        DriveFor(31f);
        Assert.Contains("Reinstate Sound: active", Show("Reinstate Sound"));
        // Without dodging the runner crashes until the revival is used, then drives on until no
        // item is in use, and the run still goes on.
        Drive(() => !pc.isReinstate, false);
        Drive(() => !pc.usingItem, false);
        Assert.True(pc.isPlaying);
        Do("click playItemSlot3");
        Assert.Contains("Barrier Sound: active", Show("Barrier Sound"));
        // The shield keeps an undodged run alive for 19.5 s; one dodging second later it has
        // ended.
        DriveFor(19.5f, false);
        Assert.True(pc.isPlaying);
        DriveFor(1f);
        Assert.Contains("Barrier Sound: inactive", Show("Barrier Sound"));

        // A 30 s revival's timer left from a run quit by the menu leaves the tutorial's revive on.
        Set("storeitemSlotItem", "itemSlot1", "30sRevival");
        Start();
        // The item is used, the run left through pause and menu with the tutorial switched on, and
        // a new run waits 31 s, past the timer.
        Do("click playItemSlot1", "click Pause", "click Menu", "click Option", "click Tutorial/on_Btn", "click Back Btn", "click Start", "wait 31");
        Assert.True(pc.isTutorial && pc.isReinstate);

        Set("storeitemSlotItem", "itemSlot1", "2500mBoost");
        Start();
        // Builds a fresh list of the holes in play at each call.
        Func<List<Map>> holes = () => Get<MapGenerator>().mapPool.Where(m => m.useInPlay && m.type == MapType.Holl).ToList();
        Drive(() => holes().Count > 0);
        List<Map> ahead = holes();
        float d0 = pc.runDistance;
        Do("click playItemSlot1");
        // Taking the boost fills every hole already ahead: fill collider on, dead collider off.
        Assert.All(ahead, m => Assert.True(m.fillCollider.enabled && !m.deadCollider.enabled));
        bool laidDuring = false;
        // 28 one-second waits with no keys: the boost runs on its own, and holes laid meanwhile
        // must be filled as they come.
        for (int i = 0; i < 28; i++)
        {
            Do("wait 1");
            laidDuring |= holes().Except(ahead).Any();
            Assert.All(holes(), m => Assert.True(m.fillCollider.enabled && !m.deadCollider.enabled));
        }
        Assert.True(laidDuring);
        Vector3 at = pc.transform.position;
        Do("wait 1");
        // After 29 s the run goes on, is over 380 m past the boost's start and still moved more
        // than 20 units in the last second.
        Assert.True(pc.isPlaying && pc.runDistance - d0 > 380f && (pc.transform.position - at).magnitude > 20f);
        Assert.Contains("Boost: active", Show("Boost"));
        // 1.1 s later the boost has ended and runSpeed is back under 20.
        Do("wait 1.1");
        Assert.Contains("Boost: inactive", Show("Boost"));
        Assert.True(pc.runSpeed < 20f);
        HashSet<bool> shown = new HashSet<bool>();
        // shown.Add(...) && false is always false, so the lambda only records the first body
        // mesh's visibility at each step until auto-run ends; seeing both true and false is the
        // flicker.
        Drive(() => shown.Add(pc.playerModel.bodyMesh[0].enabled) && false || !pc.isAuto);
        Assert.Equal(2, shown.Count);
    }

    [Fact] // runner and item sounds play only while the sound option is on
    public void SoundsFollowTheOption()
    {
        Set("storeitemSlotActive", "itemSlot2", true);
        Set("storeitemSlotItem", "itemSlot1", "5sShield");
        Set("storeitemSlotItem", "itemSlot2", "5sShield");
        Start();
        Do("click playItemSlot1");
        Assert.Contains("Barrier Sound: active", Show("Barrier Sound"));
        // Using the shield put exactly one clip on the camera's source.
        Assert.Single(Cam().played);
        Do("key up");
        Drive(() => Get<CoinStorage>().collectedCoin > 0);
        AudioSource a = pc.playerSoundEffector.audio;
        Assert.True(Played(a, "run") > 0 && Played(a, "jump") > 0 && Played(a, "coin_gain") > 0);

        // Sound is switched off through the options and a new run started from the menu.
        Do("click Pause", "click Menu", "click Option", "click Sound/off_Btn", "click Back Btn", "click Start", "wait 1.1");
        Do("click playItemSlot2");
        Assert.Contains("Barrier Sound: inactive", Show("Barrier Sound"));
        // The second shield adds no clip; the list still holds only the first run's one.
        Assert.Single(Cam().played);
        Do("key up");
        Drive(() => Get<CoinStorage>().collectedCoin > 0);
        Assert.True(pc.isPlaying);
        // With sound off the runner's source plays nothing while jumping and taking a coin.
        Assert.Empty(pc.playerSoundEffector.audio.played);
    }

    [Fact] // Rule: CoinStorage's label, gauge and marks per hundred of progress (a hit empties it), +20 on landing on a hundred below 400, +50 from 400
    public void CoinGaugeMarksAndBonus()
    {
        Start();
        CoinStorage cs = Get<CoinStorage>();
        AudioSource a = pc.playerSoundEffector.audio;
        // Each row gives n pickups of a grade, then the expected label, mark sprite, gauge and
        // running count of gauge_full. Trace: 99 ones give 99 at 0.99; one more lands on 100, +20
        // makes 120 at 0.2; 27 threes give 201 with no bonus; 99 ones land on 300, +20 to 320; 40
        // twos land on 400, +50 to 450; 50 ones land on 500, +50 to 550; emptying clears mark and
        // gauge but keeps 550; 100 ones land on a hundred again and get only +20, so 670.
        var steps = new (int n, int grade, int label, string mark, float gauge, int full)[]
        {
            (99, 1, 99, "\"\" (disabled)", 0.99f, 0),
            (1, 1, 120, "\"mark1\"\n", 0.2f, 1),
            (27, 3, 201, "\"mark2\"\n", 0.01f, 1),
            (99, 1, 320, "\"mark3\"\n", 0.2f, 2),
            (40, 2, 450, "\"mark4\"\n", 0.5f, 3),
            (50, 1, 550, "\"mark4\"\n", 0.5f, 4),
            (0, 0, 550, "\"mark4\" (disabled)", 0f, 4),
            (100, 1, 670, "\"mark1\"\n", 0.2f, 5),
        };
        foreach (var s in steps)
        {
            // Grade 0 marks the hit row: the progress is emptied and no coin taken.
            if (s.grade == 0)
            {
                cs.EmptyProgressiveCoin();
            }
            for (int k = 0; k < s.n; k++)
            {
                // Pickups go straight to CoinStorage, with grade as the coin's worth, without a
                // run.
                cs.PickUpCoin(s.grade);
            }
            Assert.Contains("label \"" + s.label + "\"", Show("Navi"));
            Assert.Contains("sprite " + s.mark, Show("Mark"));
            Assert.Equal(s.gauge, cs.foreground.sliderValue, 3);
            Assert.Equal(s.full, Played(a, "gauge_full"));
        }
    }
}
