/*
 * Central game-state controller for a Unity scene. It switches UI panels, music, ads and the time
 * scale as the game moves between menu, play, pause, shop and result, and records the current mode
 * in _gState. Awake picks a price region from the device country and a language from the system
 * language, and Start caches the player controller and the camera tween. Play moves through
 * GameStart, GamePause and GameResume, whose three-second countdown Update finishes. A run ends
 * through GameResult or GameResultByGhost, which are coroutine flows that show the result screen
 * and save stats. Update also routes the device back key through DeviceBackBtn according to
 * _gState.
 */
using UnityEngine;
using System;
using System.Collections;

public class GameManager : MonoBehaviour
{
    public GameObject powerobj;
    public GameObject soulobj;
    public UICheckbox chk1;
    /// <summary>
    /// Static, and created fresh in each Awake; it is only used there to read the country code.
    /// </summary>
    private static DeviceHelper helperScript = null;
    public GameObject _adText;
    

    public SNS _sns;
    public PayArea _payarea;
    public LanguageMode _lang;
    public bool gameStartBtnClick;
    /// <summary>
    /// Set true once a result coroutine has shown and saved the result, and cleared only in Start;
    /// DeviceBackBtn leaves the result screen only while it is true.
    /// </summary>
    public bool resultEnd;
    
    /// <summary>
    /// Countdown sprite shown during resume; its spriteName steps through "3", "2" and "1", and its
    /// AudioSource plays at each change when sound is on.
    /// </summary>
    public UISprite Number;

    public GameObject PauseUI; // 우리가 제작한 일시정지 UI

    public GameObject PlayUI; // 원래 있던 플레이화면 UI
    public GameObject ItemSlotUI;

    public GameObject ButtonPauseUI; // 원래 있던 일시정지버튼

    public GameObject IntroUI; // 타이틀 화면 UI
    
    public GameObject ResultUI; // 결과화면 UI

    public GameObject ShopUI; // 상점UI

    public GameObject MenuUI; // 메뉴 상태에서 보이는 UI

    public GameObject GhostUI;

    public GameObject GhostSprite;

    public UILabel resultLength;
    public UILabel resultCoin;
    public UILabel resultScore;

    /// <summary>
    /// AssayResultPicture turns this obstacle type into the first half of the result sprite name.
    /// </summary>
    public PlayerCollisionObjectType playerCollType;
    public UISprite resultImage;

    public string loadSpriteName;

    /// <summary>
    /// Unscaled time at which GameResume started the countdown. It is compared against
    /// Time.realtimeSinceStartup because timeScale stays 0 until the countdown ends.
    /// </summary>
    public float realTime;

    /// <summary>
    /// True while the resume countdown runs; Update drives the countdown and clears this after
    /// three seconds.
    /// </summary>
    public bool resumeWaitOn;

    public UILabel pauseCoin;
    public UILabel pauseLength;
    public UILabel pauseScore;
    /// <summary>
    /// Records whether the shop was opened from the menu or from the result screen, so
    /// ReturnShopPrevious returns to the matching panel.
    /// </summary>
    public ShopState shopState;


    /// <summary>
    /// Guards that make the "2" and "1" countdown steps change the sprite and play the sound only
    /// once each; GamePause clears both before every countdown.
    /// </summary>
    public bool number2;
    public bool number1;

    public GameObject menuMusic;
    public GameObject playMusic1;
    public GameObject playMusic2;
    public GameObject reinstateSound;
    public GameObject barrierSound;
    public GameObject boostSound;

    
    public UISprite slotSprite1;
    public UISprite slotSprite2;
    public UISprite slotSprite3;

    public PlayerControl pc;
    public iTweenEvent cameraTween;
    public Camera _camera;
    public Ghost _follower;
    public AudioSource ghostCatchSound;
    public BoxCollider startBtnCollider;
    public GameObject optionBtn;
    /// <summary>
    /// Current screen mode; DeviceBackBtn chooses its action from it, so transitions keep it in
    /// step with the visible panel.
    /// </summary>
    public GlobalState _gState;

    public string scoreForPost;

