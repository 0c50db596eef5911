// Scene 1 ("Game", "Menu"): the managers and the whole NGUI interface as the editor scene held them,
// then the world from SceneWorld.Build. Blank art: a label's text is its own name.
using System.Collections.Generic;
using UnityEngine;

public static class Scene1
{
    /// <summary>
    /// Order matters: the managers come first because the UI wiring hands gm, cs, lang and sns to
    /// buttons. SceneWorld.Build comes last because it needs gm, cs, sns and sd, and its results
    /// fill gm's player, camera, tween and follower fields.
    /// </summary>
    public static void Build()
    {
        DataManager dm = Make.Add<DataManager>("DataManager", null);
        GameManager gm = Make.Add<GameManager>("GameManager", null, true, "GAMEMANAGER");
        dm._gm = gm;
        GameTutorial tut = Make.Add<GameTutorial>("Tutorial", null, true, "TUTORIAL");
        CoinStorage cs = Make.Add<CoinStorage>("CoinStorage", null, true, "COINSTORAGE");
        Language lang = Make.Add<Language>("Language", null);
        lang._gm = gm;
        SNS sns = Make.Add<SNS>("SNS", null);
        gm._sns = sns;
        // Each sound is its own inactive object holding an AudioSource (Make.Sound).
        gm.menuMusic = Make.Sound("Menu Music");
        gm.playMusic1 = Make.Sound("Play Music 1");
        gm.playMusic2 = Make.Sound("Play Music 2");
        gm.reinstateSound = Make.Sound("Reinstate Sound");
        gm.barrierSound = Make.Sound("Barrier Sound");
        gm.boostSound = Make.Sound("Boost Sound");

        Transform ui = Make.Go("UI Root", null).transform;
        ui.localPosition = new Vector3(0f, 1000f, 0f);

        // Intro: a click fades it out, then the menu shows.
        UIPanel intro = Make.Add<UIPanel>("Intro", ui);
        gm.IntroUI = intro.gameObject;
        // The fade starts disabled; once something enables it, it runs alpha from 1 to 0 over one
        // second.
        TweenAlpha fade = intro.gameObject.AddComponent<TweenAlpha>();
        fade.from = 1f;
        fade.to = 0f;
        fade.duration = 1f;
        fade.enabled = false;
        Intro_Btn ib = Make.Btn<Intro_Btn>("Intro Btn", intro.transform);
        // Both of the intro button's sound sources start disabled.
        ib.gameObject.AddComponent<AudioSource>().enabled = false;
        ib.IntroObject = intro.gameObject;
        ib.IntroPanel = intro;
        ib.coll = ib.GetComponent<BoxCollider>();
        ib.writeSound = Make.Add<AudioSource>("Write Sound", intro.transform);
        ib.writeSound.enabled = false;

        // Menu with the ready panel.
        UIPanel menu = Make.Add<UIPanel>("MenuUI", ui, false);
        Transform mt = menu.transform;
        // The menu panel, created inactive, is one shared object: gm.MenuUI and the intro button's
        // MenuObject point at the same GameObject.
        gm.MenuUI = ib.MenuObject = menu.gameObject;
        menu.gameObject.AddComponent<MenuSoundInit>().MenuBGM = gm.menuMusic;
        UIPanel ready = Make.Add<UIPanel>("Ready", mt);
        Intro ri = ready.gameObject.AddComponent<Intro>();
        ri._gm = gm;
        ri.selectCharacterPicture = Make.Sprite("Picture", ready.transform);
        ri.descriptText = Make.Label("Descript", ready.transform);
        ri.daraeNarr = Narr("Darae", ready.transform);
        ri.somiNarr = Narr("Somi", ready.transform);
        ri.kimNarr = Narr("Kim", ready.transform);
        Start_Btn sb = Make.Btn<Start_Btn>("Start", mt);
        sb.menuPanel = menu.gameObject;
        sb.setupPanel = ready.gameObject;
        // The BoxCollider that Make.Btn added is held both by the start button and by
        // gm.startBtnCollider.
        sb.coll = gm.startBtnCollider = sb.GetComponent<BoxCollider>();
        sb.gm = gm;
        // mt.Find looks up the child just created by name, so each button receives its own
        // collider.
        Make.Btn<Store_Btn>("Store", mt).coll = mt.Find("Store").GetComponent<BoxCollider>();
        Make.Btn<AD_Btn>("AD", mt).coll = mt.Find("AD").GetComponent<BoxCollider>();
        Option_Btn ob = Make.Btn<Option_Btn>("Option", mt);
        gm.optionBtn = ob.gameObject;
        Status_Btn stb = Make.Btn<Status_Btn>("Status", mt);
        // Make.Loc gives AdText one disabled label per language; the same transform goes to gm and
        // to lang.
        gm._adText = Make.Loc("AdText", mt).gameObject;
        lang.adText = new[] { gm._adText.transform };
        lang.MenuText = new[] { Make.Loc("Menu Text", mt) };

        // Options and credits.
        UIPanel opt = Make.Add<UIPanel>("OptionUI", ui, false);
        Transform ot = opt.transform;
        // Pair returns the off sprite first and the on sprite second; every index below relies on
        // this, with [0] as off and [1] as on.
        UISprite[] music = Pair("Music", ot), sound = Pair("Sound", ot), tutorial = Pair("Tutorial", ot);
        // Both sprites of a pair get the same component, and each component points at both
        // sprites, so either sprite can switch the pair.
        foreach (UISprite s in music)
        {
            Option_BGM x = s.gameObject.AddComponent<Option_BGM>();
            x.bgm = gm.menuMusic;
            x.offBGM = music[0];
            x.onBGM = music[1];
        }
        foreach (UISprite s in sound)
        {
            Option_Sound x = s.gameObject.AddComponent<Option_Sound>();
            x.offSound = sound[0];
            x.onSound = sound[1];
        }
        foreach (UISprite s in tutorial)
        {
            Option_Tutorial x = s.gameObject.AddComponent<Option_Tutorial>();
            x.offTuto = tutorial[0];
            x.onTuto = tutorial[1];
        }
        // Built with Make.Btn, so it has a BoxCollider. It starts at 0.5, and its eventReceiver
        // and functionName send its change message to the back button's OnValueChange.
        UISlider sensitive = Make.Btn<UISlider>("Sensitive", ot);
        sensitive.sliderValue = 0.5f;
        sensitive.gameObject.AddComponent<Option_Sensitive>();
        Credit_Btn cb = Make.Btn<Credit_Btn>("Credit", ot);
        Option_Btn oback = Make.Btn<Option_Btn>("Back Btn", ot);
        sensitive.eventReceiver = oback.gameObject;
        sensitive.functionName = "OnValueChange";
        // The menu's Option button and the options' Back Btn get identical wiring, so each moves
        // between the same two panels and reads the same switches and slider.
        foreach (Option_Btn o in new[] { ob, oback })
        {
            o.OptionPanel = opt;
            o.MenuPanel = menu;
            o.coll = o.GetComponent<BoxCollider>();
            o.sensitive = sensitive;
            o.MusicOffBGM = music[0];
            o.MusicOnBGM = music[1];
            o.SoundOffBGM = sound[0];
            o.SoundOnBGM = sound[1];
            o.TutorialOffBGM = tutorial[0];
            o.TutorialOnBGM = tutorial[1];
        }
        lang.OptionText = new[] { Make.Loc("Option Text", ot) };
        UIPanel cred = Make.Add<UIPanel>("CreditUI", ui, false);
        // The credit button in the options and the Back Btn inside CreditUI share both panels.
        foreach (Credit_Btn c in new[] { cb, Make.Btn<Credit_Btn>("Back Btn", cred.transform) })
        {
            c.CreditPanel = cred;
            c.OptionPanel = opt;
        }
        lang.CreditText = new[] { Make.Loc("Credit Text", cred.transform) };

        // Stats.
        UIPanel stat = Make.Add<UIPanel>("StatusUI", ui, false);
        UILabel[] statLabels = new UILabel[6];
        // The order of these names decides which label each Status_Btn field gets, from [0]
        // maxDistance through [5] totalSoul.
        string[] statNames = { "Max Distance", "Max Point", "Max Soul", "Total Game Play", "Total Distance", "Total Soul" };
        for (int i = 0; i < 6; i++)
        {
            statLabels[i] = Make.Label(statNames[i], stat.transform);
        }
        // The menu's Status button and StatusUI's Back Btn share the panels and all six labels.
        foreach (Status_Btn s in new[] { stb, Make.Btn<Status_Btn>("Back Btn", stat.transform) })
        {
            s.StatusPanel = stat;
            s.MenuPanel = menu;
            s.coll = s.GetComponent<BoxCollider>();
            s.maxDistance = statLabels[0];
            s.maxPoint = statLabels[1];
            s.maxSoul = statLabels[2];
            s.totalGamePlay = statLabels[3];
            s.totalDistance = statLabels[4];
            s.totalSoul = statLabels[5];
        }
        lang.StatsText = new[] { Make.Loc("Stats Text", stat.transform) };

        // Play screen: off screen (y -2000) until a run starts.
        Transform play = Make.Go("PlayUI", ui).transform;
        play.localPosition = new Vector3(0f, -2000f, 0f);
        gm.PlayUI = play.gameObject;
        Make.Label("Run", play);
        cs.coinLabel = Make.Label("Navi", play);
        cs.foreground = Make.Add<UISlider>("Gauge", play);
        // The coin gauge starts empty, and the coin mark and the Number sprite start disabled.
        cs.foreground.sliderValue = 0f;
        cs.coinMark = Make.Sprite("Mark", play);
        cs.coinMark.enabled = false;
        cs.hud = Make.Add<HUDText>("HUD", play);
        gm.Number = Make.Sprite("Number", play);
        gm.Number.enabled = false;
        gm.Number.gameObject.AddComponent<AudioSource>();
        // The pause button sends GamePause to gm through a UIButtonMessage.
        gm.ButtonPauseUI = Make.Msg("Pause", play, gm, "GamePause");
        // texts collects each stage's text transform in creation order, so lang.tutorialText runs
        // corner, jump, shutter, coin, gauge, last.
        List<Transform> texts = new List<Transform>();
        tut.cornerStageUI = Stage("Corner Stage", play, gm, "TextInit", texts);
        tut.jumpStageUI = Stage("Jump Stage", play, gm, "TextInit", texts);
        tut.shutterStageUI = Stage("Shutter Stage", play, gm, "TextInit", texts);
        tut.coinStageUI = Stage("Coin Stage", play, gm, "TextInit", texts);
        tut.gaugeUI = Stage("Gauge Stage", play, gm, "TextInit", texts);
        // Only the last stage's fades call lastTextInit instead of TextInit.
        tut.lastStageUI = Stage("Last Stage", play, gm, "lastTextInit", texts);
        lang.tutorialText = texts.ToArray();
        // All four arrows start inactive.
        tut._leftArrow = Make.Go("Left Arrow", play, false);
        tut._rightArrow = Make.Go("Right Arrow", play, false);
        tut._upArrow = Make.Go("Up Arrow", play, false);
        tut._downArrow = Make.Go("Down Arrow", play, false);
        // ItemSlotUI starts inactive; the three play-side item buttons are added under it further
        // down.
        Transform slots = Make.Go("ItemSlotUI", play, false).transform;
        gm.ItemSlotUI = slots.gameObject;

        // Pause, result (with the share popup) and the ghost's catch.
        Transform pause = Make.Go("PauseUI", ui, false).transform;
        gm.PauseUI = pause.gameObject;
        gm.pauseLength = Make.Label("Pause Length", pause);
        gm.pauseCoin = Make.Label("Pause Coin", pause);
        gm.pauseScore = Make.Label("Pause Score", pause);
        Make.Msg("Resume", pause, gm, "GameResume");
        Make.Msg("Restart", pause, gm, "GameRestartToPause");
        // Make.Message returns the object it was given, so chaining adds a second UIButtonMessage:
        // the pause Menu button messages both gm.GameMenuToPause and the start button's LoadMenu.
        Make.Message(Make.Msg("Menu", pause, gm, "GameMenuToPause"), sb, "LoadMenu");
        lang.PauseText = new[] { Make.Loc("Pause Text", pause) };
        Transform res = Make.Go("ResultUI", ui, false).transform;
        gm.ResultUI = res.gameObject;
        gm.resultLength = Make.Label("Result Length", res);
        gm.resultCoin = Make.Label("Result Coin", res);
        gm.resultScore = Make.Label("Result Score", res);
        gm.resultImage = Make.Sprite("Result Image", res);
        // Leaving the result renews the share state (SNS.renew: the flags and the screenshot).
        Make.Message(Make.Msg("Restart", res, gm, "GameRestart"), sns, "renew");
        // The result Menu button carries three messages: gm.GameMenu, sb.LoadMenu and sns.renew.
        Make.Message(Make.Message(Make.Msg("Menu", res, gm, "GameMenu"), sb, "LoadMenu"), sns, "renew");
        Make.Msg("Shop", res, gm, "EnterShopInResult");
        Make.Msg("Facebook", res, sns, "linkFacebook");
        Make.Msg("Twitter", res, sns, "linkTwitter");
        lang.ResultText = new[] { Make.Loc("Result Text", res) };
        // The share popup sits inactive inside ResultUI, with a Close button that sends closePopUp
        // to sns.
        Transform sp = Make.Go("SNS Popup", res, false).transform;
        sns.popupUI_ = sp.gameObject;
        Make.Msg("Close", sp, sns, "closePopUp");
        lang.popFacebook = new[] { Make.Loc("Text", sp) };
        gm.GhostUI = Make.Go("GhostUI", ui, false);
        gm.GhostSprite = Make.Sprite("GhostSprite", gm.GhostUI.transform).gameObject;

        // Shop: tabs, four pages, popups.
        GameObject shop = Make.Go("ShopUI", ui, false, "StoreUI");
        Transform sh = shop.transform;
        gm.ShopUI = shop;
        StoreData sd = shop.AddComponent<StoreData>();
        sd._gm = gm;
        Make.Msg("Back", sh, gm, "ReturnShopPrevious");
        Make.Label("Label Player", sh);
        lang.ShopText = new[] { Make.Loc("Shop Text", sh) };
        // Only the buy and slot popups get an AudioSource, and it starts disabled.
        GameObject popSoul = Popup("Popup Soul", sh, false), popBuy = Popup("Popup Buy Item", sh, true);
        GameObject popSlot = Popup("Popup Slot", sh, true), popCash = Popup("Popup Cash", sh, false);
        // Each popup's "Text" is the Loc group that Popup made, found again by name.
        lang.popNotEnoughCoin = new[] { popSoul.transform.Find("Text") };
        lang.popBuyItem = new[] { popBuy.transform.Find("Text") };
        lang.popSlotOpen = new[] { popSlot.transform.Find("Text") };
        lang.popResponseMetaps = new[] { popCash.transform.Find("Text") };
        // The slot popup's OK button holds both the slot popup and the soul popup.
        SlotOKBtn ok = Make.Btn<SlotOKBtn>("Button OK", popSlot.transform);
        ok.objPopupSlot = popSlot;
        ok.objPopupSoul = popSoul;
        // The page order must match tabNames: tab i shows pages[i] through its TabControl.
        GameObject[] pages = { Make.Go("PowerUpCtrl", sh), Make.Go("UtillityCtrl", sh), Make.Go("CharacterCtrl", sh), Make.Go("SoulCtrl", sh) };
        string[] tabNames = { "Tab PowerUp", "Tab Utillity", "Tab Character", "Tab Soul" };
        Transform tabs = Make.Go("Tabs", sh).transform;
        for (int i = 0; i < 4; i++)
        {
            // All four tabs share Tabs as their radio root, so NGUI keeps one of them checked at a
            // time; only the PowerUp tab starts checked.
            UICheckbox tab = Make.Btn<UICheckbox>(tabNames[i], tabs);
            tab.radioButtonRoot = tabs;
            tab.startsChecked = i == 0;
            tab.gameObject.AddComponent<TabControl>().tabType = pages[i];
            Make.Add<UISlicedSprite>("Background", tab.transform);
            Make.Sprite("Checkmark", tab.transform);
            gm.chk1 = tab; // the last, the soul tab
        }
        // gm reaches the PowerUp and Soul pages directly.
        gm.powerobj = pages[0];
        gm.soulobj = pages[3];

        string[] powerUps = { "MegaCoin", "CoinMagnet", "CoinValues" };
        // (PowerUpType)i ties item i to enum value i, so the order of the names has to follow the
        // enum's order.
        for (int i = 0; i < 3; i++)
        {
            Transform it = Make.Go(powerUps[i], pages[0].transform).transform;
            Make.Label("Label Price", it);
            Make.Label("Label Explan", it);
            PowerUpBtn pb = Make.Btn<PowerUpBtn>("Button Upgrade", it);
            pb.powerUpType = (PowerUpType)i;
            pb.objPopup = popSoul;
            // Each power-up gets an inactive "Sprite M" and five inactive level sprites, "Sprite
            // 1" to "Sprite 5".
            Make.Sprite("Sprite M", it, false);
            for (int k = 1; k <= 5; k++)
            {
                Make.Sprite("Sprite " + k, it, false);
            }
        }

        // Utilities in UtillityType order, then the three slots.
        string[] utilities = { "30sRevival", "Revival", "1000mBoost", "2500mBoost", "5sShield", "10sShield" };
        Transform ut = pages[1].transform;
        for (int i = 0; i < 6; i++)
        {
            Transform it = Make.Go(utilities[i], ut).transform;
            Make.Label("Label Number", it);
            Make.Label("Label Price", it);
            // Each utility gets a buy button that answers with the soul popup and a use button
            // that answers with the buy popup, both keyed by the same UtillityType.
            UtillityBtn b = Make.Btn<UtillityBtn>("Button Buy", it);
            b.utillityType = (UtillityType)i;
            b.objPopup = popSoul;
            UtillityItemBtn u = Make.Btn<UtillityItemBtn>("Button Use", it);
            u.utillityType = (UtillityType)i;
            u.objPopup = popBuy;
        }
        UISprite[] slotSprites = new UISprite[3];
        // One short clip (one sample, one channel, 44100 Hz) is shared by all three use buttons.
        AudioClip clip = AudioClip.Create("Item Use", 1, 1, 44100, false);
        for (int i = 0; i < 3; i++)
        {
            // Shop slots itemSlot1 to itemSlot3 sit on the utility page, each holding one inactive
            // icon per utility, named "Sprite Icon " plus the utility's name.
            Transform s = Make.Go("itemSlot" + (i + 1), ut).transform;
            foreach (string n in utilities)
            {
                Make.Sprite("Sprite Icon " + n, s, false);
            }
            Make.Btn<ItemSlotBtn>("Button", s).itemSlotNum = (ItemSlotNum)i;
            ItemSlotXBtn x = Make.Btn<ItemSlotXBtn>("Button X", s);
            x.itemSlotNum = (ItemSlotNum)i;
            x.objPopup = popSlot;
            // The matching play-side button goes under ItemSlotUI and points at its shop slot. It
            // also gets a UISprite, which is stored in slotSprites for gm.
            ItemUseBtn use = Make.Btn<ItemUseBtn>("playItemSlot" + (i + 1), slots);
            use.obj = s.gameObject;
            use.audioClip = clip;
            use.sprite = slotSprites[i] = use.gameObject.AddComponent<UISprite>();
        }
        gm.slotSprite1 = slotSprites[0];
        gm.slotSprite2 = slotSprites[1];
        gm.slotSprite3 = slotSprites[2];
        lang.utilText = new[] { Make.Loc("Utillity Text", ut) };

        for (int i = 0; i < 3; i++)
        {
            // The child names come from CharacterName values 0 to 2.
            Transform c = Make.Go(((CharacterName)i).ToString(), pages[2].transform).transform;
            CharacterBuyBtn b = Make.Btn<CharacterBuyBtn>("Button", c);
            b.chName = (CharacterName)i;
            b.objPopupSoul = popSoul;
            Make.Btn<CharacterSelectBtn>("Button Buy", c).chName = (CharacterName)i;
            Make.Go("Button Select", c);
        }
        lang.characterText = new[] { Make.Loc("Character Text", pages[2].transform) };

        // InApp lives on the soul page and gets gm.
        InApp inApp = pages[3].AddComponent<InApp>();
        inApp._gm = gm;
        lang.priceText = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Buttons "Soul 01" to "Soul 04" carry cashType "01" to "04", and each carries a
            // message to inApp's item001 to item004.
            CashItemBtn c = Make.Btn<CashItemBtn>("Soul 0" + (i + 1), pages[3].transform);
            c.cashType = "0" + (i + 1);
            c.objPopup = popCash;
            Make.Message(c.gameObject, inApp, "item00" + (i + 1));
            // The price labels use five currency codes in place of Make.Langs; lang.priceText[i]
            // belongs to button i.
            lang.priceText[i] = Make.Loc("Label Price", c.transform, "krw", "twd", "hkd", "jpy", "usd");
        }
        lang.soulText = new[] { Make.Loc("Soul Text", pages[3].transform) };
        // The PowerUp, utility and character pages each get a Soul Store button that leads to the
        // soul page.
        for (int i = 0; i < 3; i++)
        {
            Make.Btn<SoulStoreMoveBtn>("Soul Store", pages[i].transform).SoulObject = pages[3];
        }

