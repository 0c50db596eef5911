/*
 * Drives a staged tutorial. Each call of PlayTutorialState counts one step of the current
 * TutorialState, shows that stage's hint UI, and flips compulsion flags on the shared MapGenerator
 * to force the map pieces the stage needs. A stage moves on by incrementing tutorialMode and
 * resetting accumulateCourse. Arrow hints and the final hint are short coroutines that show a UI
 * object and hide it after a delay. The Finale clears the forced map flags, sets the player speed
 * and saves the tutorial as done.
 */
using UnityEngine;
using System.Collections;

public class GameTutorial : MonoBehaviour {

    /// <summary>
    /// Step count within the current stage; it is reset to 0 whenever a counted stage advances.
    /// </summary>
    public int accumulateCourse;
    public TutorialState tutorialMode;
    public MapGenerator mapGenerator;
    public PlayerControl pc;
    public GameObject cornerStageUI;
    public GameObject jumpStageUI;
    public GameObject shutterStageUI;
    public GameObject coinStageUI;
    public GameObject gaugeUI;
    public GameObject lastStageUI;


    public GameObject _leftArrow;
    public GameObject _rightArrow;
    public GameObject _upArrow;
    public GameObject _downArrow;

    /// <summary>
    /// Corner type whose arrow hint CheckGuideCorner shows; a T corner shows both arrows, and other
    /// MapType values show none.
    /// </summary>
    public MapType _cornerGuide;

    void Start()
    {
        // Finds the map generator and the player by tag, which replaces any inspector values.
        mapGenerator = GameObject.FindGameObjectWithTag("MAPGENERATOR").GetComponent<MapGenerator>();
        pc = GameObject.FindGameObjectWithTag("PLAYER").GetComponent<PlayerControl>();
    }

    public void openLeftArrowUI()
    {
        StartCoroutine(leftArr()); 
    }

    public void openRightArrowUI()
    {
        StartCoroutine(rightArr());
    }

    public void openUpArrowUI()
    {
        StartCoroutine(upArr());
    }

    public void openDownArrowUI()
    {
        StartCoroutine(downArr());
    }

    public void openLastStructure()
    {
        StartCoroutine(lastStructure());
    }

    /// <summary>
    /// Side arrows appear after 1 s and stay for 1.5 s, while the up and down arrows appear at once
    /// for 2 s; all of these waits use scaled time.
    /// </summary>
    IEnumerator leftArr()
    {
        yield return new WaitForSeconds(1f);
        _leftArrow.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        _leftArrow.SetActive(false);
    }

    IEnumerator rightArr()
    {
        yield return new WaitForSeconds(1f);
        _rightArrow.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        _rightArrow.SetActive(false);
    }

    IEnumerator upArr()
    {
        _upArrow.SetActive(true);
        yield return new WaitForSeconds(2f);
        _upArrow.SetActive(false);
    }

    IEnumerator downArr()
    {
        _downArrow.SetActive(true);
        yield return new WaitForSeconds(2f);
        _downArrow.SetActive(false);
    }

    IEnumerator lastStructure()
    {
        lastStageUI.SetActive(true);
        yield return new WaitForSeconds(2f);
        lastStageUI.SetActive(false);
    }