    /// <summary>
    /// Ad plugin calls run only when this is true; Awake and checkInternet set it to false.
    /// </summary>
    public bool _ad;
    /// <summary>
    /// Country code from DeviceHelper, or a fixed marker text when no helper exists; Awake maps it
    /// to _payarea.
    /// </summary>
    public string iso;

	void Awake ()
	{
	    _ad = false;
        _adText.SetActive(false);

        helperScript = new DeviceHelper();
        // Attaches the calling thread to the Java VM so the JNI-backed helper call can run.
        AndroidJNI.AttachCurrentThread();
        if(helperScript !=null)
        {
            iso = helperScript.GetCountryCode();
        }
        else
        {
            iso = "no devicehelper";
        }

	    // Maps the country code to a price region; "en" and any unmatched code, including the
	    // no-helper marker, both give USD.
	    if (iso == "kr")
	    {
	        _payarea = PayArea.KRW;
	    }
        else if (iso == "jp")
        {
            _payarea = PayArea.JPY;
        }
        else if (iso == "tw")
        {
            _payarea = PayArea.TWD;
        }
        else if (iso == "hk")
        {
            _payarea = PayArea.HKD;
        }
        else if (iso == "en")
        {
            _payarea = PayArea.USD;
        }
        else
	    {
	        _payarea = PayArea.USD;
	    }

        // Chinese maps to CF, and any language other than Korean, Japanese or Chinese falls back
        // to English.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
	            _lang = LanguageMode.KR;
	            break;
            case SystemLanguage.Japanese:
                _lang = LanguageMode.JP;
                break;
            case SystemLanguage.Chinese:
                _lang = LanguageMode.CF;
                break;
            case SystemLanguage.English:
                _lang = LanguageMode.EN;
                break;
            default:
                _lang = LanguageMode.EN;
                break;
        }
	}
	
	private void Start ()
	{
        resultEnd = false;
        // Menu music starts only when music is enabled in the saved settings.
        if (DataManager.Instance.music)
        {
            menuMusic.SetActive(true);
        }
        _gState = GlobalState.Menu;

        // Looks the player up by the PLAYER tag, which replaces any inspector value; it needs a
        // PLAYER-tagged object that carries a PlayerControl.
        pc = GameObject.FindGameObjectWithTag("PLAYER").GetComponent<PlayerControl>();
        cameraTween = _camera.gameObject.GetComponent<iTweenEvent>();
	}

    /// <summary>
    /// Sets _ad to false, so any ad branch that follows a call to it in this class is skipped.
    /// </summary>
    public void checkInternet()
    {
        _ad = false;
    }

    /// <summary>
    /// Returns from the result screen to the menu; DeviceBackBtn calls it once resultEnd is set. It
    /// re-enables the start button collider and the option button, which are the menu's input
    /// points.
    /// </summary>
    public void GameMenu()
    {
        _gState = GlobalState.Menu;
        checkInternet();
        if(_ad)
        { 
            ExchangerPluginAndroid.ShowPrelude(false, null);
            DirectTapPluginAndroid.Icon.MakeVisible(true);
        }
        ResultUI.SetActive(false);
            
        MenuUI.SetActive(true);
        startBtnCollider.enabled = true;
        optionBtn.SetActive(true);

        if (DataManager.Instance.music)
        {
            menuMusic.SetActive(true);
        }
    }

    /// <summary>
    /// Starts a run. The play HUD is moved back to the origin after pause or result moved it down,
    /// and the "Run" label is looked up again on each start.
    /// </summary>
    public void GameStart()
    {
        pc.PlaySettings();
        ItemSlotUI.SetActive(true);

        // Tutorial runs hide the item slots; GameTutorial's finale brings them back through
        // pc.OnGameItemSlot.
        if(DataManager.Instance.tutorial)
            ItemSlotUI.SetActive(false);


        PlayUI.transform.localPosition = Vector3.zero;
        pc.runDistanceUI = GameObject.Find("Run").GetComponent<UILabel>();
        pc.isPlaying = true;
    }
    
    /// <summary>
    /// Freezes the game with timeScale 0 and fills the pause panel from the live HUD labels "Run"
    /// and "Navi".
    /// </summary>
    public void GamePause()
    {
        number1 = false;
        number2 = false;
        _gState = GlobalState.Pause;

        PauseUI.SetActive(true); // 우리가 제작한 일시정지 UI 활성화

        Time.timeScale = 0.0f;

        pauseLength.text = GameObject.Find("Run").GetComponent<UILabel>().text;
        pauseCoin.text = GameObject.Find("Navi").GetComponent<UILabel>().text;

        // The pause score is distance plus coins, both parsed from label text; for example, Run
        // "120" and Navi "35" show 155. Both labels must hold plain integers.
        int score = int.Parse(pauseLength.text) + int.Parse(pauseCoin.text);
        pauseScore.text = score.ToString();

        // The play HUD is moved 2000 units down rather than deactivated; GameStart and the end of
        // the resume countdown move it back to zero.
        PlayUI.transform.localPosition = new Vector3(0f, -2000f, 0f);
        ItemSlotUI.SetActive(false);
    }
    
    /// <summary>
    /// Resume does not restore timeScale. It shows "3", records the unscaled time and lets Update
    /// run the countdown, which sets timeScale back to 1 after three seconds.
    /// </summary>
    public void GameResume()
    {
        _gState = GlobalState.Play;
        PauseUI.SetActive(false);

        Number.spriteName = "3";
        Number.enabled = true;

        if(DataManager.Instance.sound)
            Number.audio.Play();
        realTime = Time.realtimeSinceStartup;
        resumeWaitOn = true;
    }
    /// <summary>
    /// Restart from pause. With ads on, it shows a full-screen ad and hides the ad widgets;
    /// otherwise it resets and restarts at once through RestartToPauseAfterAd.
    /// </summary>
    public void GameRestartToPause()
    {
        checkInternet();
        if(_ad)
        { 
            new DirectTapPluginAndroid.FullScreen().SetUseListener(true).SetNoWait(true).Show(); 
            DirectTapPluginAndroid.Icon.MakeVisible(false);
            ExchangerPluginAndroid.DismissPrelude();
        }
        else
        {
            RestartToPauseAfterAd();
        }
    }
    /// <summary>
    /// Tears down the current run (items, camera, ghost, player position, map and models) and then
    /// starts a new one.
    /// </summary>
    public void RestartToPauseAfterAd()
    {
        pc.clearItemAll();
        
        MainCameraInit();

        _follower.InitGhost();

        pc.PlayerPositionInit();

        PlayUI.transform.localPosition = new Vector3(0f, -2000f, 0f);
        ItemSlotUI.SetActive(false);

        // Pause left timeScale at 0, so it must be 1 again before GameStart begins the new run.
        Time.timeScale = 1.0f;
        playMusic1.SetActive(false);
        playMusic2.SetActive(false);
        pc.GameOverToResume();
        pc.InitActionState();
        pc.MapDelete();
        pc.ModelDelete();
        PauseUI.SetActive(false);

        GameStart();
        // MainCameraInit disabled the camera, so it is switched back on for play.
        _camera.enabled = true;
        
        _gState = GlobalState.Play;

    }

    /// <summary>
    /// Leaves a paused run for the menu using the same teardown as a restart, then shows the menu
    /// UI and restores timeScale, which pause had set to 0.
    /// </summary>
    public void GameMenuToPause()
    {
        pc.clearItemAll();
        _gState = GlobalState.Menu;
        if(_ad)
        { 
            ExchangerPluginAndroid.ShowPrelude(false, null);
            DirectTapPluginAndroid.Icon.MakeVisible(true);
        }
        MainCameraInit();

        _follower.InitGhost();

        pc.PlayerPositionInit();

        playMusic1.SetActive(false);
        playMusic2.SetActive(false);
        pc.GameOverToResume();
        pc.InitActionState();

        PlayUI.transform.localPosition = new Vector3(0f, -2000f, 0f);
        ItemSlotUI.SetActive(false);
        pc.MapDelete();
        pc.ModelDelete();
        MenuUI.SetActive(true);
        PauseUI.SetActive(false);
        startBtnCollider.enabled = true;
        optionBtn.SetActive(true);
        Time.timeScale = 1.0f;

        if (DataManager.Instance.music)
        {
            menuMusic.SetActive(true);
        }
    }

    /// <summary>
    /// Closes the shop and returns to whichever screen opened it, restoring the matching _gState;
    /// any other shopState does nothing.
    /// </summary>
    public void ReturnShopPrevious()
    {
        if (shopState == ShopState.MenuShop)
        {
           
            
            ShopUI.SetActive(false);
            
            MenuUI.SetActive(true);
            if (_ad)
            {
                ExchangerPluginAndroid.ShowPrelude(false, null);
            }
            _gState = GlobalState.Menu;
        }
        else if (shopState == ShopState.ResultShop)
        {
           
            

            ShopUI.SetActive(false);
            
            ResultUI.SetActive(true);
            if (_ad)
            { 
                ExchangerPluginAndroid.ShowPrelude(false, null);
            }
            _gState = GlobalState.Result;
        }
    }

    /// <summary>
    /// Opening the shop from the result screen uses the PlayStore state, so the back key returns to
    /// the result screen.
    /// </summary>
    public void EnterShopInResult()
    {
        shopState = ShopState.ResultShop;
        
        ResultUI.SetActive(false);
        if (_ad)
        { 
            ExchangerPluginAndroid.DismissPrelude();
        }
        ShopUI.SetActive(true);
        StoreData storeDataScript = ShopUI.GetComponent<StoreData>();
        storeDataScript.SetStoreData();
        _gState = GlobalState.PlayStore;
    }

    /// <summary>
    /// Opens the menu shop with soulobj shown instead of powerobj, then clicks chk1 from a
    /// coroutine.
    /// </summary>
    public void EnterShopForAdRemove()
    {
        
        if (_ad)
        { 
            ExchangerPluginAndroid.DismissPrelude();
        }
        shopState = ShopState.MenuShop;
        _gState = GlobalState.Store;

        MenuUI.SetActive(false);

        ShopUI.SetActive(true);
        StoreData storeDataScript = ShopUI.GetComponent<StoreData>();
        storeDataScript.SetStoreData();

        powerobj.SetActive(false);
        soulobj.SetActive(true);
        StartCoroutine(waitTap());
    }
    /// <summary>
    /// Waits 0.01 s of scaled time before the click, so the click runs after the shop has been
    /// activated and filled.
    /// </summary>
    IEnumerator waitTap()
    {
        yield return new WaitForSeconds(0.01f);
        chk1.OnClick();
    }

    public void EnterShopInMenu()
    {
        shopState = ShopState.MenuShop;
        
        MenuUI.SetActive(false);
        if (_ad)
        { 
            ExchangerPluginAndroid.DismissPrelude();
        }
        ShopUI.SetActive(true);
        StoreData storeDataScript = ShopUI.GetComponent<StoreData>();
        storeDataScript.SetStoreData();
        _gState = GlobalState.Store;
    }
   
    
    /// <summary>
    /// Ends a run by collision; the result flow runs as a coroutine so the camera tween can play
    /// before the result screen appears.
    /// </summary>
    public void GameResult() // 결과, 리스타트
    {
        pc.clearItemAll();
        Debug.Log("Result");
        StartCoroutine(ResultByCommon());
        
    }

    /// <summary>
    /// Order of steps: hide the HUD and play the camera tween, wait 2 s, reset the ghost and
    /// player, show the result and its picture, delete the map and models, save stats, set
    /// resultEnd, wait 0.5 s, capture for SNS, then reset and disable the camera.
    /// </summary>
    IEnumerator ResultByCommon() {
        _gState = GlobalState.Result;
        cameraTween.Play();
        
        PlayUI.transform.localPosition = new Vector3(0f, -2000f, 0f);
        ItemSlotUI.SetActive(false);
        yield return new WaitForSeconds(2f);
    
        _follower.InitGhost();

        pc.PlayerPositionInit();
        ResultUI.SetActive(true);
        AssayResultPicture();

        pc.MapDelete();

        pc.ModelDelete();
        // saveFile reads the result labels, so they must already hold this run's numbers at this
        // point.
        saveFile();
        if(_ad)
        { 
            ExchangerPluginAndroid.ShowPrelude(false, null);
            DirectTapPluginAndroid.Icon.MakeVisible(true);
        }
        // From here on, the back key may leave the result screen.
        resultEnd = true;
        yield return new WaitForSeconds(0.5f);

        _sns.capture();
       
        MainCameraInit();
    }

    /// <summary>
    /// Ends a run in which the ghost caught the player; it works like GameResult but shows a fading
    /// ghost overlay instead of the camera tween.
    /// </summary>
    public void GameResultByGhost()
    {
        pc.clearItemAll();
        StartCoroutine(ResultByGhost());
    }

    IEnumerator ResultByGhost()
    {
        _gState = GlobalState.Result;
        PlayUI.transform.localPosition = new Vector3(0f, -2000f, 0f);
        ItemSlotUI.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GhostUI.SetActive(true);
        AddTweenAlpha();
        // This 1.5 s wait matches the TweenAlpha duration, so the overlay is hidden as the fade
        // ends.
        yield return new WaitForSeconds(1.5f);
        _follower.InitGhost();

        pc.PlayerPositionInit();
        GhostUI.SetActive(false);
        ResultUI.SetActive(true);
        AssayResultPicture();

        pc.MapDelete();

        pc.ModelDelete();
        saveFile();
        if (_ad)
        { 
            ExchangerPluginAndroid.ShowPrelude(false, null);
            DirectTapPluginAndroid.Icon.MakeVisible(true);
        }
        resultEnd = true;
        yield return new WaitForSeconds(0.5f);
        _sns.capture();
        
        MainCameraInit();
    }
    
    
    /// <summary>
    /// Disables the main camera and puts it back at a fixed start pose; the restart paths enable it
    /// again.
    /// </summary>
    public void MainCameraInit(){
        _camera.enabled = false;
        _camera.gameObject.transform.rotation = Quaternion.Euler(0f, 0.93f, -0.25f);
        _camera.gameObject.transform.position = new Vector3(0f, 0.35f, -1.3f);
    }
    

    /// <summary>
    /// A new TweenAlpha is added on each call; DestroyTweenAlpha removes it when the tween ends so
    /// repeat catches do not stack components.
    /// </summary>
    public void AddTweenAlpha()
    {
        TweenAlpha _tweenAlpha = GhostSprite.AddComponent<TweenAlpha>();
        _tweenAlpha.duration = 1.5f;
        _tweenAlpha.from = 1f;
        _tweenAlpha.to = 0f;
        _tweenAlpha.eventReceiver = gameObject;
        _tweenAlpha.callWhenFinished = "DestroyTweenAlpha";
    }

    /// <summary>
    /// Called by name through callWhenFinished; it removes the TweenAlpha component that
    /// GetComponent finds on GhostSprite.
    /// </summary>
    public void DestroyTweenAlpha()
    {
        Destroy(GhostSprite.GetComponent<TweenAlpha>());
    }

    /// <summary>
    /// Restart from the result screen. With ads on, it shows a full-screen ad; otherwise it
    /// restarts directly through RestartAfterAd, which only hides the result and calls GameStart.
    /// </summary>
    public void GameRestart()
    {
        Time.timeScale = 1f;
        checkInternet();
        if (_ad)
        {
            new DirectTapPluginAndroid.FullScreen().SetUseListener(true).SetNoWait(true).Show(); 
            
            ExchangerPluginAndroid.DismissPrelude();
            DirectTapPluginAndroid.Icon.MakeVisible(false);
        }
        else 
            RestartAfterAd();
    }

    public void RestartAfterAd()
    {
        ResultUI.SetActive(false);
         
        GameStart();
        _camera.enabled = true;
    }
    
    /// <summary>
    /// Runs the resume countdown on unscaled time, then checks the back key on every frame.
    /// </summary>
    void Update()
    {
        if (resumeWaitOn) // resumeWaitOn이 활성화다 되어있으면 카운팅, 카운팅 끝나면 비활성화
        {
            // The latest threshold is checked first, so only one stage acts per frame. For
            // example, with realTime 10.0, "2" shows after 11.0, "1" after 12.0, and play resumes
            // after 13.0.
            if ((realTime + 3.0f) < Time.realtimeSinceStartup)
            {
                Number.enabled = false;
                PlayUI.transform.localPosition = Vector3.zero;
                ItemSlotUI.SetActive(true);
                resumeWaitOn = false;
                // Player input is reset before the game unfreezes.
                pc.playerInput = PlayerInputState.None;
                Time.timeScale = 1.0f;
            }
            else if ((realTime + 2.0f) < Time.realtimeSinceStartup)
            {
                if (!number1)
                {
                    Number.spriteName = "1";
                    if(DataManager.Instance.sound)
                        Number.audio.Play();
                    number1 = true;
                }
            }
            else if ((realTime + 1.0f) < Time.realtimeSinceStartup)
            {
                if (!number2)
                {
                    Number.spriteName = "2";
                    if(DataManager.Instance.sound)
                        Number.audio.Play();
                    number2 = true;
                }
            }
        }

        DeviceBackBtn();
    }

    /// <summary>
    /// Label text is parsed as a double and cast to uint, so a value like "152.0" is accepted and
    /// any fraction is dropped; the coins are also added to playerSoul.
    /// </summary>
    private void saveFile()
    {
        SaveStatsData((uint)double.Parse(resultLength.text), (uint)double.Parse(resultCoin.text), (uint)double.Parse(resultScore.text));
        DataManager.Instance.playerSoul += (uint)double.Parse(resultCoin.text);
        
        DataManager.Instance.SavePlayerData();
    }

    /// <summary>
    /// Keeps per-stat maxima and running totals and counts one more play, then saves both stats and
    /// player data.
    /// </summary>
    private void SaveStatsData(uint distance, uint soul, uint point)
    {
        DataManager.Instance.maxPoint = Math.Max(DataManager.Instance.maxPoint, point);
        DataManager.Instance.maxDistance = Math.Max(DataManager.Instance.maxDistance, distance);
        DataManager.Instance.maxSoul = Math.Max(DataManager.Instance.maxSoul, soul);
        DataManager.Instance.totalGamePlay++;
        DataManager.Instance.totalDistance += distance;
        DataManager.Instance.totalSoul += soul;

        DataManager.Instance.SaveStatsData();
        DataManager.Instance.SavePlayerData();
    }

    
    /// <summary>
    /// Builds the result sprite name from the obstacle code and the character suffix; for example,
    /// Wall with Somi gives "02-2". An unmatched type or character leaves that part empty.
    /// </summary>
    private void AssayResultPicture()
    {
        loadSpriteName = string.Empty;
        string charName= string.Empty;
        string objName= string.Empty;

        if (playerCollType == PlayerCollisionObjectType.Ghost)
        {
            objName = "01";
        }
        else if (playerCollType == PlayerCollisionObjectType.Wall)
        {
            objName = "02";
        }
        else if (playerCollType == PlayerCollisionObjectType.Holl)
        {
            objName = "03";
        }
        else if (playerCollType == PlayerCollisionObjectType.Locker)
        {
            objName = "04";
        }
        else if (playerCollType == PlayerCollisionObjectType.Shutter)
        {
            objName = "05";
        }
        else if (playerCollType == PlayerCollisionObjectType.Statue)
        {
            objName = "06";
        }
        else if (playerCollType == PlayerCollisionObjectType.Figure)
        {
            objName = "07";
        }
        else if (playerCollType == PlayerCollisionObjectType.Fall)
        {
            objName = "08";
        }
        else if (playerCollType == PlayerCollisionObjectType.Easel)
        {
            objName = "09";
        }
       
        if (DataManager.Instance.characterSelected == "Darae")
        {
            charName = "-1";
        }
        else if (DataManager.Instance.characterSelected == "Somi")
        {
            charName = "-2";
        }
        else if (DataManager.Instance.characterSelected == "Kim")
        {
            charName = "-3";
        }
        
        loadSpriteName = objName + charName;
        resultImage.spriteName = loadSpriteName;
    }

    /// <summary>
    /// Shows one item slot's icon from the saved slot data; strSlotName must be "itemSlot1",
    /// "itemSlot2" or "itemSlot3".
    /// </summary>
    public void SetPlayItemSlot(string strSlotName)
    {
        UISprite resultSprite = null;

        // UI를 등록한다.
        if (strSlotName == "itemSlot1")
        {
            resultSprite = slotSprite1;
        }
        else if (strSlotName == "itemSlot2")
        {
            resultSprite = slotSprite2;
        }
        else if (strSlotName == "itemSlot3")
        {
            resultSprite = slotSprite3;
        }

        // 해당 아이템 슬롯이 비활성화 상태라면 리턴시킨다.
        if (!DataManager.Instance.itemSlotActive[strSlotName])
        {
            return;
        }

        // 플레이 화면의 UI 아이템 슬롯 사이즈 변경
        resultSprite.gameObject.transform.localScale = new Vector3(60f, 60f, 0);

        // 해당 아이템 슬롯에 값을 넣는다.
        if (DataManager.Instance.itemSlotItem[strSlotName] != "none")
        {
            resultSprite.enabled = true;
            // Item ids map to atlas sprite names; an unknown id leaves the sprite enabled with its
            // previous name.
            switch (DataManager.Instance.itemSlotItem[strSlotName])
            {
                case "5sShield":
                    resultSprite.spriteName = "5초쉴드";
                    break;
                case "10sShield":
                    resultSprite.spriteName = "10초쉴드";
                    break;
                case "30sRevival":
                    resultSprite.spriteName = "30초부활";
                    break;
                case "1000mBoost":
                    resultSprite.spriteName = "1000미터부스터";
                    break;
                case "2500mBoost":
                    resultSprite.spriteName = "2500미터부스터";
                    break;
                case "Revival":
                    resultSprite.spriteName = "free부활";
                    break;
            }
        }
        else
        {
            // A slot holding "none" is hidden.
            resultSprite.enabled = false;
        }
    }

    /// <summary>
    /// In Unity, Escape is the Android back key; each _gState value gets its own back action.
    /// </summary>
    private void DeviceBackBtn()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (_gState)
            {
                case GlobalState.Menu:
                    // Pressing back on the menu shows the plugin's finish screen.
                    new DirectTapPluginAndroid.FinishScreen().SetUseListener(true).SetNoWait(true).Show();
                    break;
                case GlobalState.Stat:
                    _gState = GlobalState.Menu;
                    // The Stat, Option and Credit panels close by clicking their "Back Btn";
                    // Credit goes back to Option, and the other two go back to Menu.
                    GameObject.Find("Back Btn").GetComponent<Status_Btn>().OnClick();
                    break;
                case GlobalState.Option:
                    _gState = GlobalState.Menu;
                    GameObject.Find("Back Btn").GetComponent<Option_Btn>().OnClick();
                    break;
                case GlobalState.Credit:
                    _gState = GlobalState.Option;
                    GameObject.Find("Back Btn").GetComponent<Credit_Btn>().OnClick();
                    break;
                case GlobalState.Play:
                    // The back key is ignored during the tutorial and whenever timeScale is not 1,
                    // which includes the resume countdown.
                    if (pc.isTutorial)
                    {
                        return;
                    }
                    if (Time.timeScale == 1)
                    {
                        _gState = GlobalState.Pause;
                        GamePause();
                    }
                    break;
                // The Store and PlayStore cases mirror ReturnShopPrevious for the menu shop and
                // the result shop.
                case GlobalState.Store:
                    _gState = GlobalState.Menu;
                    MenuUI.SetActive(true);
                    
                    if (_ad)
                    {
                        ExchangerPluginAndroid.ShowPrelude(false, null);
                    }
                    ShopUI.SetActive(false);
                    break;
                case GlobalState.PlayStore:
                    _gState = GlobalState.Result;
                    ResultUI.SetActive(true);  
                    if (_ad)
                    {
                        ExchangerPluginAndroid.ShowPrelude(false, null);
                    }
                    ShopUI.SetActive(false);
                    break;
                case GlobalState.Pause:
                    _gState = GlobalState.Play;
                    GameResume();
                    break;
                case GlobalState.Result:
                    // Back on the result screen works only after the result coroutine has set
                    // resultEnd.
                    if (resultEnd)
                    {
                        _gState = GlobalState.Menu;
                        GameMenu();
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