        // SceneWorld.Build makes the player, cameras, ghost and map generator; gm takes its links
        // from the World it returns.
        World w = SceneWorld.Build(gm, cs, sns, sd);
        gm.pc = w.pc;
        gm._camera = w.mainCamera.GetComponent<Camera>();
        gm.cameraTween = w.mainCamera.GetComponent<iTweenEvent>();
        gm._follower = w.ghost;
    }

    static UILabel[] Narr(string name, Transform parent)
    {
        // One enabled label per language, named like "Darae kr", in Make.Langs order.
        UILabel[] l = new UILabel[4];
        for (int i = 0; i < 4; i++)
        {
            l[i] = Make.Label(name + " " + Make.Langs[i], parent);
        }
        return l;
    }

    // A switch group: "off_Btn" and "on_Btn", each a clickable sprite.
    static UISprite[] Pair(string name, Transform parent)
    {
        // Both sprites are made with Make.Btn, so both have colliders.
        Transform g = Make.Go(name, parent).transform;
        return new[] { Make.Btn<UISprite>("off_Btn", g), Make.Btn<UISprite>("on_Btn", g) };
    }

    // A tutorial stage: its text's labels fade out, then TextUI hides the stage (or the text).
    static GameObject Stage(string name, Transform parent, GameManager gm, string end, List<Transform> texts)
    {
        // The stage is built inactive.
        GameObject st = Make.Go(name, parent, false);
        TextUI t = st.AddComponent<TextUI>();
        t._gm = gm;
        // TextUI gets empty sprite and fade arrays; only the text's labels fade.
        t.sprite = new UISprite[0];
        t.alpha = new TweenAlpha[0];
        t.textTr = Make.Loc("Text", st.transform);
        foreach (string c in Make.Langs)
        {
            // Each language label gets one 3-second fade from 1 to 0, which calls end on the stage
            // object when it finishes.
            TweenAlpha ta = t.textTr.Find(c).gameObject.AddComponent<TweenAlpha>();
            ta.from = 1f;
            ta.to = 0f;
            ta.duration = 3f;
            ta.eventReceiver = st;
            ta.callWhenFinished = end;
        }
        // Transforms are appended in call order; Build relies on this for lang.tutorialText.
        texts.Add(t.textTr);
        return st;
    }

    // A shop popup (inactive) with its text and a cancel button.
    static GameObject Popup(string name, Transform parent, bool sound)
    {
        GameObject p = Make.Go(name, parent, false);
        if (sound)
        {
            // A popup with sound gets an AudioSource that starts disabled.
            p.AddComponent<AudioSource>().enabled = false;
        }
        Make.Loc("Text", p.transform);
        // The cancel button's objOwner is its own popup.
        Make.Btn<CancelBtn>("Button Cancel", p.transform).objOwner = p;
        return p;
    }
}