    /// <summary>
    /// tutorialMode++ moves to the next value in TutorialState's declaration order, so that order
    /// defines the stage sequence.
    /// </summary>
    public void PlayTutorialState()
    {
        switch (tutorialMode)
        {
            case TutorialState.Corner_Start:
                cornerStageUI.SetActive(true);
                tutorialMode++;
                break;
            // Steps 1 and 2 show the corner hint. Step 3 also shows it and forces straight,
            // non-short road, and step 4 advances to the next stage.
            case TutorialState.Corner:
                accumulateCourse++;
                if (accumulateCourse == 3) // 세 개의 코너가 넘어가면 
                {
                    CheckGuideCorner();
                    mapGenerator.compulsionStraightForTutorial = true;
                    mapGenerator.compulsionRoadShort = false;
                }
                else if (accumulateCourse < 3)
                {
                    CheckGuideCorner();
                }
                    // 끝 
                else if (accumulateCourse == 4)
                {
                    tutorialMode++;
                    accumulateCourse = 0;
                }
                break;
            case TutorialState.Jump_Start:
                jumpStageUI.SetActive(true);
                tutorialMode++;
                // Forcing easel obstacles starts here and is switched to shutters when the Jump
                // stage ends.
                mapGenerator.compulsionObstructionEsael = true;
                break;
            // Odd steps force the obstacle type, even steps 2, 4 and 6 release it, and steps 4, 6
            // and 8 show the up arrow; step 10 advances and moves forcing from easels to shutters.
            case TutorialState.Jump:
                accumulateCourse++;
                if (accumulateCourse % 2 == 0)
                {
                    if (accumulateCourse > 2 && accumulateCourse < 10)
                    {
                        openUpArrowUI();
                    }

                    if (accumulateCourse < 7)
                    {
                        mapGenerator.compulsionObstructionType = false;
                    }
                }
                else
                {
                    mapGenerator.compulsionObstructionType = true;
                }

                if (accumulateCourse == 10)
                {
                    tutorialMode++;
                    accumulateCourse = 0;
                    mapGenerator.compulsionObstructionEsael = false;
                    mapGenerator.compulsionObstructionType = true;
                    mapGenerator.compulsionObstructionShutter = true;
                }
                break;
            case TutorialState.Silding_Start:
                shutterStageUI.SetActive(true);
                tutorialMode++;
                break;
            // Follows the same step pattern as Jump but shows the down arrow; step 10 stops
            // forcing shutters and leaves the obstacle type forced.
            case TutorialState.Silding:
                accumulateCourse++;
                if (accumulateCourse % 2 == 0)
                {
                    if (accumulateCourse > 2 && accumulateCourse < 10)
                    {
                        openDownArrowUI();
                    }

                    if (accumulateCourse < 7)
                    {
                        mapGenerator.compulsionObstructionType = false;
                    }
                }
                else
                {
                    mapGenerator.compulsionObstructionType = true;
                }

                if (accumulateCourse == 10)
                {
                    tutorialMode++;
                    accumulateCourse = 0;
                    mapGenerator.compulsionObstructionShutter = false;
                    mapGenerator.compulsionObstructionType = true;
                }
                break;
            // Coin generation is forced off on entry; in the Coin stage, step 4 turns it back on
            // and step 7 advances.
            case TutorialState.Coin_Start:
                coinStageUI.SetActive(true);
                tutorialMode++;
                mapGenerator.compulsionCoinGenerate = false;
                break;
            case TutorialState.Coin:
                accumulateCourse++;
                Debug.Log(accumulateCourse);
                if (accumulateCourse == 4)
                {
                    mapGenerator.compulsionCoinGenerate = true;
                }
                if (accumulateCourse == 7)
                {
                    accumulateCourse = 0;
                    tutorialMode++;
                }
                break;
            // Shows the gauge UI and advances on its first step.
            case TutorialState.Gauge:
                accumulateCourse++;
                gaugeUI.SetActive(true);
                if (accumulateCourse == 1)
                {
                    tutorialMode++;
                    accumulateCourse = 0;
                }
                break;
            // The second step ends the tutorial. It shows the last hint, clears map forcing, sets
            // runSpeed to 15, saves the tutorial flag as off, and turns the item slots on.
            case TutorialState.Finale:
                accumulateCourse++;
                if (accumulateCourse == 2)
                {
                    openLastStructure();
                    tutorialMode = TutorialState.None;
                    // This chained assignment sets all three flags to false.
                    mapGenerator.compulsionStraightForTutorial =
                        mapGenerator.compulsionObstructionType =
                            mapGenerator.compulsionStraightType = false;
                    mapGenerator.compulsionCoinGenerate = false;
                    mapGenerator.compulsionRoadLength = false;
                    pc.isTutorial = false;
                    pc.isReinstate = false;
                    pc.runSpeed = 15f;
                    DataManager.Instance.tutorial = false;
                    DataManager.Instance.SaveOptionData();
                    pc.OnGameItemSlot();
                }
                break;
        }
    }

    void bundleUI()
    {
        lastStageUI.SetActive(false);
    }

    /// <summary>
    /// Picks the arrow hint from _cornerGuide; for a T corner, both arrow coroutines run in
    /// parallel.
    /// </summary>
    void CheckGuideCorner()
    {
        if (_cornerGuide == MapType.Corner_L)
        {
            openLeftArrowUI();
        }

        else if (_cornerGuide == MapType.Corner_R)
        {
            openRightArrowUI();
        }

        else if (_cornerGuide == MapType.Corner_T)
        {
            openLeftArrowUI();
            openRightArrowUI();
        }

    }
}
