/*
 * Drives the runner character: while isPlaying is set, Update calls GameStatePlaying once per
 * frame. That reads keyboard or swipe input, steps a PlayerActionState state machine, matches
 * turns against the current corner, applies gravity, moves the CharacterController, adds distance
 * and raises coin grades. Trigger and controller hits send obstacles into bump, trip, fall or
 * crash paths. These lower playerHp, start the ghost chase, or end the run through GameOver or
 * GameOverByGhost, unless the barrier, auto or revive flags step in. Items run as coroutines that
 * undo their flags after a delay. PlaySettings must run before play because it creates the model
 * that playerAni, playerModel and playerSoundEffector come from.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{
    // 게임이 여러번 될때두식하게 해줌
    public int gameIndex;
    /// <summary>
    /// Each magnet pickup increments this. ItemCollector switches the collector off only if its
    /// captured number is still the latest and gameIndex is unchanged. So a second magnet taken 5 s
    /// into a 10 s magnet is not cut off when the first timer ends.
    /// </summary>
    public int magnetIndex;
    /// <summary>
    /// ItemReinstate and UseReinstateUnlimit both increment this. A pending 30-second revive timer
    /// that finds a newer number exits without clearing the revive.
    /// </summary>
    public int reinstateIndex;


    // 캐릭터
    public GameObject daraeModel;
    public GameObject somiModel;
    public GameObject kimModel;

    public Animation playerAni;
    public Ghost ghostModel;

    public PlayerModel playerModel;
    public Transform tr;
    public SmoothFollow _cameraFollow;


    // 설명관련 쪽
    public GameTutorial gTutorial;
    /// <summary>
    /// While set, runSpeed does not grow and runDistance does not advance. Input is read even at
    /// zero distance, and ReinstatePlayer leaves isReinstate on, so revives repeat.
    /// </summary>
    public bool isTutorial;

    // 효과 관련 ..질주 허가권
    public bool isPlaying;
    /// <summary>
    /// Set by the boost and by the post-revive flicker. Triggers other than ITEM are ignored, wall
    /// hits are ignored, and a sideways input outside a corner does not bump.
    /// </summary>
    public bool isAuto;
    /// <summary>
    /// Makes side, front and large obstacles and the bump paths return without damage. Falls
    /// through FALL or HOLL triggers are not covered by this flag.
    /// </summary>
    public bool isBarrier;
    /// <summary>
    /// When set, the next fatal hit calls ReinstatePlayer and the flicker instead of ending the
    /// run. Outside the tutorial that call also clears the flag, so one revive is used up.
    /// </summary>
    public bool isReinstate;


    // 자석속도
    public BoxCollider collectorOn;

    /// <summary>
    /// Multiplies Input.acceleration.x for sideways steering. PlaySettings sets it to sensitivity
    /// times 20. For example, a sensitivity of 0.5 gives 10, so a tilt of 0.3 adds 3 units per
    /// second sideways.
    /// </summary>
    public float accelerationValue;

    // 기본 속도
    public float runMinSpeed = 10.0f;
    public float runMaxSpeed = 27.0f;
    /// <summary>
    /// Clamped each playing frame to runMinSpeed..runMaxSpeed. Outside the tutorial it grows 0.05
    /// per second, so going from 15 to the 27 cap takes 240 seconds of play.
    /// </summary>
    public float runSpeed;
    public float aniMinSpeed = 1.0f;
    public float aniMaxSpeed = 1.5f;

    /// <summary>
    /// Grows by runSpeed × deltaTime / 2 each playing frame, so 15 units per second adds 7.5 per
    /// second. It drives the texture switch, item spawns, coin grades and the score.
    /// </summary>
    public float runDistance;
    public int collectedCoin;
    
    public float jumpSpeed = 6.0f;
    public float gravity = 20.0f;
    public float slidingTime = 0.5f;
    
    // 플레이어 생명권
    public int playerHp = 2;

    // 캐릭터 컨트롤러 & 동작 상태
    public CharacterController _controller;
    /// <summary>
    /// Chosen by input and obstacle hits, then consumed by ProcessingByActionState, which moves it
    /// through ready states (JumpReady, LeftBumpReady, TripReady…) into their active states and
    /// back to Run.
    /// </summary>
    public PlayerActionState _playerActionState;

    /// <summary>
    /// Carried between frames. Run and Sliding rebuild it from the forward direction, Jump keeps
    /// only its y, and the bump and trip states add to it. GameStatePlaying subtracts one frame of
    /// gravity from y before moving.
    /// </summary>
    private Vector3 _velocity;

   
    // 캐릭터 시작하는 높이값
    private float jumpPos;
    private float jumpReadyTime_;

    
    // 슬라이딩 관려
    private float _slidingTimeCount;


    // 범프 관련
    private float bumpReadyTime;
    /// <summary>
    /// In a bump-ready state this offset changes by 10 per frame and is added to _velocity without
    /// a rebuild, so the sideways push builds up until bumpReadyTime passes 0.1 s.
    /// </summary>
    private float bumpReadyPos;

    public bool preventTurn;

    // 주움 상태 파악
    public CornerState _cornerState;

    // 코너 관련
    public MapType movableCorner;
    // 이때 돌 부분 코너들이 입력한 것과 비교해서 모두 됐을시
    // 같은 방향일때만 True
    public Map enterCorner;
    /// <summary>
    /// Set once a turn is accepted, by input or by AutoRotated. While it is set, CornerWork does
    /// not match again and wall hits are ignored.
    /// </summary>
    public bool rotatePlayerAtCorner;
    /// <summary>
    /// One quarter turn about the vertical axis, added or subtracted by ReceivesRotated.
    /// </summary>
    private Vector3 rotationAngle = new Vector3(0, 90, 0);

    /// <summary>
    /// The turn direction picked by MatchInputCorner or AutoRotated and applied by ReceivesRotated.
    /// It keeps its last value when neither of them picks one.
    /// </summary>
    public PlayerInputState willDirect;
    public Map enterMap;
    /// <summary>
    /// Reset to None at the start of every CheckInput, so it holds only this frame's gesture. If
    /// several keys go down in one frame, the later checks win (right over left over down over up),
    /// and a finished swipe overrides them all.
    /// </summary>
    public PlayerInputState playerInput;

    // 터치입력
    private Vector2 playerInputBegan;
    private Vector2 playerInputEnd;

    public PlayerSoundEffector playerSoundEffector;

    // 피할수 있는 거리
    public float changeTextureEventDistance = 750f;
    /// <summary>
    /// Guards the blood-texture switch so that it fires once per run. PlaySettings clears it and
    /// raises OnNormalTexture.
    /// </summary>
    public bool changedTexture = false;
    /// <summary>
    /// The next distance at which mg.itemSpawn is raised. PlaySettings starts it at 230, and Update
    /// moves it forward after each spawn.
    /// </summary>
    public int itemAppearDistance = 0;
    public MapGenerator mg;

    public bool changedCoinGrade;
    /// <summary>
    /// The coin grade currently sent to mg.globalCoinGrade. PlaySettings starts it at 1, or at 2
    /// for upgrade level 5, and GameStatePlaying raises it with distance.
    /// </summary>
    public int coinGrade;
    /// <summary>
    /// The highest grade this run can reach (2 or 3), set by coinUpgradeCheck from the stored
    /// upgrade level.
    /// </summary>
    public int toDueGrade;

    public ParticleSystem getItemEffect;
    public ParticleSystem barrierItemEffect;
    public ParticleSystem boostItemEffect;
    public ParticleSystem magnetItemEffect;
    public GameObject reinstateItemEffect;

    /// <summary>
    /// The runSpeed from before a boost. BoostOff puts it back, so speed gained during the boost is
    /// not kept.
    /// </summary>
    public float saveSpeed;
    public bool usingItem;
    public Transform playerEffectPos;
    /// <summary>
    /// Set by UseBoost after it has already raised OnChangeMesh. The flicker that ends the boost
    /// then skips raising it a second time, and clears this flag when done.
    /// </summary>
    public bool fallMeshOn = false;
    public float fallYPosLimit = -3.7f;

    public CoinStorage coinStorage;

    // 유아이 변수들
    public UILabel runDistanceUI;

    // 게임매니져 스크립트
    public GameManager gm;
    public GrayscaleEffect _ge;
    public NoiseEffect _ne;
    public NoiseEffect _neSliding;

    public GameObject nearbyShutter;
    public Camera slidingCamera;
    public Camera mainCamera;

    public bool ableSlidingCamera;

    public SNS _sns;
    public TweenAlpha _totalScore;
    public StoreData _storeData;

    /// <summary>
    /// Parameterless handlers for the static texture and mesh events. Subscribers live outside this
    /// class.
    /// </summary>
    public delegate void ChangeTextureHandler();
    public delegate void FallProtectRenderHandler();

    /// <summary>
    /// Finds the scene objects this component works with by tag and caches their components. Those
    /// tagged objects must exist when Start runs. The three item particle effects are stopped so
    /// they play only when an item starts them.
    /// </summary>
    void Start()
    {
        barrierItemEffect.Stop();
        boostItemEffect.Stop();
        magnetItemEffect.Stop();

        gTutorial = GameObject.FindGameObjectWithTag("TUTORIAL").GetComponent<GameTutorial>();

        runDistance = 0;

        coinStorage = GameObject.FindGameObjectWithTag("COINSTORAGE").GetComponent<CoinStorage>();

        ghostModel = GameObject.FindGameObjectWithTag("FOLLOWER").GetComponent<Ghost>();

        GameObject cameraUsing = GameObject.FindGameObjectWithTag("MainCamera");

        mainCamera = cameraUsing.GetComponent<Camera>();
        _cameraFollow = cameraUsing.GetComponent<SmoothFollow>();
        _ge = cameraUsing.GetComponent<GrayscaleEffect>();
        _ne = cameraUsing.GetComponent<NoiseEffect>();
        _neSliding = slidingCamera.GetComponent<NoiseEffect>() ;

        mg = GameObject.FindGameObjectWithTag("MAPGENERATOR").GetComponent<MapGenerator>();
        gm = GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<GameManager>();

        tr = GetComponent<Transform>();
        _controller = GetComponent<CharacterController>();

        // The EffectPos child marks where the pickup burst is placed in OnTriggerEnter.
        playerEffectPos = tr.FindChild("EffectPos");

        // Caps the frame rate at 35. The per-frame steps (bump pushes, jump height, input) are
        // tuned around it.
        Application.targetFrameRate = 35;



    }

    /// <summary>
    /// Destroys the current character model and drops the references to it. playerModel and
    /// playerAni stay null until PlaySettings creates the next model.
    /// </summary>
    public void ModelDelete()
    {

        Destroy(playerModel.gameObject);

        playerModel = null;

        playerAni = null;
    }

    /// <summary>
    /// Static, so the events are shared by every instance. Update and PlaySettings raise the
    /// texture pair; UseBoost and TransitionFlicker raise the mesh pair.
    /// </summary>
    static public event ChangeTextureHandler OnBloodTexture;
    static public event ChangeTextureHandler OnNormalTexture;

    static public event FallProtectRenderHandler OnChangeMesh;
    static public event FallProtectRenderHandler OffChangeMesh;


    /// <summary>
    /// Only the movement step depends on isPlaying. The distance checks below run every frame
    /// against whatever runDistance holds.
    /// </summary>
    void Update()
    {
        if (isPlaying)     // 게임 진행요
        {
            GameStatePlaying();
        }
        // Past 750 distance, swaps to the blood texture and to the second music track, if music is
        // enabled.
        if (!changedTexture && runDistance > changeTextureEventDistance)
        {
            OnBloodTexture();
            changedTexture = true;
            if (DataManager.Instance.music)
            {
                gm.playMusic2.SetActive(true);
                gm.playMusic1.SetActive(false);
            }
        }

        if (runDistance > itemAppearDistance)
        {
            Debug.Log(" distance cool cool ");
            // Spawn points step by 250 below 500 and by 500 after that. Starting from 230, spawns
            // come at 230, 480, 730, 1230, 1730 and so on.
            if (itemAppearDistance < 500)
            {
                itemAppearDistance += 250;
            }
            else
            {
                itemAppearDistance += 500;
            }
            mg.itemSpawn = true;
        }
    }

    /// <summary>
    /// The score is coins plus whole distance. For example, 37 coins and 812.6 distance give 849,
    /// which is written to the result screen and to the share record.
    /// </summary>
    void ResultNumericalValue()
    {

        gm.resultCoin.text = coinStorage.collectedCoin.ToString();
        gm.resultLength.text = ((int)runDistance).ToString();
        gm.resultScore.text = (coinStorage.collectedCoin + (int)runDistance).ToString();
        _sns.RecordInt = (coinStorage.collectedCoin + (int)runDistance).ToString();


    }
    /// <summary>
    /// Stops the run like GameOver but leaves music, screen effects, the result screen and the
    /// action state untouched, for a run that is paused to be resumed.
    /// </summary>
    public void GameOverToResume()
    {
        collectorOn.enabled = false;
        magnetItemEffect.Stop();
        _cameraFollow.enabled = false;
        _controller.enabled = false;
        isPlaying = false;

        coinStorage.EmptyProgressiveCoin();

    }

    /// <summary>
    /// Stops motion and the magnet, clears the coins gathered since the last hit, and switches on
    /// the noise and grayscale effects. It then fills the result values and hands over to the game
    /// manager's result screen.
    /// </summary>
    void GameOver()
    {

        collectorOn.enabled = false;
        magnetItemEffect.Stop();
        gm.playMusic1.SetActive(false);
        gm.playMusic2.SetActive(false);
        _cameraFollow.enabled = false;
        _controller.enabled = false;
        isPlaying = false;

        coinStorage.EmptyProgressiveCoin();

        _ne.enabled = true;
        _neSliding.enabled = true;
        _ge.enabled = true;

        ResultNumericalValue();

        gm.GameResult();


        // 뒹굴 방지 해 상태로 해두면 다시 부딪히기전까지 멈추지 않는 현상이 생길 수도 있다.
        // 임시로 해둠 . 실제 게임에서 안멈출시 . 실제로 멈출 때 눈치를 못챌수도 있으니
        InitActionState();
    }

    /// <summary>
    /// Puts back Run and the standing collider: height 2 with a centre at 1 up. The Sliding and
    /// Trip exits use the same values, so change them together.
    /// </summary>
    public void InitActionState()
    {
        _playerActionState = PlayerActionState.Run;
        _controller.height = 2.0f;
        _controller.center = new Vector3(0.05f, 1.0f, 0.35f);
    }

    /// <summary>
    /// The same shutdown as GameOver, but it ends in the ghost variant of the result screen.
    /// </summary>
    void GameOverByGhost()
    {
        collectorOn.enabled = false;
        magnetItemEffect.Stop();
        gm.playMusic1.SetActive(false);
        gm.playMusic2.SetActive(false);
        _cameraFollow.enabled = false;
        _controller.enabled = false;
        isPlaying = false;

        coinStorage.EmptyProgressiveCoin();

        _ne.enabled = true;
        _neSliding.enabled = true;
        _ge.enabled = true;

        ResultNumericalValue();
        gm.GameResultByGhost();


        // 뒹굴 방지 해 상태로 해두면 다시 부딪히기전까지 멈추지 않는 현상이 생길 수도 있다.
        // 임시로 해둠 . 실제 게임에서 안멈출시. 실제로 멈출 때 눈치를 못챌수도 있으니
        InitActionState();
    }

    /// <summary>
    /// Sorts trigger contacts by tag into falls, front crashes, large obstacles, small trip
    /// obstacles and items. The branches are exclusive, and the first matching tag wins.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        
        // During a boost or the flicker, every obstacle trigger is passed through and only items
        // are still collected.
        if (isAuto && other.gameObject.tag != "ITEM")
        {
            return;
        }

        if (other.gameObject.tag == "FALL" || other.gameObject.tag == "HOLL")
        {
            Debug.Log(other.gameObject.tag);
            // An active revive absorbs the fall: the player is snapped back to ground height and
            // starts flickering, and the run continues.
            if (isReinstate)
            {
                ReinstatePlayer();
                BeFlicker();

                gm.reinstateSound.SetActive(false);

                

                return;
            }

            // 파편유형
            if (other.gameObject.tag == "FALL")
            {
                gm.playerCollType = PlayerCollisionObjectType.Fall;
            }
            else if (other.gameObject.tag == "HOLL")
            {
                gm.playerCollType = PlayerCollisionObjectType.Holl;
            }
            playerSoundEffector.PlayStumble();
            playerAni.Play("fall", PlayMode.StopAll);
            // Sinks the character to a height of -7 over 0.7 seconds while the fall animation
            // plays. The controller is disabled right after, by GameOver.
            iTween.MoveTo(gameObject, iTween.Hash("y", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));

            // The ghost stops following before the run ends, so it does not reach the fallen
            // player.
            ghostModel.FollowOff();
            GameOver();

            
        }
        

        else if (other.gameObject.tag == "LOCKER" || other.gameObject.tag == "STATUE" || other.gameObject.tag == "SHUTTER")
        {
            // A barrier passes through front obstacles, and a revive absorbs them. Without either,
            // the hit ends the run with no hp check.
            if (isBarrier)
            {
                return;
            }

            if (isReinstate)
            {
                gm.reinstateSound.SetActive(false);
                ReinstatePlayer();
                BeFlicker();
                return;
            }

            // 충돌유형변경
            if (other.gameObject.tag == "LOCKER")
            {
                gm.playerCollType = PlayerCollisionObjectType.Locker;
            }
            else if (other.gameObject.tag == "STATUE")
            {
                gm.playerCollType = PlayerCollisionObjectType.Statue;
            }
            else if (other.gameObject.tag == "SHUTTER")
            {
                gm.playerCollType = PlayerCollisionObjectType.Shutter;
            }

            playerSoundEffector.PlayFrontCrash();
            playerAni.Play("front_crash", PlayMode.StopAll);
            GameOver();
        }
        
        // 큰 것들
        else if (other.gameObject.tag == "FIGURE" || other.gameObject.tag == "EASEL") 
        {
            // 베리어 작동중이라면 제껴버려 그냥
            if(isBarrier)
            {
                return;
            }

            // At full hp the hit only queues TripReady, which costs one hp through BeBumped on the
            // next frame. At 1 hp or lower, it goes straight to BeBumpedByFigureEasel, which can
            // end the run.
            if (playerHp > 1)
            {
                _playerActionState = PlayerActionState.TripReady;
            }
            else
            {
                // 충돌유형변경
                if (other.gameObject.tag == "FIGURE")
                {
                    gm.playerCollType = PlayerCollisionObjectType.Figure;
                }
                else if (other.gameObject.tag == "EASEL")
                {
                    gm.playerCollType = PlayerCollisionObjectType.Easel;
                }

                BeBumpedByFigureEasel();
            }

        }
        // 작은 것들
        else if (other.gameObject.tag == "TRIP") 
        {
            // Queued even under a barrier; the TripReady state and BeBumped check the barrier
            // themselves.
            _playerActionState = PlayerActionState.TripReady;
        }

        else if (other.gameObject.tag == "ITEM")
        {
            
            // The picked-up object is moved 700 units up, out of reach, rather than destroyed.
            other.transform.position += new Vector3(0, 700, 0);
            getItemEffect.transform.position = playerEffectPos.position;
            getItemEffect.Play();
            

            // The item kind is told apart by object name. Any other name plays only the pickup
            // burst.
            if (other.gameObject.name == "MegaCoin")
            {
                GetMegaCoin();
            }
            else if (other.gameObject.name == "Magnet")
            {
                GetCollector();
            }
            
        }
    }
    /// <summary>
    /// Handles running into WALL surfaces. Hits are ignored during auto and once a corner turn is
    /// accepted, so the turning character can brush walls without crashing.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (isAuto)
        {
            return;
        }

        // 뒹굴 방지 해 상태로 해두면 다시 부딪히기전까지 멈추지 않는 현상이 생길 수도 있다.
        // 임시로 해둠 . 실제 게임에서 안멈출시. 실제로 멈출 때 눈치를 못챌수도 있으니
        if (rotatePlayerAtCorner)
        {
            return;
        }

        if (hit.gameObject.tag == "WALL")
        {
            Debug.Log(" Wall Collision");

            if (isReinstate)
            {
                // 소리 끄기
                gm.reinstateSound.SetActive(false);

                Debug.Log("isReinstate");
                ReinstatePlayer();
                BeFlicker();


                // 만약 코너에 대한 상태가 non라면 이제 나가고 가는 중이었다는 것.. Exitcarner인지도 모르겠고
                // 근데 이때 벽과 충돌처리해서 움직이지 않는 상태 발생하니
                // 아무튼 이럴때도 돌건 돌아줘야됨
                if (!rotatePlayerAtCorner)
                {
                    Debug.Log("[OnControllerColliderHit ]");
                    AutoRotated();
                    ReceivesRotated();
                }


                return;
            }

            gm.playerCollType = PlayerCollisionObjectType.Wall;

            playerSoundEffector.PlayFrontCrash();
            playerAni.Play("front_crash", PlayMode.StopAll);
            GameOver();
        }
    }

    void CheckInput()
    {
        playerInput = PlayerInputState.None;

        // 컴퓨터상에서만 작동한다.

        if (Input.GetKeyDown("up"))
        {
            // Arrow keys give discrete input in the editor. Touch handling below can overwrite
            // them in the same frame.
            playerInput = PlayerInputState.Up;
        }

        if (Input.GetKeyDown("down"))
        {
            playerInput = PlayerInputState.Down;
        }

        if (Input.GetKeyDown("left"))
        {
            playerInput = PlayerInputState.Left;
        }

        if (Input.GetKeyDown("right"))
        {
            playerInput = PlayerInputState.Right;
        }

        // 터치 입력 모바일에서만 작동
        if (Input.touchCount > 0)
        {
            // 터치 시작점 잡음
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // A swipe is measured from the first touch's begin point to its end point.
                playerInputBegan = Input.touches[0].position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                playerInputEnd = Input.touches[0].position;

                // 움직인 거리체크
                float x = playerInputEnd.x - playerInputBegan.x;
                float y = playerInputEnd.y - playerInputBegan.y;

                float playerComp = 2.0f;

                // The larger axis decides the gesture, and moves of 2 pixels or less are ignored.
                // For example, a swipe from (100,200) to (103,150) gives x=3 and y=-50, so it
                // counts as Down.
                if (Mathf.Abs(x) > Mathf.Abs(y))
                {
                    if (Mathf.Abs(x) > playerComp)
                    {
                        if (x > 0)
                        {
                            // During auto, sideways swipes return early, leaving playerInput at
                            // None.
                            if (isAuto)
                            {
                                return;
                            }

                            playerInput = PlayerInputState.Right;
                        }
                        else
                        {
                            if (isAuto)
                            {
                                return;
                            }

                            playerInput = PlayerInputState.Left;
                        }
                    }
                }
                else
                {
                    if (Mathf.Abs(y) > playerComp)
                    {
                        if (y > 0)
                        {
                            playerInput = PlayerInputState.Up;
                        }
                        else
                        {

                            // 오토상태에 설명이 나온 상태면 .. 인터럽트처리
                            if (isTutorial && isAuto)
                            {
                                // In the tutorial, a downward swipe is dropped while auto is on,
                                // or while a slide is running, so a slide is not restarted
                                // mid-slide.
                                return;
                            }
                            // 그리고 튜토리얼 상태일떄 슬라이딩도중에 다시 슬라이딩하게해선 안됨
                            if(isTutorial && (_playerActionState == PlayerActionState.Sliding || playerInput == PlayerInputState.Down))
                            {
                                return;
                            }

                            playerInput = PlayerInputState.Down;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Shows the sliding camera in place of the main camera for one second.
    /// </summary>
    public void slidingCameraActing()
    {
        StartCoroutine(slidingCameraChange());

    }

    IEnumerator slidingCameraChange()
    {

        slidingCamera.enabled = true;
        mainCamera.enabled = false;

        yield return new WaitForSeconds(1);


        slidingCamera.enabled = false;
        mainCamera.enabled = true;

    }

    void ProcessingByActionState()
    {
        switch (_playerActionState)
        {
            // Run sets forward speed each frame, and the controller's isGrounded gates the
            // grounded actions. Rebuilding _velocity here drops the y left over from last frame's
            // gravity. The single frame of gravity that follows keeps a small downward push that
            // holds the controller on the ground.
            case PlayerActionState.Run:

                // 이동속도결정
                _velocity = tr.forward * runSpeed;
               
                // 땅에 닿아있다.
                if (_controller.isGrounded)
                {

                    // Tilt steering; the Run state applies it only while grounded.
                    _velocity += tr.right * (Input.acceleration.x * accelerationValue);

                    playerSoundEffector.PlayRun();

                    if (playerInput == PlayerInputState.Left)
                    {
                        if(_cornerState == CornerState.CornerOut)
                        {
                            // A sideways input outside a corner counts as hitting the side. The
                            // barrier and auto modes skip it entirely.
                            if(isBarrier || isAuto)
                            {
                                return;
                            }

                            // At full hp, a sideways push plays before BeBumped drops hp to 1 and
                            // calls the ghost. At 1 hp, BeBumped is called alone and can end the
                            // run.
                            if (playerHp > 1)
                            {
                                _playerActionState = PlayerActionState.LeftBumpReady;
                                bumpReadyTime = 0;
                                bumpReadyPos = 0;
                            }

                            BeBumped();
                            
                        }
                    }
                    else if (playerInput == PlayerInputState.Right)
                    {

                        if (_cornerState == CornerState.CornerOut)
                        {
                            if (isBarrier || isAuto)
                            {
                                return;
                            }
                            if (playerHp > 1)
                            {
                                _playerActionState = PlayerActionState.RightBumpReady;
                                bumpReadyTime = 0;
                                bumpReadyPos = 0;
                            }
                            BeBumped();
                        }
                    }
                    else if (playerInput == PlayerInputState.Up)
                    {
                        // The jump impulse is added on the next frame, in JumpReady, on top of
                        // this frame's velocity.
                        playerAni.Play("jump");
                        _playerActionState = PlayerActionState.JumpReady;
                        jumpReadyTime_ = 0;

                    }
                    else if (playerInput == PlayerInputState.Down)
                    {
                        // A slide near a shutter also briefly switches to the sliding camera.
                        if (nearbyShutter)
                        {
                            slidingCameraActing();
                            
                        }
                        //낮은 장애물로 이동
                        Vector3 center = _controller.center;
                        // The controller is shrunk so that it passes under low obstacles. The
                        // Sliding and Trip exits and InitActionState (also run by ReinstatePlayer) put back
                        // height 2.0 and the standing centre;
                        // change those together with this.
                        center.y = 0.2f;
                        _controller.center = center;
                        _controller.height = 0.1f;
                        playerAni.Play("sliding");
                        _playerActionState = PlayerActionState.Sliding;
                        _slidingTimeCount = 0;

                        playerSoundEffector.PlaySlide();

                    }
                }

                break;

            // Adds the jump impulse once. With jumpSpeed 6 and gravity 20, the character rises for
            // 0.3 s and is in the air for about 0.6 s on flat ground.
            case PlayerActionState.JumpReady:

                playerSoundEffector.PlayJump();

                _velocity += tr.up * jumpSpeed;
                _velocity += tr.right * (Input.acceleration.x * accelerationValue);
                _playerActionState = PlayerActionState.Jump;

                break;

            case PlayerActionState.Jump:

                // Keeps the vertical speed gained so far and rebuilds the horizontal part, so
                // steering and runSpeed still apply in the air.
                float ySpeed = _velocity.y;

                _velocity = tr.forward * runSpeed;
                _velocity += tr.right * (Input.acceleration.x * accelerationValue);
                _velocity.y = ySpeed;

                // 땅에 닿으면
                if (_controller.isGrounded)
                {
                    playerSoundEffector.PlayLand();
                    playerAni.Play("run");
                    _playerActionState = PlayerActionState.Run;

                }
                break;

            case PlayerActionState.Sliding:

                _velocity = tr.forward * runSpeed;
                _velocity += tr.right * (Input.acceleration.x * accelerationValue);

                // The slide ends after slidingTime seconds (0.5 by default, about 18 frames at 35
                // fps). It then cross-fades to run and restores the standing collider.
                _slidingTimeCount += Time.deltaTime;

                if (_slidingTimeCount >= slidingTime)
                {
                    playerAni.CrossFade("run", 0.3f);
                    _playerActionState = PlayerActionState.Run;
                    _controller.height = 2.0f;
                    _controller.center = new Vector3(0.05f, 1.0f, 0.35f);
                }
                break;

            case PlayerActionState.LeftBumpReady:
                // _velocity is not rebuilt in this state, so the sideways term builds as -10, -30,
                // -60… until 0.1 s has passed, about four frames at 35 fps.
                bumpReadyPos += -10;
                _velocity += tr.right * bumpReadyPos;
                bumpReadyTime += Time.deltaTime;

                if (bumpReadyTime >= 0.1f)
                {
                    playerSoundEffector.PlayBump();

                    bumpReadyTime = 0;
                    playerAni.CrossFade("left_bump", 0.2f);
                    _playerActionState = PlayerActionState.LeftBump;
                }

                break;

            // While the bump animation plays, the velocity from the previous frame carries on,
            // apart from gravity. Run resumes when the animation ends.
            case PlayerActionState.LeftBump:

                if (!playerAni.IsPlaying("left_bump"))
                {
                    playerAni.CrossFade("run", 0.2f);
                    _playerActionState = PlayerActionState.Run;
                }

                break;

            case PlayerActionState.RightBumpReady:
                bumpReadyPos += 10;

                _velocity += tr.right * bumpReadyPos;
                bumpReadyTime += Time.deltaTime;

                if (bumpReadyTime >= 0.1f)
                {
                    playerSoundEffector.PlayBump();

                    bumpReadyTime = 0;
                    playerAni.CrossFade("right_bump", 0.2f);
                    _playerActionState = PlayerActionState.RightBump;
                }

                break;

            case PlayerActionState.RightBump:

                if (!playerAni.IsPlaying("right_bump"))
                {
                    playerAni.CrossFade("run", 0.2f);
                    _playerActionState = PlayerActionState.Run;
                }

                break;

            // Switches to Trip before BeBumped, so the damage is applied once. Under a barrier it
            // returns before the trip animation, and Trip then returns to Run at once because
            // "trip" is not playing.
            case PlayerActionState.TripReady:
                _playerActionState = PlayerActionState.Trip;
                BeBumped();

                Debug.Log("isBarrier = " + isBarrier);

                if(isBarrier)
                {
                    return;
                }

                playerSoundEffector.PlayBump();
                playerAni.CrossFade("trip", 0.2f);

                

                break;

            // Restores the standing collider too, since a trip can begin during a slide.
            case PlayerActionState.Trip:

                if (!playerAni.IsPlaying("trip"))
                {
                    playerAni.CrossFade("run", 0.2f);
                    _playerActionState = PlayerActionState.Run;
                    _controller.height = 2.0f;
                    _controller.center = new Vector3(0.05f, 1.0f, 0.35f);
                }

                break;
        }
    }



    /// <summary>
    /// Per-frame order: speed, run animation rate, input, action state, corner matching, gravity,
    /// move, distance and coin grade. Input must be read before the state step, and the state step
    /// must set _velocity before gravity and Move use it.
    /// </summary>
    void GameStatePlaying()
    {
        // 스피드 서서히 증가 만약 튜토리얼 상태라면 증가되지 않게
        if (!isTutorial)
        {
            runSpeed += Time.deltaTime * 0.05f;
        }

        runSpeed = Mathf.Clamp(runSpeed, runMinSpeed, runMaxSpeed);

        // 여기서 playerInput은 케릭터 움직임을 체크하기 위한 변수..  (=키보드나 터치가 들어오는지 확인하는..)
        // 이것은 걍 FSM패턴 코드
        
        float aniSpeed = runSpeed * 0.05f;
        // The run animation rate follows speed: 15 gives 0.75, raised to 1, and 27 gives 1.35.
        aniSpeed = Mathf.Clamp(aniSpeed, 1.0f, 2.0f);
        playerAni["run"].speed = aniSpeed;

        // Outside the tutorial, input is ignored until the character has covered some distance,
        // which is the frame after the first move.
        if (isTutorial || runDistance > 0)
        {
            CheckInput();
        }
        
        ProcessingByActionState();
        CornerWork();

        // 중력 추가
        _velocity.y -= gravity * Time.deltaTime;

        // 슬라이딩 조작이 된다
        if(_playerActionState == PlayerActionState.Sliding)
        {
            // Adds the tilt term again on top of the one added in the Sliding state, so a slide
            // steers with twice the tilt.
            _velocity += tr.right * (Input.acceleration.x * accelerationValue);

        }


        // 자동 움직임의 이동제공
        if (isAuto)
        {
            // Auto mode adds another tilt term before moving, so steering stays active during
            // boosts and flickers.
            _velocity += tr.right * (Input.acceleration.x * accelerationValue);
            _controller.Move(_velocity * Time.deltaTime);
        }
        else
        {
            _controller.Move(_velocity * Time.deltaTime);
        }

        if(!isTutorial)
        {
            // Distance counts half the speed. For example, 20 seconds at 15 units per second adds
            // 150.
            runDistance += runSpeed * Time.deltaTime / 2;
        }
        
        runDistanceUI.text = ((int)runDistance).ToString();

        
        // 코인 단계체크
        if (toDueGrade == 2)
        {
            // With a target of 2, the grade jumps from its starting value to 2 once, past
            // coinUpgradeDis. changedCoinGrade blocks repeats.
            if (!changedCoinGrade && runDistance > coinUpgradeDis)
            {
                mg.globalCoinGrade = toDueGrade;
                changedCoinGrade = true;
            }
        }
        else if (toDueGrade == 3)
        {
            // With a target of 3, the grade goes 1 to 2 past 500 and 2 to 3 past coinUpgradeDis.
            // For example, level 3 moves at 500 and 1480, and level 5 starts at 2 and reaches 3
            // past 480.
            if (runDistance > coinUpgradeDis && coinGrade == 2)
            {
                coinGrade++;
                mg.globalCoinGrade = coinGrade;
                changedCoinGrade = true;
            }
            else if (runDistance > 500 && coinGrade == 1)
            {
                coinGrade++;
                mg.globalCoinGrade = coinGrade;
            }
        }

    }

    /// <summary>
    /// The distance at which the coin grade reaches its target, set by coinUpgradeCheck.
    /// </summary>
    public int coinUpgradeDis = 1000;
    void coinUpgradeCheck()
    {
        //코인강화 수치 살펴보고  -----> 수집확률 수정   + 또 수집 거리도 수정
        int _grade = DataManager.Instance.powerUpUpgrade["powerUpUpgradeCoinValues"];
        Debug.Log("coin Grade = " + _grade);

        // Maps the stored upgrade level to the target grade and its distance. Levels outside 1 to
        // 5 match no case and leave the values from before in place.
        switch (_grade)
        {
            case 1:
                toDueGrade = 2;
                coinUpgradeDis = 980;               
                break;
            case 2:
                toDueGrade = 2;
                coinUpgradeDis = 480;
                break;
            case 3:
                toDueGrade = 3;
                coinUpgradeDis = 1480;
                break;
            case 4:
                toDueGrade = 3;
                coinUpgradeDis = 980;
                break;
            case 5:
                toDueGrade = 3;
                coinGrade = 2;
                coinUpgradeDis = 480;
                break;
        }
    }

    //유령 추적
    IEnumerator TracingGhost()
    {
        // The ghost chases for 7 seconds. If the player is still at 1 hp in the same run, hp goes
        // back to 2 and the noise effects are switched off; the main one is switched off only if
        // the run is still going.
        int _gIndex = gameIndex;

        ghostModel.TracePlayer();
        yield return new WaitForSeconds(7);

        if (playerHp == 1 && _gIndex == gameIndex)
        {                       
            ghostModel.LookPlayer();

            if (isPlaying)
            {
                _ne.enabled = false;
            }

            _neSliding.enabled = false;

            playerHp = 2;
        }
    }

    void GhostTracePlayer()
    {
        StartCoroutine(TracingGhost());
    }

    // 뒷산들
    void BeBumpedByFigureEasel()
    {
        // Reached at 1 hp or lower from a large obstacle. Hp drops to 0 and the coins gathered
        // since the last hit are emptied. At 0, an active revive restores full hp and calms the
        // ghost; otherwise the stumble ends the run through the ghost result.
        if (isBarrier)
        {
            return;
        }

        if (playerHp > 0)
        {
            playerHp--;
        }
        coinStorage.EmptyProgressiveCoin();

        if (playerHp == 0)
        {
            if (isReinstate)
            {
                gm.reinstateSound.SetActive(false);

                ReinstatePlayer();

                _ne.enabled = false;
                _neSliding.enabled = false;
                playerHp = 2;
                BeFlicker();
                ghostModel.LookPlayer();
                return;
            }
            playerSoundEffector.PlayStumble();
            playerAni.Play("stumble", PlayMode.StopAll);

            GameOverByGhost();
        }
    }


    // 앞에 낮은 장애물들
    void BeBumped()
    {

        // The shared damage step for trips and side bumps. Going from 2 to 1 hp turns on noise and
        // starts a 7-second ghost chase. Going from 1 to 0 is either absorbed by a revive, with hp
        // reset to 2, or ends the run with the ghost catching the player.
        if (isBarrier)
        {
            return;
        }

        if (playerHp > 0)
        {
            playerHp--;
        }
        
        coinStorage.EmptyProgressiveCoin();

        if (playerHp == 1)
        {
            playerSoundEffector.PlayGhostCome();
            _ne.enabled = true;
            _neSliding.enabled = true;

            GhostTracePlayer();
        }
        else if (playerHp == 0)
        {
            if (isReinstate)
            {
                gm.reinstateSound.SetActive(false);

                ReinstatePlayer();

                _ne.enabled = false;
                _neSliding.enabled = false;
                playerHp = 2;
                BeFlicker();
                ghostModel.LookPlayer();
                return;
            }

            gm.playerCollType = PlayerCollisionObjectType.Ghost;
            playerSoundEffector.PlayGhostCatch();
            ghostModel.CatchPlayer();
            playerAni.Stop();
            GameOverByGhost();
        }
    }

    /// <summary>
    /// Returns whether the input is a turn this corner allows, storing it in willDirect on a match.
    /// None, Up and Down inputs, or a movableCorner that is not a corner type, return false and
    /// leave willDirect unchanged.
    /// </summary>
    public bool MatchInputCorner(PlayerInputState input)
    {
        switch (movableCorner)  //< 돌방향 구분자      「이 방향으로만 가능한 코너일 경우에는..」를 뜻함
        {
            case MapType.Corner_L:      //< L 로 선회할 수 있는 코너인 경우에는..

                //if 입력이 Left라면
                if (input == PlayerInputState.Left)
                {
                    willDirect = input;     //< 현재 입력을 willDirect에 저장한 다음
                    return true;            //< true를 return   「선회가 가능합니다」의 의사표시인 것 같음
                }
                break;

            case MapType.Corner_R:      //< R 로 선회할 수 있는 코너인 경우에는..

                //if 입력이 Right라면
                if (input == PlayerInputState.Right)
                {
                    willDirect = input;     //< 현재 입력을 willDirect에 저장한 다음
                    return true;            //< true를 return   「선회가 가능합니다」의 의사표시인 것 같음
                }
                break;

            case MapType.Corner_T:      //< 양돌 다 가능한 코너일 경우에는..

                //if 입력이 Right or Left라면
                if ((input == PlayerInputState.Right) || (input == PlayerInputState.Left))
                {
                    willDirect = input;     //< 현재 입력을 willDirect에 저장한 다음
                    return true;            //< true를 return   「선회가 가능합니다」의 의사표시인 것 같음
                }
                break;
        }
       return false;               //< 위 조건을 만족하지 못했다면(잘못된 방향으로 들어오면) false를 return   「잘못된 방향으로 들어왔다」의 의사표시인 듯
    }

    /// <summary>
    /// Rotates the character a quarter turn to the chosen side and makes that side's door collider
    /// a trigger, so the controller no longer collides with it. For example, a yaw of 90 turned
    /// left gives 0. With willDirect at None, nothing happens.
    /// </summary>
    public void ReceivesRotated()
    {
        if (willDirect == PlayerInputState.Left)            //< 입력 받은 방향이 Left라면
        {
            Vector3 tempRotation = tr.rotation.eulerAngles; //< tempRotation에 주인공의 euler 각 저장
            tempRotation -= rotationAngle;                  //< rotationAngle의 값을 tempRotation에서 빼줌
            tr.rotation = Quaternion.Euler(tempRotation);   //< 그런 다음 그걸 quartenion 형변환을 시켜 주인공의 회전에 넣어줌

            enterCorner.leftDoorColl.isTrigger = true;
        }
        else if (willDirect == PlayerInputState.Right)      //< 입력 받은 방향이 Right라면
        {
            Vector3 tempRotation = tr.rotation.eulerAngles; //< tempRotation에 주인공의 euler 각 저장
            tempRotation += rotationAngle;                  //< rotationAngle의 값을 tempRotation에 더함
            tr.rotation = Quaternion.Euler(tempRotation);   //< 그런 다음 그걸 quartenion 형변환을 시켜 주인공의 회전에 넣어줌

            enterCorner.rightDoorColl.isTrigger = true;
        }

    }

    /// <summary>
    /// Sideways input is matched against the corner only in the two entry states. In EntryCorner a
    /// match turns the character at once; in EntryPrevious the match is only recorded in
    /// rotatePlayerAtCorner and willDirect, without rotating.
    /// </summary>
    public void CornerWork()
    {
        if (playerInput == PlayerInputState.Left || playerInput == PlayerInputState.Right)      //< 입력받은 방향이 좌, 우 둘 중 하나라면
        {
            switch (_cornerState)           //< 주인공의 코너 상태 구분자
            {
                case CornerState.EntryCorner:                       //< 주인공 「코너 진입한 상태」라면..
                    if (rotatePlayerAtCorner == false)              //< 주인공 선회가 거짓이라면.. 즉, 아직 선회 상태가 아니라면..
                    {
                        rotatePlayerAtCorner = MatchInputCorner(playerInput);   //< rotatePlayerAtCorner에 MatchInputCorner 함수를 불러온 결과를 저장함
                        if (rotatePlayerAtCorner == true)       //< 만약 결과가 true라면
                        {
                            ReceivesRotated();                  //< ReceivesRotated 함수를 불러줌
                        }
                    }
                    break;

                case CornerState.EntryPrevious:                     //< 주인공 「코너 진입하기 직전 상태」라면..
                    if (rotatePlayerAtCorner == false)              //< 주인공 선회가 거짓이라면.. 즉, 아직 선회 상태가 아니라면..
                    {
                        rotatePlayerAtCorner = MatchInputCorner(playerInput);   //< rotatePlayerAtCorner에 MatchInputCorner 함수를 불러온 결과를 저장함
                    }
                    break;
            }
        }

    }

    /// <summary>
    /// Marks a turn as accepted without input and picks the corner's direction. A T corner picks
    /// left or right at random, about evenly. Any other map type leaves willDirect at its previous
    /// value.
    /// </summary>
    public void AutoRotated()
    {
        Debug.Log("###################################       Auto Rotate      ########################################");

        rotatePlayerAtCorner = true;            //< 즉시 주인공을 선회 상태로 변경

        if (movableCorner == MapType.Corner_L)  //< 코너가 L 커브라면
        {
            willDirect = PlayerInputState.Left; //< Left 방향으로 선회
        }
        else if (movableCorner == MapType.Corner_R) //< 코너가 R 커브라면
        {
            willDirect = PlayerInputState.Right; //< Right 방향으로 선회
        }
        else if (movableCorner == MapType.Corner_T) //< 코너가 T 커브라면
        {
            if (UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) //< 무작위로 Left 또는 Right
            {
                willDirect = PlayerInputState.Left; //< Left 방향으로 선회
            }
            else
            {
                willDirect = PlayerInputState.Right; //< Right 방향으로 선회
            }
        }
    }


    public void checkReleaseitem()
    {
        // 두 표본 일단 불러다 놔
        int megaCoinGrade = DataManager.Instance.powerUpUpgrade["powerUpUpgradeMegaCoin"];
        int magnetGrade = DataManager.Instance.powerUpUpgrade["powerUpUpgradeCoinMagnet"];
        // 하나라도 활성화된 상태
        if (megaCoinGrade > 0 && magnetGrade > 0)
        {
            // Which item kinds the map may spawn follows from whether each of the two upgrade
            // levels is above zero. Negative levels match no case and leave the setting unchanged.
            mg.ableSpwanItemValue = ItemSpwanAble.Twice;
        }
        else if (megaCoinGrade > 0 && magnetGrade == 0)
        {
            mg.ableSpwanItemValue = ItemSpwanAble.MegaCoinOnly;
        }
        else if (megaCoinGrade == 0 && magnetGrade > 0)
        {
            mg.ableSpwanItemValue = ItemSpwanAble.MagnetOnly;
        }
        else if (megaCoinGrade == 0 && magnetGrade == 0)
        {
            mg.ableSpwanItemValue = ItemSpwanAble.None;
        }
    }

    /// <summary>
    /// Runs a boost for sec seconds. The flag cleanup is skipped if a new run began in the
    /// meantime. At the end, speed is restored and the flicker keeps auto on for about 2.1 s more,
    /// so the character does not crash on landing back into normal control.
    /// </summary>
    IEnumerator ItemBooster(int sec)
    {
        int gIndex = gameIndex;
        isAuto = true;
        usingItem = true;
        boostItemEffect.Play();

        if (DataManager.Instance.sound)
        {
            gm.boostSound.SetActive(true);
        }

        yield return new WaitForSeconds(sec);

        if (gIndex == gameIndex)
        {
            boostItemEffect.Stop();
            gm.boostSound.SetActive(false);
            BoostOff();
            isAuto = false;
            BeFlicker();



        }

    }

    /// <summary>
    /// Stops the playing loop for half a second and then resumes it.
    /// </summary>
    IEnumerator DelayInstateTime()
    {
        isPlaying = false;
        yield return new WaitForSeconds(0.5f);
        isPlaying = true;
    }

    IEnumerator ItemReinstate()
    {
        int gIndex = gameIndex;
        // The pre-increment makes this revive the newest, which cancels the cleanup of any earlier
        // revive timer still waiting.
        int reinstateNum = ++reinstateIndex;

        if (DataManager.Instance.sound)
        {
            gm.reinstateSound.SetActive(true);
        }

        isReinstate = true;
        usingItem = true;
        reinstateItemEffect.SetActive(true);


        // The revive lasts 30 seconds. Like the magnet, the timer ends only the revive it began:
        // not one of a later run (the tutorial's own too) nor a later revive in this run.
        yield return new WaitForSeconds(30);

        if (gIndex != gameIndex || reinstateNum != reinstateIndex)
        {
            yield break;
        }

        if (reinstateItemEffect)
        {
            reinstateItemEffect.SetActive(false);
        }

        gm.reinstateSound.SetActive(false);

        isReinstate = false;
        usingItem = false;

    }

    IEnumerator ItemBarrier(int sec)
    {

        // 캐릭터 모드 변경

        playerModel.boostMode();

        // This timer checks only gameIndex, not a per-use counter.
        int gIndex = gameIndex;
        isBarrier = true;
        usingItem = true;

        if(DataManager.Instance.sound)
        {
            gm.barrierSound.SetActive(true);
        }

        barrierItemEffect.Play();


        yield return new WaitForSeconds(sec);

        if (gIndex == gameIndex)
        {

            playerModel.normalMode();


            isBarrier = false;
            usingItem = false;
            gm.barrierSound.SetActive(false);
            barrierItemEffect.Stop();


        }
    }

    /// <summary>
    /// Upgrade levels 1 to 5 give 10 to 30 seconds, in steps of 5. Any other level gives 10.
    /// </summary>
    private int MagnetDuration()
    {
        int _grade = DataManager.Instance.powerUpUpgrade["powerUpUpgradeCoinMagnet"];

        Debug.Log("_grade ==>  "+_grade);
        switch(_grade)
        {

            case 1:
                return 10;

            case 2:
                return 15;

            case 3:
                return 20;

            case 4:
                return 25;

            case 5:
                return 30;
            	
        }

        return 10;
    }

    IEnumerator ItemCollector()
    {
        int sec = MagnetDuration();

        int gIndex = gameIndex;
        // Incremented before capture, so this pickup's number is the latest one and an earlier
        // magnet's timer leaves this collector on.
        magnetIndex++;
        int magnetNum = magnetIndex;
        magnetItemEffect.Play();
        collectorOn.enabled = true;
       
        yield return new WaitForSeconds(sec);

        if (gIndex == gameIndex && magnetNum == magnetIndex)
        {
            collectorOn.enabled = false;
            magnetItemEffect.Stop();
        }


    }


    /// <summary>
    /// Flickers the model for 30 steps of 0.07 s, about 2.1 s. It hides on odd steps and shows on
    /// even steps, so it ends visible. Auto stays on for the whole time, so obstacles and walls are
    /// ignored.
    /// </summary>
    IEnumerator TransitionFlicker()
    {
        isAuto = true;

        // Skips raising OnChangeMesh when UseBoost has already raised it.
        if (!fallMeshOn)
        {
            OnChangeMesh();
        }

        for (int flicker = 1; flicker <= 30; flicker++)
        {
            yield return new WaitForSeconds(0.07f);
            if (flicker % 2 == 1)
            {
                playerModel.rendererOff();
            }
            else
            {
                playerModel.rendererOn();
            }
        }

        // Turns auto off and raises OffChangeMesh at the end of the flicker, whichever path
        // started it.
        fallMeshOn = false;
        isAuto = false;
        usingItem = false;
        OffChangeMesh();
    }

    void BeInstateTime()
    {
        StartCoroutine(DelayInstateTime());
    }

    /// <summary>
    /// Puts the character back on its feet after an absorbed hit. The height is snapped to -1.92,
    /// the start height, while x and z are kept. The revive effect is hidden, and the run animation
    /// and standing collider are restored.
    /// </summary>
    void ReinstatePlayer()
    {
        reinstateItemEffect.SetActive(false);

        // In the tutorial the revive stays armed, so each mistake there is absorbed.
        if(!isTutorial)
        {
            isReinstate = false;
        }
        
        Vector3 temp = tr.position;
        tr.position = new Vector3(temp.x, -1.92f, temp.z);
        playerAni.Play("run");
        InitActionState();
    }

    /// <summary>
    /// Before boosting, a pending corner is resolved automatically, since sideways input is ignored
    /// in auto mode. In EntryCorner without a turn, one is picked and applied. In EntryPrevious,
    /// one is only picked.
    /// </summary>
    public void UseBoost(int sec)
    {
        // 선회하지 않았는데 진입한 경우  자동입력
        if (_cornerState == CornerState.EntryCorner && !rotatePlayerAtCorner)
        {
            Debug.Log("[ Using The Uset Entry corner Not  rotatePlayerAtCorner   :: in]");
            AutoRotated();
            ReceivesRotated();
        }
        // 진입에 앞서있는데 선회가 아직 일어나지 않은경우 자동입력
        else if (_cornerState == CornerState.EntryPrevious)
        {
            Debug.Log("[  CornerState.EntryPrevious :: in ]");
            AutoRotated();
        }

        BoostOn();
        OnChangeMesh();
        // Marks the mesh event as already raised, so the flicker that ends the boost does not
        // raise it again.
        fallMeshOn = true;
        StartCoroutine(ItemBooster(sec));
    }

    void BoostOn()
    {
        // 캐릭터 모드 변경

        playerModel.boostMode();


        // Saves the current speed and runs at the cap. For example, 18 becomes 27 and goes back to
        // 18 in BoostOff.
        saveSpeed = runSpeed;
        runSpeed = runMaxSpeed;
        Vector3 temp = tr.position;
        // Snaps the character to ground height for the boost, keeping x and z.
        tr.position = new Vector3(temp.x, -1.92f, temp.z);
    }

    void BoostOff()
    {

        runSpeed = saveSpeed;
        playerModel.normalMode();
    }

    public void UseBarrier(int sec)
    {
        StartCoroutine(ItemBarrier(sec));
    }

    void GetCollector()
    {
        playerSoundEffector.PlayitemGain();
        StartCoroutine(ItemCollector());
    }

    void GetMegaCoin()
    {
        playerSoundEffector.PlayitemGain();
        coinStorage.MegaCoin();

    }

    void BeFlicker()
    {
        StartCoroutine(TransitionFlicker());
    }

    public void UseReinstate()
    {
        StartCoroutine(ItemReinstate());
    }

    /// <summary>
    /// Arms a revive with no timer. Incrementing reinstateIndex cancels the cleanup of any
    /// 30-second revive still pending, so this one stays until it is used or cleared.
    /// </summary>
    public void UseReinstateUnlimit()
    {
        if (DataManager.Instance.sound)
        {
            gm.reinstateSound.SetActive(true);
        }

        reinstateIndex++;
        isReinstate = true;
        usingItem = true;
        reinstateItemEffect.SetActive(true);

    }

    /// <summary>
    /// Switches off the barrier, revive, magnet and boost flags, effects and sounds at once. Speed
    /// is set to 15, the same base speed OffTutorial uses.
    /// </summary>
    public void clearItemAll()
    {

      

        // 베리어 홈
        isBarrier = false;
        usingItem = false;
        gm.barrierSound.SetActive(false);
        barrierItemEffect.Stop();


        // 리인스테이트 홈
        gm.reinstateSound.SetActive(false);
        isReinstate = false;
        reinstateItemEffect.SetActive(false);


        collectorOn.enabled = false;
        magnetItemEffect.Stop();

        // 부스트 홈
        isAuto = false;
        runSpeed = 15f;
        boostItemEffect.Stop();
        gm.boostSound.SetActive(false);
        usingItem = false;

    }

    public void ExpressionTutorialUI()
    {
        gTutorial.PlayTutorialState();
    }

    public void SendCornerGuide(MapType type)
    {
        gTutorial._cornerGuide = type;
    }

    public void OnTutorial()
    {
        gTutorial.accumulateCourse = 0;
        gTutorial.tutorialMode = TutorialState.Corner_Start;
        isTutorial = true;
        // The tutorial arms a revive, and ReinstatePlayer does not clear it during the tutorial,
        // so mistakes there never end the run.
        isReinstate = true;
        runSpeed = 12f;
        gm.ItemSlotUI.SetActive(false);
        gm.ButtonPauseUI.SetActive(false);
        mg.TutorialGame();

    }

    public void OnGameItemSlot()
    {
        gm.ItemSlotUI.SetActive(true);
        gm.ButtonPauseUI.SetActive(true);
    }
    

    // 튜토리얼 체크로 분리
    public void OffTutorial()
    {
       
        // Normal play starts at speed 15 with no revive, and the map generator switches to normal
        // generation.
        isTutorial = false;
        isReinstate = false;
        runSpeed = 15f;
       
        mg.NormalGame();
    }

    public void PlaySettings()
    {

        // 코인비율 기본값 작성
        coinGrade = 1;

        // Item spawn kinds and coin grade targets are read from the stored upgrade levels before
        // the tutorial choice and the map setup.
        checkReleaseitem();

        gm.resultEnd = false;
        nearbyShutter = null;
        mg.itemSpawn = false;
        itemAppearDistance = 230;
        coinUpgradeCheck();
        changedCoinGrade = false;
        // A new run number makes every item and ghost timer from earlier runs skip its cleanup.
        gameIndex++;
        _sns.appliedFacebook = false;
        _sns.appliedTwitter = false;
        changedTexture = false;
        OnNormalTexture();
        gm._gState = GlobalState.Play;
        // Tilt sensitivity is scaled by 20 into accelerationValue.
        accelerationValue = DataManager.Instance.sensitivity * 20;
        collectedCoin = 0;
        coinStorage.collectedCoin = 0;
        coinStorage.coinLabel.text = "0";
        gm.pauseCoin.text = "0";

        mg.globalCoinGrade = coinGrade;

        if (DataManager.Instance.tutorial)
        {
            OnTutorial();
        }
        else
        {

            OffTutorial();
        }

        // The character starts at the origin lane, 2 units ahead of the ghost, both facing
        // forward.
        tr.position = new Vector3(0f, -1.92f, 2f);
        tr.rotation = Quaternion.identity;
        ghostModel.tr.position = new Vector3(0f, -1.9f, 0f);
        ghostModel.tr.rotation = Quaternion.identity;


        GameObject model = null;

        // The stored character name picks one of three prefabs. The clone is parented to this
        // object at its local origin.
        if (DataManager.Instance.characterSelected == "Darae")
        {
            model = (GameObject)Instantiate(daraeModel);
            model.transform.parent = gameObject.transform;
        }
        else if (DataManager.Instance.characterSelected == "Somi")
        {
            model = (GameObject)Instantiate(somiModel);
            model.transform.parent = gameObject.transform;
        }
        else if (DataManager.Instance.characterSelected == "Kim")
        {
            model = (GameObject)Instantiate(kimModel);
            model.transform.parent = gameObject.transform;
        }

        model.transform.localPosition = Vector3.zero;

        playerModel = model.GetComponent<PlayerModel>();

        // The revive effect is found by tag and hidden until a revive starts.
        reinstateItemEffect = GameObject.FindGameObjectWithTag("REINSTATEEFFCT");
        reinstateItemEffect.SetActive(false);



        // Animation and sound come from the new model, and the coin storage plays its sounds
        // through the same effector.
        playerAni = model.GetComponent<Animation>();
        playerSoundEffector = model.GetComponent<PlayerSoundEffector>();
        coinStorage._sound = playerSoundEffector;
        magnetItemEffect.Stop();


        _cameraFollow.enabled = true;
        if (_ne)
        {
            _ne.enabled = false;
        }
        _neSliding.enabled = false;
        _ge.enabled = false;
        
        _controller.enabled = true;

        // Full hp, zero distance, and no corner in progress.
        playerHp = 2;
        runDistance = 0;
        _cornerState = CornerState.CornerOut;

        gm.SetPlayItemSlot("itemSlot1");
        gm.SetPlayItemSlot("itemSlot2");
        gm.SetPlayItemSlot("itemSlot3");

        ghostModel.FollowOn();

        gm.menuMusic.SetActive(false);

        // 노래 분리 시작
        if (DataManager.Instance.music)
        {
            gm.playMusic1.SetActive(true);
            gm.playMusic2.SetActive(false);
        }

    }

    /// <summary>
    /// Rebuilds the map from the piece the player last entered, or from the start map if none was
    /// entered.
    /// </summary>
    public void MapDelete()
    {
        if (enterMap)
        {
            mg.Initialize(enterMap);
        }
        else
        {
            mg.Initialize(mg.StartMap);
        }
    }

    /// <summary>
    /// Resets pose, hp and input only. Speed, items and the action state keep their values.
    /// </summary>
    public void PlayerPositionInit()
    {
        tr.position = new Vector3(0, -1.92f, 2);
        tr.rotation = Quaternion.identity;
        playerHp = 2;
        playerInput = PlayerInputState.None;
    }

    void OnGUI()
    {
    }
}