// Builders for the shapes the scenes repeat.
public static class Make
{
    /// <summary>
    /// The order is kr, jp, cf, en; Narr's indexes and Scene0's last-language labels depend on it.
    /// </summary>
    public static readonly string[] Langs = { "kr", "jp", "cf", "en" };

    /// <summary>
    /// Applies the parent, then the tag, then deactivation; a null tag leaves the object untagged.
    /// </summary>
    public static GameObject Go(string name, Transform parent, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent;
        }
        if (tag != null)
        {
            go.tag = tag;
        }
        if (!active)
        {
            go.SetActive(false);
        }
        return go;
    }

    /// <summary>
    /// T is added after Go has set the parent, tag and active state.
    /// </summary>
    public static T Add<T>(string name, Transform parent, bool active = true, string tag = null) where T : Component
    {
        return Go(name, parent, active, tag).AddComponent<T>();
    }

    /// <summary>
    /// The label's text is its own name; enabled false keeps the object active but switches the
    /// label off.
    /// </summary>
    public static UILabel Label(string name, Transform parent, bool enabled = true)
    {
        UILabel l = Add<UILabel>(name, parent);
        l.text = name;
        l.enabled = enabled;
        return l;
    }

    /// <summary>
    /// active false deactivates the object itself, unlike Label's enabled flag, which only turns
    /// the label off.
    /// </summary>
    public static UISprite Sprite(string name, Transform parent, bool active = true)
    {
        return Add<UISprite>(name, parent, active);
    }

    // A text in every language (or the given codes): disabled labels that Language enables.
    public static Transform Loc(string name, Transform parent, params string[] codes)
    {
        // Without codes the children are named after Make.Langs; with codes, such as the five
        // currencies, those names are used. Each child is a disabled label whose text is its code.
        Transform t = Go(name, parent).transform;
        foreach (string c in codes.Length > 0 ? codes : Langs)
        {
            Label(c, t, false);
        }
        return t;
    }

    // A clickable object (BoxCollider).
    public static GameObject Button(string name, Transform parent)
    {
        // This BoxCollider is what Commands' click requires; objects without one report that they
        // take no click.
        GameObject go = Go(name, parent);
        go.AddComponent<BoxCollider>();
        return go;
    }

    // A clickable object carrying T.
    public static T Btn<T>(string name, Transform parent) where T : Component
    {
        return Button(name, parent).AddComponent<T>();
    }

    // A button that calls target's public method fn through NGUI's UIButtonMessage.
    public static GameObject Msg(string name, Transform parent, Component target, string fn)
    {
        return Message(Button(name, parent), target, fn);
    }

    /// <summary>
    /// Each call adds another UIButtonMessage, so repeated calls on one object stack messages; the
    /// target is the component's GameObject.
    /// </summary>
    public static GameObject Message(GameObject go, Component target, string fn)
    {
        UIButtonMessage m = go.AddComponent<UIButtonMessage>();
        m.target = target.gameObject;
        m.functionName = fn;
        return go;
    }

    // A sound object (inactive), switched on by the scripts.
    public static GameObject Sound(string name)
    {
        // The AudioSource goes on an object that is already inactive.
        GameObject go = Go(name, null, false);
        go.AddComponent<AudioSource>();
        return go;
    }
}
