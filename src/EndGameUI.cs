/*
 * Runs one level's end-of-level and pause UI. Init looks up the widgets by scene path and sets the
 * star checkers and easy-mode markers from SaveManager. UIEndGamePlay then fills the end screen
 * for a win or a game over, updates saved progress, achievements and analytics, and starts the
 * animation coroutines. Once _levelEnded is set, Update rebuilds the cooldown text and enabled
 * state of the two rewarded-ad popups every frame from the shared SaveManager._minutesPourAd
 * stamp. NextLevel, ReplayLevel and GoToLevelSelection share one load gate. Fields Init never
 * assigns, such as _objCount, _particlesWin and _validationPushAutoGB, must be set in the
 * Inspector.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Keeps little state of its own: progress lives in SaveManager.singleton, live level data in
/// R.get.main and R.get.objManager, and the chosen character, hat and skate in the
/// PersonalisationInformation component on InformationContainer.
/// </summary>
public class EndGameUI : MonoBehaviour
{
    [Header("Type of menu Name UI ---------------")]
    public UILabel _typeOfScreenLabelName;
    [Space(10)]

    [Header("Objectifs UI ---------------")]
    public UILabel _objectifLabelName1;
    public UILabel _objectifLabelName2;
    public UILabel _objectifLabelName3;
    [Space(10)]

    [Header("Stars Animator ---------------")]
    public GameObject _goldStar1;
    public GameObject _goldStar2;
    public GameObject _goldStar3;
    [Space(10)]

    [Header("LoadingScreen settings ---------------")]
    public UILabel _UI_loadingTimeLabel;
    public GameObject _loadingScreen;
    /// <summary>
    /// Null until ReplayLevel or GoToLevelSelection starts a LoadLevelAsync. Update uses a non-null
    /// value as its signal to add frame time to _timeItTookToLoad and show it on the loading label.
    /// </summary>
    AsyncOperation async = null;
    float _timeItTookToLoad;
    [Space(10)]

    [Header("Score settings ---------------")]
    public GameObject _scoreScore;
    public UILabel _scoreScoreLabel;
    public UILabel _scoreCupcakesLabel;
    public UILabel _scoreTimeLabel;
    [Space(10)]

    [Header("Next and levelselection Buttons ---------------")]
    public GameObject _nextLevelButton;
    public GameObject _levelSelectionButton;
    public GameObject _replayLevelWinButton;
    public GameObject _replayGameOverButton;
    public GameObject _highScoreButton;
    [Space(10)]

    [Header("Next and levelselection Buttons ---------------")]
    public bool _paused;
    public GameObject _pauseMenu;
    [Space(10)]

    [Header("Starter Objectifs settings ---------------")]
    public GameObject _ObjectifsMenu;
    public GameObject _ObjHUDBackground;
    public GameObject _ObjHUDButton;
    [Space(10)]

    [Header("Angelo in UI animated ---------------")]
    public Animator _angeloAnimatorUI;
    public GameObject _angeloUI;
    [Space(10)]

    [Header("UI Root HUD ---------------")]
    public GameObject _hudInGamePanel;
    /// <summary>
    /// Checkers on the objectives HUD, lit in Init only for objectives SaveManager already records
    /// as completed for this scene.
    /// </summary>
    public GameObject _GoldStar1;
    public GameObject _GoldStar2;
    public GameObject _GoldStar3;
    public GameObject _informationContainer;
    public UILabel _highScoreLabel;
    public GameObject _particlesWin;
    public GameObject _targetAngeloFXWin;
    public GameObject _cameraUI;
    /// <summary>
    /// Shared gate for NextLevel, ReplayLevel and GoToLevelSelection. The first call sets it and
    /// later calls do nothing, so repeated taps cannot start a second scene load. Nothing in this
    /// class clears it.
    /// </summary>
    bool _askedForSceneLoadOnce;
    public GameObject _objCountTotal;
    public GameObject _assetToCollect;
    public GameObject _objCount;
    /// <summary>
    /// Set at the start of PlaySoundDeath so a repeated Game Over call neither removes a second
    /// heart nor counts a second death.
    /// </summary>
    bool _doneSoundDeathOnce;
    public GameObject _darkScreenCM;
    public GameObject _panelCM;
    public GameObject _labelCM;
    public GameObject _closeCM;
    public GameObject _changeModeButtonCM;
    public GameObject _giftCM;
    /// <summary>
    /// Running total of cupcakes added by MoreCupcakes; the recursion stops when it equals exactly
    /// 100.
    /// </summary>
    int _countCupcakesAnim;
    public GameObject _cupcakesSpent;
    public GameObject _cupcakesZone;
    public GameObject _EasyStarObjHUD2;
    public GameObject _EasyStarObjHUD3;
    public GameObject _easyStarEndLevel2;
    public GameObject _easyStarEndLevel3;
    public GameObject _changeModeButtonEndGame;
    public GameObject _loosePopUpPub;
    public GameObject _winPopUpPub;
    /// <summary>
    /// One flag per objective, true when that objective was completed for the first time in this
    /// run. Init adds the three entries and PlayAnimationWin reads them to stagger the star
    /// reveals.
    /// </summary>
    List<bool> _justUnlockedTheLevel = new List<bool>();
    /// <summary>
    /// Cooldown in minutes between rewarded ads, counted from SaveManager._minutesPourAd. With the
    /// default 10, a stamp taken at minute 0 keeps both popup buttons disabled until minute 10.
    /// </summary>
    public int _minutesUntilNewAD = 10;
    /// <summary>
    /// Set by UIEndGamePlay; until then Update skips all popup, star-depth and layout work.
    /// </summary>
    bool _levelEnded;
    /// <summary>
    /// The countdown's seconds part, which strSeconds holds as text zero-padded to two digits; both
    /// are rebuilt each frame.
    /// </summary>
    int seconds;
    string strSeconds;
    GameObject _cupcakesSpriteEndGame;
    public GameObject _fxExplosionX2;
    GameObject _panelArrow;
    public GameObject _timerGO;
    /// <summary>
    /// Set to true in Update once a carrier or local-network connection is reported; nothing in
    /// this class sets it back to false.
    /// </summary>
    bool isConnectedToInternet;
    /// <summary>
    /// _countInvoke counts AdValue ticks. _cupcakesCollected is the level's cupcake count captured
    /// before the x2 reward starts adding to it.
    /// </summary>
    int _countInvoke;
    int _cupcakesCollected;
    public GameObject _validationPushAutoGB;
    /// <summary>
    /// Lets ShowRewardedAdWin do its work only once for this instance.
    /// </summary>
    bool _doneDuplicationOnce;
    public UILabel _pauseText;

    /// <summary>
    /// Found in Init and scaled in by UIEndGamePlay after a 0.75 s delay.
    /// </summary>
    GameObject _heartsPanel;



    /// <summary>
    /// Set at the very end of Init, so other scripts reach this instance through it only after
    /// every lookup in Init has succeeded.
    /// </summary>
    public static EndGameUI _singleton;



    /// <summary>
    /// Must run after the scene's UI exists and before UIEndGamePlay or any button handler, which
    /// use these fields without checks. GameObject.Find returns null for a missing or inactive
    /// object, so a renamed or disabled node makes the next call on it throw
    /// NullReferenceException.
    /// </summary>
    public void Init()
    {
        _typeOfScreenLabelName = GameObject.Find("EndLevelUI/TypeOfMenuName").GetComponent<UILabel>();

        _objectifLabelName1 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif1/Label").GetComponent<UILabel>();
        _objectifLabelName2 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif2/Label").GetComponent<UILabel>();
        _objectifLabelName3 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif3/Label").GetComponent<UILabel>();

        _replayLevelWinButton = GameObject.Find("EndLevelUI/ObjectivesPanel/ReplayWin");
        _replayGameOverButton = GameObject.Find("EndLevelUI/ObjectivesPanel/Replay");
        _highScoreButton = GameObject.Find("EndLevelUI/ObjectivesPanel/HighScore");

        //Found An object in the scene with script attached if needed
        _loadingScreen = GameObject.Find("LoadingScreen");
        // Deactivated right after lookup. GameObject.Find cannot see inactive objects, so from
        // here on the loading screen, pause menu and HUD are reachable only through these fields.
        // FindChild on the transform still works for the inactive loading screen's children.
        _loadingScreen.SetActive(false);
        _UI_loadingTimeLabel = _loadingScreen.transform.FindChild("LoadingTimeLabel").GetComponent<UILabel>();
        _timeItTookToLoad = 0f;

        _scoreScore = GameObject.Find("EndLevelUI").transform.FindChild("ScorePanel").gameObject;
        _highScoreLabel = GameObject.Find("EndLevelUI/ScorePanel/HighScoreLabel").GetComponent<UILabel>();
        _scoreCupcakesLabel = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/Cupcakes/Label").GetComponent<UILabel>();
        _scoreScoreLabel = _scoreScore.transform.FindChild("Label").GetComponent<UILabel>();
        _scoreTimeLabel = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/Timer/Label").GetComponent<UILabel>();
        _timerGO = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/Timer");

        _nextLevelButton = GameObject.Find("EndLevelUI/ObjectivesPanel/NextLevel");
        _levelSelectionButton = GameObject.Find("EndLevelUI/ObjectivesPanel/Home");

        _pauseMenu = GameObject.Find("PauseMenuHUD");
        _pauseMenu.SetActive(false);

        _goldStar1 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif1/StarDisabled/Star");
        _goldStar2 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif2/StarDisabled/Star");
        _goldStar3 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif3/StarDisabeld/Star");
        _goldStar1.SetActive(false);
        _goldStar2.SetActive(false);
        _goldStar3.SetActive(false);

        _ObjectifsMenu = GameObject.Find("ObjHUD");
        _ObjHUDBackground = GameObject.Find("ObjHUD/Background");
        _ObjHUDButton = GameObject.Find("ObjHUD/StartGame");

        _angeloUI = GameObject.Find("EndLevelUI/WinnerAngelo");
        _targetAngeloFXWin = GameObject.Find("EndLevelUI/TargetFXWin");

        _hudInGamePanel = GameObject.Find("UI Root/HUD");
        _hudInGamePanel.SetActive(false);

        _GoldStar1 = GameObject.Find("ObjHUD/Obj1/BackChecker");
        _GoldStar2 = GameObject.Find("ObjHUD/Obj2/BackChecker");
        _GoldStar3 = GameObject.Find("ObjHUD/Obj3/BackChecker");
        _EasyStarObjHUD2 = GameObject.Find("ObjHUD/Obj2/BackCheckerEasy");
        _EasyStarObjHUD3 = GameObject.Find("ObjHUD/Obj3/BackCheckerEasy");
        // The checkers start hidden and are turned back on only for objectives SaveManager already
        // marks true. The objectives are looked up by the loaded scene's name, with indices 0 to 2
        // for the three objectives.
        _GoldStar1.SetActive(false);
        _GoldStar2.SetActive(false);
        _GoldStar3.SetActive(false);
        if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
        {
            _GoldStar1.SetActive(true);
        }
        if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1])
        {
            _GoldStar2.SetActive(true);
        }
        if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2])
        {
            _GoldStar3.SetActive(true);
        }
        // Each call adds three false flags. UIEndGamePlay sets an index to true only when that
        // objective is completed for the first time.
        for (int i = 0; i < 3; i++)
        {
            _justUnlockedTheLevel.Add(false);
        }

        _informationContainer = GameObject.Find("InformationContainer");

        _cameraUI = GameObject.Find("UI Root/Camera");

        _darkScreenCM = GameObject.Find("ChangeMode/DarkScreen");
        _panelCM = GameObject.Find("ChangeMode/Panel");
        _labelCM = GameObject.Find("ChangeMode/Panel/Label");
        _closeCM = GameObject.Find("ChangeMode/Close");
        _changeModeButtonCM = GameObject.Find("ChangeMode/ChangeModeButton");
        _giftCM = GameObject.Find("EndLevelUI/ObjectivesPanel/Gift");

        _easyStarEndLevel2 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif2/EasyStar");
        _easyStarEndLevel3 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif3/EasyStar");
        // The easy-mode markers on objectives 2 and 3 are toggled through their scale. DOScale
        // with duration 0 applies the value at once: 1 shows the marker with its localized text, 0
        // hides it. Any mode string other than easy or hard leaves them at the scale the scene
        // gave them.
        if (SaveManager.singleton._gameMode == "easy")
        {
            _easyStarEndLevel2.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _easyStarEndLevel3.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _EasyStarObjHUD2.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _EasyStarObjHUD3.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _easyStarEndLevel2.transform.DOScale(1, 0);
            _easyStarEndLevel3.transform.DOScale(1, 0);
            _EasyStarObjHUD2.transform.DOScale(1, 0);
            _EasyStarObjHUD3.transform.DOScale(1, 0);
        }
        if (SaveManager.singleton._gameMode == "hard")
        {
            _easyStarEndLevel2.transform.DOScale(0, 0);
            _easyStarEndLevel3.transform.DOScale(0, 0);
            _EasyStarObjHUD2.transform.DOScale(0, 0);
            _EasyStarObjHUD3.transform.DOScale(0, 0);
        }

        _changeModeButtonEndGame = GameObject.Find("EndLevelUI/ChangeModeButton");

        _loosePopUpPub = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/LoosePopUp");
        _winPopUpPub = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/WinPopUp");

        _cupcakesSpriteEndGame = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/Cupcakes");
        _panelArrow = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/panelArrow");

        Debug.Log("LEVEL NAME : " + _informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID);
        Debug.Log("GIFT AFTER LEVEL COMPLITION GIVEN : " + SaveManager.singleton._giftParLevelCollected[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID]);

        // Both popups' particles start paused; Update plays them only while a popup is visible and
        // its button is enabled.
        _loosePopUpPub.GetComponentInChildren<ParticleSystem>().Pause();
        _winPopUpPub.GetComponentInChildren<ParticleSystem>().Pause();

        // For Arabic the button row moves to fixed local positions. Gift, next level and game-over
        // replay use x -117; home and win replay use x 143; high score uses x 17; all share y
        // -114.7.
        if (Lang.currentLang == "ar")
        {
            _giftCM.transform.localPosition = new Vector3(-117f, -114.7f, 0f);
            _nextLevelButton.transform.localPosition = new Vector3(-117f, -114.7f, 0f);
            _levelSelectionButton.transform.localPosition = new Vector3(143f, -114.7f, 0f);
            _replayLevelWinButton.transform.localPosition = new Vector3(143f, -114.7f, 0f);
            _replayGameOverButton.transform.localPosition = new Vector3(-117f, -114.7f, 0f);
            _highScoreButton.transform.localPosition = new Vector3(17f, -114.7f, 0f);
        }

        _heartsPanel = GameObject.Find("UI Root/EndLevelUI/heartsPanel");

        // Re-arms GiftEarned for this level.
        didOnce = false;


        // Assigned last, so if any lookup above throws, _singleton keeps its previous value.
        _singleton = this;


    }
    /// <summary>
    /// Runs every frame, even before Init. It keeps the winner character's Animator found and
    /// centred and ticks the loading timer. After the level ends it also refreshes both ad popups,
    /// the star depths and the Arabic layout.
    /// </summary>
    void Update()
    {

        // The Animator sits under a clone named after the selected character path. For a path P
        // the search is EndLevelUI/WinnerAngelo/P(Clone)/P_rig. Until that exists, Find returns
        // null and the empty catch swallows the exception.
        try
        {
            _angeloAnimatorUI = GameObject.Find("EndLevelUI/WinnerAngelo/" + _informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath + "(Clone)" + "/" + _informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath + "_rig").GetComponentInChildren<Animator>();
        }
        catch
        {

        }
      
       // If the Animator is still missing, _informationContainer may also be null because Init has
       // not run yet, so it is looked up again before a second try.
       if  (_angeloAnimatorUI == null)
        {
            _informationContainer = GameObject.Find("InformationContainer");
            try { _angeloAnimatorUI = GameObject.Find("EndLevelUI/WinnerAngelo/" + _informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath + "(Clone)" + "/" + _informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath + "_rig").GetComponentInChildren<Animator>(); } catch { }

        }

        // Resets the animated character to its parent's origin every frame, overriding any
        // position change made to this transform elsewhere.
        if (_angeloAnimatorUI != null) _angeloAnimatorUI.transform.localPosition = Vector3.zero;

        // Counts only after an async load has started; the label shows raw seconds, such as "time:
        // 1.25".
        if (async != null)
        {
            Debug.Log(_timeItTookToLoad);
            _timeItTookToLoad += Time.deltaTime;
            _UI_loadingTimeLabel.text = "time: " + _timeItTookToLoad;
        }
        if (_levelEnded)
        {
            // Countdown from the last rewarded ad. With the default 10 minutes and 3 min 20 s
            // elapsed, seconds = 59 - 20 = 39 and the minutes part built below is 10 - 1 - 3 = 6,
            // so the label reads 6:39. A value of 5 seconds becomes 05 through the padding.
            seconds = 59 - (DateTime.Now.Subtract(SaveManager.singleton._minutesPourAd)).Seconds;
            strSeconds = string.Empty;
            if (seconds.ToString().Length < 2)
            {
                strSeconds = "0";
            }
            strSeconds += seconds.ToString();
            Debug.Log("IS CONNECTED TO INTERNET: " + isConnectedToInternet);

            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                isConnectedToInternet = true;
            }
            // The popups are managed only when the full-level unlock is not owned. Otherwise
            // UIEndGamePlay has scaled them to 0, and this block leaves them alone.
            if (!SaveManager.singleton._completeLevelUnlocked)
            {
                // After the recovery ad has been used, the button waits out the cooldown. At or
                // past its end it shows the ready text and is enabled only if the level collected
                // cupcakes and a connection was seen. Before the first use, the same cupcake and
                // connection check applies with no cooldown.
                if (SaveManager.singleton._doneRecupAdOnce)
                {
                    // CompareTo returns 1 or 0 when the current time is at or after the stamp plus
                    // the cooldown, so the ready state begins exactly at the cooldown's end.
                    if (DateTime.Now.CompareTo(SaveManager.singleton._minutesPourAd.AddMinutes(_minutesUntilNewAD)) == 1 || DateTime.Now.CompareTo(SaveManager.singleton._minutesPourAd.AddMinutes(_minutesUntilNewAD)) == 0)
                    {
                        _loosePopUpPub.GetComponentInChildren<UILabel>().text = Lang.Get("TimerUpRecup");

                        if (R.get.main.totalCupcake != 0 && isConnectedToInternet)
                        {
                            _loosePopUpPub.GetComponentInChildren<UIButton>().isEnabled = true;

                        }
                        else
                        {
                            _loosePopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                        }
                    }
                    else
                    {
                        _loosePopUpPub.GetComponentInChildren<UILabel>().text = string.Empty + (_minutesUntilNewAD - 1 - (DateTime.Now.Subtract(SaveManager.singleton._minutesPourAd)).Minutes) + ":" + strSeconds + " " + Lang.Get("untilNew");
                        _loosePopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                    }
                }
                else
                {
                    _loosePopUpPub.GetComponentInChildren<UILabel>().text = Lang.Get("TimerUpRecup");
                    if (R.get.main.totalCupcake != 0 && isConnectedToInternet)
                    {
                            _loosePopUpPub.GetComponentInChildren<UIButton>().isEnabled = true;
                        
                        
                    }
                    else
                    {
                        _loosePopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                        // If the recovery ad was never used but there are no cupcakes or no
                        // connection, the guiding arrow is hidden as well.
                        _panelArrow.SetActive(false);
                    }
                }

                // Same rules for the double-cupcakes popup, keyed on _donex2AdOnce. Both popups
                // read the single _minutesPourAd stamp, so a reward from either one restarts the
                // cooldown for both.
                if (SaveManager.singleton._donex2AdOnce)
                {
                    if (DateTime.Now.CompareTo(SaveManager.singleton._minutesPourAd.AddMinutes(_minutesUntilNewAD)) == 1 || DateTime.Now.CompareTo(SaveManager.singleton._minutesPourAd.AddMinutes(_minutesUntilNewAD)) == 0)
                    {
                        _winPopUpPub.GetComponentInChildren<UILabel>().text = Lang.Get("TimerUpX2");
                        if (R.get.main.totalCupcake != 0 && isConnectedToInternet)
                        {
                            _winPopUpPub.GetComponentInChildren<UIButton>().isEnabled = true;
                        }
                        else
                        {
                            _winPopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                        }
                    }
                    else
                    {
                        _winPopUpPub.GetComponentInChildren<UILabel>().text = string.Empty + (_minutesUntilNewAD - 1 - (DateTime.Now.Subtract(SaveManager.singleton._minutesPourAd)).Minutes) + ":" + strSeconds + " " + Lang.Get("untilNew");
                        _winPopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                    }
                }
                else
                {
                    _winPopUpPub.GetComponentInChildren<UILabel>().text = Lang.Get("TimerUpX2");
                    if (R.get.main.totalCupcake != 0 && isConnectedToInternet)
                    {
                        _winPopUpPub.GetComponentInChildren<UIButton>().isEnabled = true;
                    }
                    else
                    {
                        _winPopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                    }
                }

                // Particles play only on a visible popup whose button is enabled. Once a reward
                // callback has destroyed a popup's ParticleSystem, the lookup returns null and the
                // call throws. The empty catch absorbs this, which also ends the rest of this
                // block for that frame.
                try
                {
                    if (_loosePopUpPub.transform.localScale == Vector3.zero)
                    {
                        _loosePopUpPub.GetComponentInChildren<ParticleSystem>().Pause();
                    }
                    else if (_loosePopUpPub.GetComponentInChildren<UIButton>().isEnabled)
                    {
                        _loosePopUpPub.GetComponentInChildren<ParticleSystem>().Play();
                    }
                    else
                    {
                        _loosePopUpPub.GetComponentInChildren<ParticleSystem>().Pause();
                    }

                    if (_winPopUpPub.transform.localScale == Vector3.zero)
                    {
                        _winPopUpPub.GetComponentInChildren<ParticleSystem>().Pause();
                    }
                    else if (_winPopUpPub.GetComponentInChildren<UIButton>().isEnabled)
                    {
                        _winPopUpPub.GetComponentInChildren<ParticleSystem>().Play();
                    }
                    else
                    {
                        _winPopUpPub.GetComponentInChildren<ParticleSystem>().Pause();
                    }
                }
                catch { }
            }
            // In easy mode stars 2 and 3 sit at depth 39 over a frame at 38, below widgets drawn
            // at higher depths. In other modes they rise to 42 and 43 over a frame at 40. The star
            // stays one or more steps above its own frame in both cases.
            if (SaveManager.singleton._gameMode == "easy")
            {
                _goldStar2.GetComponent<UISprite>().depth = 39;
                _goldStar2.transform.parent.GetComponent<UISprite>().depth = 38;
                _goldStar3.GetComponent<UISprite>().depth = 39;
                _goldStar3.transform.parent.GetComponent<UISprite>().depth = 38;
            }
            else
            {
                _goldStar2.GetComponent<UISprite>().depth = 42;
                _goldStar2.transform.parent.GetComponent<UISprite>().depth = 40;
                _goldStar3.GetComponent<UISprite>().depth = 43;
                _goldStar3.transform.parent.GetComponent<UISprite>().depth = 40;
            }

            // The Arabic layout moves the winner character to a fixed position, reapplied every
            // frame after the level ends.
            if (Lang.currentLang == "ar")
            {
                _angeloUI.transform.localPosition = new Vector3(-1000f, -120f, -182f);
            }
        }

    }

    /// <summary>
    /// Raises _levelID by one and goes back to the LevelSelection scene with a synchronous load.
    /// Unlike the other two load methods, it does not reset Time.timeScale.
    /// </summary>
    public void NextLevel()
    {
        if (_askedForSceneLoadOnce == false)
        {
            _askedForSceneLoadOnce = true;

            _informationContainer.GetComponent<PersonalisationInformation>()._levelID = _informationContainer.GetComponent<PersonalisationInformation>()._levelID + 1;
            // The tear particles are paused and their sorting order reset to 0 before leaving;
            // ReplayLevel and GoToLevelSelection repeat the same reset.
            ParticleSystem[] _tears = _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < _tears.Length; i++)
            {
                _tears[i].Pause();
                _tears[i].GetComponent<Renderer>().sortingOrder = 0;

            }
            _loadingScreen.SetActive(true);
            // LoadLevel takes effect at the end of the frame, so the lines after it still act on
            // this scene's objects.
            Application.LoadLevel("LevelSelection");
            _angeloUI.SetActive(false);
            _hudInGamePanel.SetActive(false);
        }

    }
    /// <summary>
    /// Replays the current scene only if at least one heart remains, and respects the load gate.
    /// Which loader is used depends on _levelID, as described below.
    /// </summary>
    public void ReplayLevel()
    {
        if (SaveManager.singleton._heartsCount >= 1)
        {
            if (_askedForSceneLoadOnce == false)
            {
                _askedForSceneLoadOnce = true;

                ParticleSystem[] _tears = _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < _tears.Length; i++)
                {
                    _tears[i].Pause();
                    _tears[i].GetComponent<Renderer>().sortingOrder = 0;

                }

                // Levels below 16 reload the built-in scene asynchronously. Levels 16 to 30 load
                // through LoadScenes from the scenesm2m3 bundle, and 31 and above from scenesm4m5.
                // For example, _levelID 20 picks scenesm2m3 and 31 picks scenesm4m5. Only the
                // first branch sets async, so only it drives the loading-time label.
                if (_informationContainer.GetComponent<PersonalisationInformation>()._levelID < 16)
                {
                    // Time scale persists across scene loads, so it is set back to 1 in case pause
                    // left it at 0.
                    Time.timeScale = 1;
                    _loadingScreen.SetActive(true);

                    async = Application.LoadLevelAsync(Application.loadedLevel);

                    _angeloUI.SetActive(false);
                    _hudInGamePanel.SetActive(false);

                    // Cleared so the reloaded scene sees the flag as false again.
                    _informationContainer.GetComponent<PersonalisationInformation>()._doneOnceInGame = false;
                }
                else if (_informationContainer.GetComponent<PersonalisationInformation>()._levelID >= 16 && _informationContainer.GetComponent<PersonalisationInformation>()._levelID < 31)
                {
                    GetComponent<LoadScenes>().sceneAssetBundle = "scenesm2m3";
                    GetComponent<LoadScenes>().sceneName = Application.loadedLevelName;
                    GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());
                    Time.timeScale = 1;
                    _loadingScreen.SetActive(true);

                    _angeloUI.SetActive(false);
                    _hudInGamePanel.SetActive(false);

                    _informationContainer.GetComponent<PersonalisationInformation>()._doneOnceInGame = false;


                }
                else if (_informationContainer.GetComponent<PersonalisationInformation>()._levelID >= 31)
                {
                    GetComponent<LoadScenes>().sceneAssetBundle = "scenesm4m5";
                    GetComponent<LoadScenes>().sceneName = Application.loadedLevelName;
                    GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());
                    Time.timeScale = 1;
                    _loadingScreen.SetActive(true);
                    _angeloUI.SetActive(false);
                    _hudInGamePanel.SetActive(false);

                    _informationContainer.GetComponent<PersonalisationInformation>()._doneOnceInGame = false;
                }



            }
        }
        else
        {
            // With no hearts the replay is refused: the shop flag is set and the player goes to
            // level selection, which still checks the load gate.
            SaveManager.singleton._launchedShopOnceAfterFail = true;
            GoToLevelSelection();
        }
    }
    /// <summary>
    /// Pauses the tears, restores normal time and loads LevelSelection asynchronously. Setting
    /// async here also starts the loading-time label in Update.
    /// </summary>
    public void GoToLevelSelection()
    {
        if (_askedForSceneLoadOnce == false)
        {
            _askedForSceneLoadOnce = true;
            ParticleSystem[] _tears = _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < _tears.Length; i++)
            {
                _tears[i].Pause();
                _tears[i].GetComponent<Renderer>().sortingOrder = 0;

            }
            Time.timeScale = 1;
            _loadingScreen.SetActive(true);
            _angeloUI.SetActive(false);
            async = Application.LoadLevelAsync("LevelSelection");
        }
    }
    /// <summary>
    /// Entry point when a level ends. _TypeOfEnding must be exactly "Game Over" or "Win"; any other
    /// string runs only the shared steps before and after the switch. It sets _levelEnded so Update
    /// starts managing the popups, and saves the game at the end.
    /// </summary>
    public void UIEndGamePlay(string _TypeOfEnding)
    {

        SaveManager.singleton._doneOneGameAfterStart = true;
        GameObject.Find("InformationContainer").GetComponent<MusicSound>()._source.Pause();

        _objCount.transform.DOScale(0, 0.25f).SetEase(Ease.InBack);
        _objCountTotal.transform.DOScale(0, 0.25f).SetEase(Ease.InBack);

        // GetComponentInChildren checks the object itself first, so this scales _assetToCollect's
        // own Transform.
        _assetToCollect.transform.GetComponentInChildren<Transform>().DOScale(0, 0.25f).SetEase(Ease.InBack);

        _levelEnded = true;
        switch (_TypeOfEnding)
        {
            case "Game Over":
                // Without the full-level unlock, the recovery popup is shown and the x2 popup
                // hidden, and the arrow is dropped if recovery was already used. With the unlock,
                // both popups hide and the timer widgets are made fully opaque.
                if (SaveManager.singleton._completeLevelUnlocked == false)
                {
                    if (SaveManager.singleton._doneRecupAdOnce)
                    {
                        _panelArrow.SetActive(false);
                    }
                    //ReClaim
                    _loosePopUpPub.transform.DOScale(1, 0);
                    _winPopUpPub.transform.DOScale(0, 0);
                }
                else
                {
                    _timerGO.GetComponentInChildren<UISprite>().alpha = 1;
                    _timerGO.transform.FindChild("Label").GetComponent<UILabel>().alpha = 1;
                    _timerGO.transform.FindChild("SLabel").GetComponent<UILabel>().alpha = 1;
                    _loosePopUpPub.transform.DOScale(0, 0);
                    _winPopUpPub.transform.DOScale(0, 0);
                    _panelArrow.SetActive(false);
                }




                // Shows the cupcake icon crossed out; SwitchSprite swaps it back after a completed
                // recovery ad.
                _cupcakesSpriteEndGame.GetComponentInChildren<UISprite>().spriteName = "cupcakeCrossed";
                if (R.get.main.totalCupcake == 0)
                {
                    _winPopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                }
                _typeOfScreenLabelName.text = "Game over";
                _nextLevelButton.SetActive(false);
                _levelSelectionButton.SetActive(true);

                _scoreScoreLabel.text = string.Empty + R.get.main.hiddenScore;
                _scoreCupcakesLabel.text = string.Empty + R.get.main.totalCupcake;
                // The cast truncates the timer, so 12.9 seconds displays as 12.
                _scoreTimeLabel.text = string.Empty + (int)R.get.main.timerLevel;

                _hudInGamePanel.SetActive(false);
                _replayGameOverButton.SetActive(true);
                _replayLevelWinButton.SetActive(false);


                // Relies on Update having already found the winner character's Animator.
                _angeloAnimatorUI.Play("angelo_lose");
                StartCoroutine(TearsPlay());
                // StartCoroutine runs PlaySoundDeath up to its first yield before returning, so
                // _doneSoundDeathOnce is already true when this call returns. Any later Game Over
                // call on this instance skips the heart removal and death count.
                if (!_doneSoundDeathOnce)
                {
                    HeartsBehaviour.RemoveOneHeart();
                    AnalyticsData._numberOfDeaths++;
                    StartCoroutine(PlaySoundDeath());
                    // On levels up to 15 in hard mode, the change-mode prompt opens at death
                    // counts 3, 8, 13, 18 and 23.
                    if (AnalyticsData._numberOfDeaths == 3 || AnalyticsData._numberOfDeaths == 8 || AnalyticsData._numberOfDeaths == 13 || AnalyticsData._numberOfDeaths == 18 || AnalyticsData._numberOfDeaths == 23)
                    {
                        if (_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID <= 15)
                        {
                            if(SaveManager.singleton._gameMode == "hard")
                            StartCoroutine(PlayChangeMode());
                        }
                    }
                    // On levels 15 and up in hard mode, it opens at every fifth death from 5 to
                    // 80. The two lists share no values, so level 15 never gets the prompt twice
                    // for one death.
                    if (AnalyticsData._numberOfDeaths == 5 || AnalyticsData._numberOfDeaths == 10 || AnalyticsData._numberOfDeaths == 15 || AnalyticsData._numberOfDeaths == 20 || AnalyticsData._numberOfDeaths == 25 || AnalyticsData._numberOfDeaths == 30 || AnalyticsData._numberOfDeaths == 35 || AnalyticsData._numberOfDeaths == 40 || AnalyticsData._numberOfDeaths == 45 || AnalyticsData._numberOfDeaths == 50 || AnalyticsData._numberOfDeaths == 55 || AnalyticsData._numberOfDeaths == 60 || AnalyticsData._numberOfDeaths == 65 || AnalyticsData._numberOfDeaths == 70 || AnalyticsData._numberOfDeaths == 75 || AnalyticsData._numberOfDeaths == 80)
                    {
                        if (_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID >= 15)
                        {
                            if (SaveManager.singleton._gameMode == "hard")
                                StartCoroutine(PlayChangeMode());
                        }
                    }
                }
                // The high score is filled only while the label still reads "0". The saved
                // per-level best is raised to this run's score if the run beats it, and the label
                // shows whichever is higher.
                if (_highScoreLabel.text == string.Empty + 0)
                {
                    if (SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] < R.get.main.hiddenScore)
                    {
                        SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] = R.get.main.hiddenScore;
                        _highScoreLabel.text = string.Empty + R.get.main.hiddenScore;
                    }
                    else
                    {
                        _highScoreLabel.text = string.Empty + SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID];
                    }
                }
                else
                {
                    Debug.Log(_highScoreLabel.text);
                }

                // Stars for objectives already saved as done are shown. Whether objective 0 was
                // already done decides the replay or first-play result tag sent to analytics.
                if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
                {
                    _goldStar1.SetActive(true);
                    AnalyticsData._resultEndGame = "Mort_Replay";
                }
                else
                {
                    AnalyticsData._resultEndGame = "Mort_Play";
                }

                if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1])
                {
                    _goldStar2.SetActive(true);
                }

                if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2])
                {
                    _goldStar3.SetActive(true);
                }
                if(SaveManager.singleton._gameMode == "easy")
                {
                    _changeModeButtonEndGame.GetComponent<UIButton>().normalSprite = "button_easyMode";
                }
                if (SaveManager.singleton._gameMode == "hard")
                {
                    _changeModeButtonEndGame.GetComponent<UIButton>().normalSprite = "button_normalMode";
                }
                // The change-mode button appears 0.75 s later, after its sprite has been matched
                // to the current mode.
                _changeModeButtonEndGame.transform.DOScale(1, 0).SetDelay(0.75f);

                AnalyticsData._typeOfScene = Application.loadedLevelName;
                GetComponent<CustomTracking>().EndLevel2();

                break;
            case "Win":

                // Mirrors the Game Over popup setup with the roles swapped: the x2 popup is shown
                // and the recovery popup hidden.
                if (SaveManager.singleton._completeLevelUnlocked == false)
                {
                    if (SaveManager.singleton._donex2AdOnce)
                    {
                        _panelArrow.SetActive(false);
                    }
                    _winPopUpPub.transform.DOScale(1, 0);
                    _loosePopUpPub.transform.DOScale(0, 0);
                }
                else
                {
                    _timerGO.GetComponentInChildren<UISprite>().alpha = 1;
                    _timerGO.transform.FindChild("Label").GetComponent<UILabel>().alpha = 1;
                    _timerGO.transform.FindChild("SLabel").GetComponent<UILabel>().alpha = 1;
                    _loosePopUpPub.transform.DOScale(0, 0);
                    _winPopUpPub.transform.DOScale(0, 0);
                    _panelArrow.SetActive(false);
                }

                if (SaveManager.singleton._gameMode == "easy")
                {
                    _changeModeButtonEndGame.GetComponent<UIButton>().normalSprite = "button_easyMode";
                }
                if (SaveManager.singleton._gameMode == "hard")
                {
                    _changeModeButtonEndGame.GetComponent<UIButton>().normalSprite = "button_normalMode";
                }
                _changeModeButtonEndGame.transform.DOScale(1, 0);


                if (R.get.main.totalCupcake == 0)
                {
                    _winPopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                }
                // The cupcake achievement count accumulates across wins. Each range re-sends every
                // lower tier too, so a total of 1500 notifies the first, 100 and 1000 tiers. A
                // total of 0 or below matches no case.
                Achievement._cupcakesCount += R.get.main.totalCupcake;

                switch (Achievement._cupcakesCount)
                {
                    case >= 1 and < 100:
                        SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
                        break;
                    case >= 100 and < 1000:
                        SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
                        break;
                    case >= 1000 and < 5000:
                        SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
                        break;
                    case >= 5000 and < 10000:
                        SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach5000Cupcakes);
                        break;
                    case >= 10000:
                        SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach5000Cupcakes);
                        SaveManager.singleton.AchievmentNotification(Achievement._ach10000Cupcakes);
                        break;
                }

                switch (_informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath)
                {
                    case "Lola":
                        SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLola);
                        break;
                    case "Victor":
                        SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeSherwood);
                        break;
                    default:
                        break;
                }
                // Any skate or hat other than the defaults triggers the matching customization
                // achievement.
                if (_informationContainer.GetComponent<PersonalisationInformation>()._skateSelectedPath != "skate")
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achChangeSkate);
                }
                if (_informationContainer.GetComponent<PersonalisationInformation>()._hatSelectedPath != "No_hat")
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achChangeHat);
                }

                if (SaveManager.singleton._neverHavePlayedGame == false)
                {
                    SaveManager.singleton._neverHavePlayedGame = true;
                }

                switch (Application.loadedLevelName)
                {
                    case "M1N1":
                        SaveManager.singleton.AchievmentNotification(Achievement._achLevel1Complete);
                        break;
                    default:
                        break;
                }

                _ObjectifsMenu.SetActive(false);

                _typeOfScreenLabelName.text = "You Win!";
                // The next-level button is shown only once objective 0 is done, either in this run
                // or from before; otherwise home is shown instead.
                if (R.get.objManager.objectives[0].completed || SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
                {
                    _nextLevelButton.SetActive(true);
                    _levelSelectionButton.SetActive(false);
                    _replayGameOverButton.SetActive(false);
                }
                else
                {
                    _nextLevelButton.SetActive(false);
                    _levelSelectionButton.SetActive(true);
                    _replayLevelWinButton.SetActive(false);
                }
                _scoreScoreLabel.text = string.Empty + R.get.main.hiddenScore;
                _scoreCupcakesLabel.text = string.Empty + R.get.main.totalCupcake;
                _scoreTimeLabel.text = string.Empty + (int)R.get.main.timerLevel;


                // A star is shown if its objective was completed in this run or saved earlier.
                // First-time completions are hidden again below, so PlayAnimationWin can reveal
                // them.
                if (R.get.objManager.objectives[0].completed || SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
                {
                    _goldStar1.SetActive(true);
                }

                if (R.get.objManager.objectives[1].completed || SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1])
                {
                    _goldStar2.SetActive(true);
                }

                if (R.get.objManager.objectives[2].completed || SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2])
                {
                    _goldStar3.SetActive(true);
                }


                // Started before the first-time flags below are set, but its first read comes
                // after 0.75 s, so it still sees them.
                StartCoroutine(PlayAnimationWin());


                _hudInGamePanel.SetActive(false);




                // Completing objective 0 unlocks the next level only if that raises the saved
                // maximum. Winning level 4 with a maximum of 4 sets it to 5; replaying level 2
                // afterwards leaves it at 5.
                if (R.get.objManager.objectives[0].completed)
                {
                    _informationContainer.GetComponent<PersonalisationInformation>()._canTranslate = true;

                    if (SaveManager.singleton._maxLevelUnlocked < _informationContainer.GetComponent<PersonalisationInformation>()._levelID + 1)
                    {
                        SaveManager.singleton._maxLevelUnlocked = _informationContainer.GetComponent<PersonalisationInformation>()._levelID + 1;
                        _informationContainer.GetComponent<PersonalisationInformation>()._unlockNewLevel = true;
                    }
                }



                // Only an objective not yet saved can change here. A first completion is saved,
                // reported as an objective unlock, flagged in _justUnlockedTheLevel and has its
                // star hidden for the reveal. Objective 0 also decides the win result tag and
                // raises _lastLevelUnlockedStars.
                if (!SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
                {
                    SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0] = R.get.objManager.objectives[0].completed;
                    if (R.get.objManager.objectives[0].completed)
                    {
                        
                        
                        AnalyticsData._objectiveNumber = 0;
                        AnalyticsData._actualLevelName = string.Empty + Application.loadedLevelName;
                        GetComponent<CustomTracking>().ObjectiveUnlock();

                        GetComponent<CustomTracking>().EndLevel2();
                        SaveManager.singleton._lastLevelUnlockedStars++;
                        _justUnlockedTheLevel[0] = true;
                        _goldStar1.SetActive(false);
                        AnalyticsData._resultEndGame = "Win_Unlock";
                        AnalyticsData._typeOfScene = Application.loadedLevelName;
                        GetComponent<CustomTracking>().EndLevel2();
                    }
                    else
                    {
                        AnalyticsData._resultEndGame = "Win_Play";
                        AnalyticsData._typeOfScene = Application.loadedLevelName;
                        GetComponent<CustomTracking>().EndLevel2();
                    }
                }
                else
                {
                    AnalyticsData._resultEndGame = "Win_Replay";
                    AnalyticsData._typeOfScene = Application.loadedLevelName;
                    GetComponent<CustomTracking>().EndLevel2();
                }
                if (!SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1])
                {
                    SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1] = R.get.objManager.objectives[1].completed;
                    if (R.get.objManager.objectives[1].completed)
                    {
                        AnalyticsData._objectiveNumber = 1;
                        AnalyticsData._actualLevelName = string.Empty + Application.loadedLevelName;
                        GetComponent<CustomTracking>().ObjectiveUnlock();
                        _justUnlockedTheLevel[1] = true;
                        _goldStar2.SetActive(false);
                    }
                }
                if (!SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2])
                {
                    SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2] = R.get.objManager.objectives[2].completed;
                    if (R.get.objManager.objectives[2].completed)
                    {
                        AnalyticsData._objectiveNumber = 2;
                        AnalyticsData._actualLevelName = string.Empty + Application.loadedLevelName;
                        GetComponent<CustomTracking>().ObjectiveUnlock();
                        _justUnlockedTheLevel[2] = true;
                        _goldStar3.SetActive(false);
                    }
                }

                // The run's cupcakes are added to the saved total here, before any x2 or gift
                // bonus.
                SaveManager.singleton._totalCupcakes += R.get.main.totalCupcake;

                if (_highScoreLabel.text == string.Empty + 0)
                {
                    if (SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] < R.get.main.hiddenScore)
                    {
                        SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] = R.get.main.hiddenScore;
                        _highScoreLabel.text = string.Empty + R.get.main.hiddenScore;
                    }
                    else
                    {
                        _highScoreLabel.text = string.Empty + SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID];
                    }
                }
                else
                {
                    Debug.Log(_highScoreLabel.text);
                }

                // Scene-specific flags: winning M1N1 moves _tutoGetLola from 0 to 1. Winning M1N8
                // sets _lastDay and _lastHour to -1 only when both are 0.
                switch (Application.loadedLevelName)
                {
                    case "M1N1":
                        if (SaveManager.singleton._tutoGetLola == 0)
                        {
                            SaveManager.singleton._tutoGetLola = 1;
                        }
                        break;
                    case "M1N8":
                        if (SaveManager.singleton._lastDay == 0 && SaveManager.singleton._lastHour == 0)
                        {
                            SaveManager.singleton._lastHour = -1;
                            SaveManager.singleton._lastDay = -1;
                        }
                        break;
                    default:
                        break;
                }

                // Both counters go up by one per win; the rewarded-ad callbacks reset them to 0.
                SaveManager.singleton._videoEndLevel++;
                SaveManager.singleton._videoEndLevelInter30++;

                // Overwrites the saved time for this level on every win, truncated to whole
                // seconds, without comparing against the previous value.
                SaveManager.singleton._personalTimeOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] =(int) R.get.main.finalTimerLevel;

                // The level's death count is reported first and then reset, so the next level's
                // count and change-mode thresholds start from zero.
                AnalyticsData._actualLevelName = string.Empty + Application.loadedLevelName;
                GetComponent<CustomTracking>().DeathByLevel();
                AnalyticsData._numberOfDeaths = 0;



                // When all three objectives are saved and this level's gift is unclaimed, the
                // next-level button is hidden and the gift button shown in its place. GiftEarned
                // reverses this.
                if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0] && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1] && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2] && !SaveManager.singleton._giftParLevelCollected[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID])
                {
                    Debug.Log("GIVING GIFT TO PLAYER");
                    _nextLevelButton.transform.DOScale(0, 0);
                    _giftCM.transform.DOScale(1, 0);
                }
                AnalyticsData._actualLevelNumber = _informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID;
                GetComponent<CustomTracking>().LevelEnd();
                break;
        }

        // Shared steps for both endings: the hearts panel appears after 0.75 s, the three
        // objective labels take their descriptions from the objective manager, and the game is
        // saved.
        _heartsPanel.transform.DOScale(1, 0).SetDelay(0.75f);

        _objectifLabelName1.text = R.get.objManager.objectives[0].desc;
        _objectifLabelName2.text = R.get.objManager.objectives[1].desc;
        _objectifLabelName3.text = R.get.objManager.objectives[2].desc;
        SaveManager.singleton.SaveGame();
    }

    /// <summary>
    /// Toggles pause. The auto-push checkbox is refreshed first so it matches the saved mode when
    /// the menu opens.
    /// </summary>
    public void PauseLevel()
    {

        if (SaveManager.singleton._modeAutoPush)
        {
            _validationPushAutoGB.GetComponent<UIButton>().normalSprite = "validation";
            _validationPushAutoGB.GetComponent<UISprite>().height = 68;
            _validationPushAutoGB.GetComponent<UISprite>().width = 68;
        }
        else
        {
            _validationPushAutoGB.GetComponent<UIButton>().normalSprite = "case";
            _validationPushAutoGB.GetComponent<UISprite>().height = 61;
            _validationPushAutoGB.GetComponent<UISprite>().width = 61;
        }

        _paused = !_paused;
        if (_paused == true)
        {
            // Pausing mutes the music and the four player sound sources and freezes time. Resuming
            // restores fixed volumes of 0.25 for music and 0.75 for the others, not the values
            // they had before.
            _informationContainer.GetComponent<MusicSound>()._source.volume = 0;
            R.get.player.GetComponent<SoundManagerIngame>()._source.volume = 0;
            R.get.player.GetComponent<SoundManagerIngame>()._sourceGrind.volume = 0;
            R.get.player.GetComponent<SoundManagerIngame>()._sourceGroundRolling.volume = 0;
            R.get.player.GetComponent<SoundManagerIngame>()._sourceUpdateScore.volume = 0;
            Time.timeScale = 0;
            _pauseMenu.SetActive(true);
            _hudInGamePanel.SetActive(false);

            _objCount.SetActive(false);
            _objCountTotal.SetActive(false);
            _assetToCollect.SetActive(false);

            // The pause label can only be found now, because the menu was made active a few lines
            // earlier.
            _pauseText = GameObject.Find("UI Root/PauseMenuHUD/LabelPause").GetComponent<UILabel>();
            _pauseText.text = Lang.Get("Pause");
        }
        // Since _paused was flipped once above, exactly one of the two branches runs per call.
        if (_paused == false)
        {
            Time.timeScale = 1;
            _informationContainer.GetComponent<MusicSound>()._source.volume = 0.25f;
            R.get.player.GetComponent<SoundManagerIngame>()._source.volume = 0.75f;
            R.get.player.GetComponent<SoundManagerIngame>()._sourceGrind.volume = 0.75f;
            R.get.player.GetComponent<SoundManagerIngame>()._sourceGroundRolling.volume = 0.75f;
            R.get.player.GetComponent<SoundManagerIngame>()._sourceUpdateScore.volume = 0.75f;
            _pauseMenu.SetActive(false);
            _hudInGamePanel.SetActive(true);
            _objCount.SetActive(true);
            _objCountTotal.SetActive(true);
            _assetToCollect.SetActive(true);

        }
    }

    /// <summary>
    /// Hides the objectives overlay's background and start button and brings up the in-game HUD;
    /// the ObjHUD root itself stays active.
    /// </summary>
    public void CloseObjectivesMenuUI()
    {
        _ObjHUDBackground.SetActive(false);
        _ObjHUDButton.SetActive(false);
        _hudInGamePanel.SetActive(true);

    }

    /// <summary>
    /// Staggers the reveal of newly completed stars, 0.75 s after the win and then two more steps
    /// 0.5 s apart. Each step shows the lowest flagged star. Flags 1 and 2 are cleared in the steps
    /// that show them so a later step does not repeat them. For example, with objectives 2 and 3
    /// new, step one shows star 2, step two shows star 3, and step three shows nothing.
    /// </summary>
    IEnumerator PlayAnimationWin()
    {
        yield return new WaitForSeconds(0.75f);
        _angeloAnimatorUI.Play("angelo_win");
        // Win particles spawn at the target marker's world position and rotation.
        GameObject _prefab = Instantiate(_particlesWin, _targetAngeloFXWin.transform.position, _targetAngeloFXWin.transform.rotation) as GameObject;
        R.get._soundManager.PlaySound(R.get._soundManager._win);
        if (_justUnlockedTheLevel[0])
        {
            _goldStar1.SetActive(true);
            _goldStar1.GetComponent<TweenAlpha>().enabled = true;
            _goldStar1.GetComponent<TweenScale>().enabled = true;
            // Each reveal shakes the UI camera for 0.5 s with strength 0.025 and 25 vibrations,
            // starting 0.55 s later.
            DOTween.Shake(() => _cameraUI.transform.position, x => _cameraUI.transform.position = x, 0.5f, 0.025f, 25, 90f, true).SetDelay(0.55f);
        }
        else if (_justUnlockedTheLevel[1])
        {
            _goldStar2.SetActive(true);
            _goldStar2.GetComponent<TweenAlpha>().enabled = true;
            _goldStar2.GetComponent<TweenScale>().enabled = true;
            _justUnlockedTheLevel[1] = false;
            DOTween.Shake(() => _cameraUI.transform.position, x => _cameraUI.transform.position = x, 0.5f, 0.025f, 25, 90f, true).SetDelay(0.55f);
        }
        else if (_justUnlockedTheLevel[2])
        {
            _goldStar3.SetActive(true);
            _goldStar3.GetComponent<TweenAlpha>().enabled = true;
            _goldStar3.GetComponent<TweenScale>().enabled = true;
            _justUnlockedTheLevel[2] = false;
            DOTween.Shake(() => _cameraUI.transform.position, x => _cameraUI.transform.position = x, 0.5f, 0.025f, 25, 90f, true).SetDelay(0.55f);
        }
        yield return new WaitForSeconds(0.5f);
        if (_justUnlockedTheLevel[1])
        {
            _goldStar2.SetActive(true);
            _goldStar2.GetComponent<TweenAlpha>().enabled = true;
            _goldStar2.GetComponent<TweenScale>().enabled = true;
            DOTween.Shake(() => _cameraUI.transform.position, x => _cameraUI.transform.position = x, 0.5f, 0.025f, 25, 90f, true).SetDelay(0.55f);
        }
        else if (_justUnlockedTheLevel[2])
        {
            _goldStar3.SetActive(true);
            _goldStar3.GetComponent<TweenAlpha>().enabled = true;
            _goldStar3.GetComponent<TweenScale>().enabled = true;
            _justUnlockedTheLevel[2] = false;
            DOTween.Shake(() => _cameraUI.transform.position, x => _cameraUI.transform.position = x, 0.5f, 0.025f, 25, 90f, true).SetDelay(0.55f);
        }
        yield return new WaitForSeconds(0.5f);
        if (_justUnlockedTheLevel[2])
        {
            _goldStar3.SetActive(true);
            _goldStar3.GetComponent<TweenAlpha>().enabled = true;
            _goldStar3.GetComponent<TweenScale>().enabled = true;
            DOTween.Shake(() => _cameraUI.transform.position, x => _cameraUI.transform.position = x, 0.5f, 0.025f, 25, 90f, true).SetDelay(0.55f);
        }
    }

    /// <summary>
    /// Plays the tear particles 0.75 s after a loss, then detaches their root 0.75 s later so it no
    /// longer follows its former parent.
    /// </summary>
    IEnumerator TearsPlay()
    {
        yield return new WaitForSeconds(0.75f);
        ParticleSystem[] _tears = _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < _tears.Length; i++)
        {
            _tears[i].Play();
        }
        yield return new WaitForSeconds(0.75f);
        _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.transform.parent = null;
    }

    /// <summary>
    /// Pauses the player's main sound, plays the crash sound, then plays the game-over sound 0.75 s
    /// later.
    /// </summary>
    IEnumerator PlaySoundDeath()
    {
        _doneSoundDeathOnce = true;
        R.get.player.GetComponent<SoundManagerIngame>()._source.Pause();
        R.get._soundManager.PlaySound(R.get._soundManager._crash);
        yield return new WaitForSeconds(0.75f);
        R.get._soundManager.PlaySound(R.get._soundManager._gameOver);
    }

    /// <summary>
    /// Opens the change-mode prompt 1.5 s after the death. It fills the localized labels, scales
    /// the panel, close button and mode button to 1 over 0.25 s, and fades them in while the dark
    /// screen fades to 0.75 alpha.
    /// </summary>
    IEnumerator PlayChangeMode()
    {
        yield return new WaitForSeconds(1.5f);
        _changeModeButtonCM.transform.FindChild("LabelEasy").GetComponent<UILabel>().text = Lang.Get("easy");
        _changeModeButtonCM.transform.FindChild("LabelNormal").GetComponent<UILabel>().text = Lang.Get("normal");
        _panelCM.GetComponentInChildren<UILabel>().text = Lang.Get("ChangeMode");
        _panelCM.transform.DOScale(1, 0.25f).SetEase(Ease.InBack);
        _closeCM.transform.DOScale(1, 0.25f).SetEase(Ease.InBack);
        _changeModeButtonCM.transform.DOScale(1, 0.25f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => _darkScreenCM.GetComponent<UISprite>().color, x => _darkScreenCM.GetComponent<UISprite>().color = x, 0.75f, 0.5f);
        DOTween.ToAlpha(() => _panelCM.GetComponent<UISprite>().color, x => _panelCM.GetComponent<UISprite>().color = x, 1, 0.25f);
        DOTween.ToAlpha(() => _closeCM.GetComponent<UISprite>().color, x => _closeCM.GetComponent<UISprite>().color = x, 1, 0.25f);
        DOTween.ToAlpha(() => _changeModeButtonCM.GetComponent<UISprite>().color, x => _changeModeButtonCM.GetComponent<UISprite>().color = x, 1, 0.25f);
    }

    /// <summary>
    /// Undoes PlayChangeMode: scales the three widgets to 0 and fades them and the dark screen to
    /// full transparency.
    /// </summary>
    public void CloseChangeGameMode()
    {
        _panelCM.transform.DOScale(0, 0.25f).SetEase(Ease.InBack);
        _closeCM.transform.DOScale(0, 0.25f).SetEase(Ease.InBack);
        _changeModeButtonCM.transform.DOScale(0, 0.25f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => _darkScreenCM.GetComponent<UISprite>().color, x => _darkScreenCM.GetComponent<UISprite>().color = x, 0, 0.25f);
        DOTween.ToAlpha(() => _panelCM.GetComponent<UISprite>().color, x => _panelCM.GetComponent<UISprite>().color = x, 0, 0.25f);
        DOTween.ToAlpha(() => _closeCM.GetComponent<UISprite>().color, x => _closeCM.GetComponent<UISprite>().color = x, 0, 0.2f);
        DOTween.ToAlpha(() => _changeModeButtonCM.GetComponent<UISprite>().color, x => _changeModeButtonCM.GetComponent<UISprite>().color = x, 0, 0.25f);
    }

    /// <summary>
    /// Switches the saved mode between hard and easy from the prompt's button. The selected label
    /// is set to alpha 1 and the other to 0.5 at once by zero-length tweens, the button sprite is
    /// changed and the easy-only markers are shown or hidden. Any other mode string leaves the mode
    /// as it is but is still reported and saved.
    /// </summary>
    public void ChangeModeAndClose()
    {
        if (SaveManager.singleton._gameMode == "hard")
        {
            SaveManager.singleton._gameMode = "easy";
            DOTween.ToAlpha(() => _changeModeButtonCM.transform.FindChild("LabelEasy").GetComponent<UILabel>().color, x => _changeModeButtonCM.transform.FindChild("LabelEasy").GetComponent<UILabel>().color = x, 1, 0f);
            DOTween.ToAlpha(() => _changeModeButtonCM.transform.FindChild("LabelNormal").GetComponent<UILabel>().color, x => _changeModeButtonCM.transform.FindChild("LabelNormal").GetComponent<UILabel>().color = x, 0.5f, 0f);
            _changeModeButtonCM.GetComponent<UIButton>().normalSprite = "button_easyMode";
            _easyStarEndLevel2.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _easyStarEndLevel3.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _EasyStarObjHUD2.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _EasyStarObjHUD3.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _easyStarEndLevel2.transform.DOScale(1, 0.15f).SetEase(Ease.OutSine);
            _easyStarEndLevel3.transform.DOScale(1, 0.15f).SetEase(Ease.OutSine);
            _EasyStarObjHUD2.transform.DOScale(1, 0.15f).SetEase(Ease.OutSine);
            _EasyStarObjHUD3.transform.DOScale(1, 0.15f).SetEase(Ease.OutSine);
        }
        else if (SaveManager.singleton._gameMode == "easy")
        {
            SaveManager.singleton._gameMode = "hard";
            DOTween.ToAlpha(() => _changeModeButtonCM.transform.FindChild("LabelEasy").GetComponent<UILabel>().color, x => _changeModeButtonCM.transform.FindChild("LabelEasy").GetComponent<UILabel>().color = x, 0.5f, 0f);
            DOTween.ToAlpha(() => _changeModeButtonCM.transform.FindChild("LabelNormal").GetComponent<UILabel>().color, x => _changeModeButtonCM.transform.FindChild("LabelNormal").GetComponent<UILabel>().color = x, 1f, 0f);
            _changeModeButtonCM.GetComponent<UIButton>().normalSprite = "button_normalMode";
            _easyStarEndLevel2.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine);
            _easyStarEndLevel3.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine);
            _EasyStarObjHUD2.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine);
            _EasyStarObjHUD3.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine);
        }

        AnalyticsData._typeOfScene = string.Empty + Application.loadedLevelName;
        AnalyticsData._gameMode = string.Empty + SaveManager.singleton._gameMode;
        AnalyticsData._levelMax = SaveManager.singleton._maxLevelUnlocked;
        GetComponent<CustomTracking>().ChangedMode();
        SaveManager.singleton.SaveGame();
    }
    /// <summary>
    /// Same switch as ChangeModeAndClose, but it updates the end screen's own change-mode button
    /// instead of the prompt's.
    /// </summary>
    public void ChangeMode()
    {
        if (SaveManager.singleton._gameMode == "hard")
        {
            SaveManager.singleton._gameMode = "easy";
            DOTween.ToAlpha(() => _changeModeButtonEndGame.transform.FindChild("LabelEasy").GetComponent<UILabel>().color, x => _changeModeButtonEndGame.transform.FindChild("LabelEasy").GetComponent<UILabel>().color = x, 1, 0f);
            DOTween.ToAlpha(() => _changeModeButtonEndGame.transform.FindChild("LabelNormal").GetComponent<UILabel>().color, x => _changeModeButtonEndGame.transform.FindChild("LabelNormal").GetComponent<UILabel>().color = x, 0.5f, 0f);
            _changeModeButtonEndGame.GetComponent<UIButton>().normalSprite = "button_easyMode";
            _easyStarEndLevel2.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _easyStarEndLevel3.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _EasyStarObjHUD2.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _EasyStarObjHUD3.GetComponentInChildren<UILabel>().text = Lang.Get("OnlyNormal");
            _easyStarEndLevel2.transform.DOScale(1, 0.15f).SetEase(Ease.OutSine);
            _easyStarEndLevel3.transform.DOScale(1, 0.15f).SetEase(Ease.OutSine);
            _EasyStarObjHUD2.transform.DOScale(1, 0.15f).SetEase(Ease.OutSine);
            _EasyStarObjHUD3.transform.DOScale(1, 0.15f).SetEase(Ease.OutSine);
        }
        else if (SaveManager.singleton._gameMode == "easy")
        {
            SaveManager.singleton._gameMode = "hard";
            DOTween.ToAlpha(() => _changeModeButtonEndGame.transform.FindChild("LabelEasy").GetComponent<UILabel>().color, x => _changeModeButtonEndGame.transform.FindChild("LabelEasy").GetComponent<UILabel>().color = x, 0.5f, 0f);
            DOTween.ToAlpha(() => _changeModeButtonEndGame.transform.FindChild("LabelNormal").GetComponent<UILabel>().color, x => _changeModeButtonEndGame.transform.FindChild("LabelNormal").GetComponent<UILabel>().color = x, 1f, 0f);
            _changeModeButtonEndGame.GetComponent<UIButton>().normalSprite = "button_normalMode";
            _easyStarEndLevel2.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine);
            _easyStarEndLevel3.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine);
            _EasyStarObjHUD2.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine);
            _EasyStarObjHUD3.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine);
        }

        AnalyticsData._typeOfScene = string.Empty + Application.loadedLevelName;
        AnalyticsData._gameMode = string.Empty + SaveManager.singleton._gameMode;
        AnalyticsData._levelMax = SaveManager.singleton._maxLevelUnlocked;
        GetComponent<CustomTracking>().ChangedMode();
        SaveManager.singleton.SaveGame();
    }
    /// <summary>
    /// Set by GiftEarned and reset by Init, so the gift pays out once per level load.
    /// </summary>
    bool didOnce;
    /// <summary>
    /// Claims the level gift once: it marks the gift collected, adds 100 to the saved cupcake
    /// total, saves, and swaps the gift button back for the next-level button. It also spawns the
    /// spent-cupcakes effect under _cupcakesZone and starts MoreCupcakes to count the label up.
    /// </summary>
    public void GiftEarned()
    {
        if (!didOnce)
        {
            didOnce = true;
            StartCoroutine(MoreCupcakes());
            // The gift is recorded under the current _levelID.
            SaveManager.singleton._giftParLevelCollected[_informationContainer.transform.GetComponent<PersonalisationInformation>()._levelID] = true;
            SaveManager.singleton._totalCupcakes += 100;
            SaveManager.singleton.SaveGame();
            _nextLevelButton.transform.DOScale(1, 0.25f).SetDelay(0.3f).SetEase(Ease.OutSine);
            _giftCM.transform.DOScale(0, 0.25f).SetEase(Ease.InOutSine);
            GameObject _prefab = Instantiate(_cupcakesSpent, Vector3.zero, Quaternion.identity) as GameObject;
            _prefab.transform.parent = _cupcakesZone.transform;
            _prefab.transform.localScale = Vector3.one;
            _prefab.transform.localPosition = Vector3.zero;

        }
    }



    /// <summary>
    /// Each run adds 5, waits 0.1 s, adds 5 more, then starts itself again until the running count
    /// is exactly 100. That is ten runs over about one second, adding 100 to the level's cupcake
    /// count.
    /// </summary>
    IEnumerator MoreCupcakes()
    {
        _countCupcakesAnim += 5;
        R.get.main.totalCupcake += 5;
        _scoreCupcakesLabel.text = string.Empty + R.get.main.totalCupcake;
        yield return new WaitForSeconds(0.1f);
        _countCupcakesAnim += 5;
        R.get.main.totalCupcake += 5;
        _scoreCupcakesLabel.text = string.Empty + R.get.main.totalCupcake;
        if (_countCupcakesAnim != 100) { StartCoroutine(MoreCupcakes()); }
    }

    /// <summary>
    /// Alternates between two ad sources using _OFCad. If the flag is set, it clears it and calls
    /// ShowGameOverA on the other ad singleton. Otherwise, when the getLostVideo placement is
    /// ready, it sets the flag and shows that placement with HandleShowResult as the callback. Only
    /// the getLostVideo path has its reward handled by HandleShowResult here.
    /// </summary>
    public void ShowRewardedAdLoose()
    {
        if (SaveManager.singleton._OFCad)
        {
            SaveManager.singleton._OFCad = false;
            ChartBoosted._singleton.ShowGameOverA();
        }
        else
        {
            if (Advertisement.IsReady("getLostVideo"))
            {
                SaveManager.singleton._OFCad = true;
                ShowOptions options = new ShowOptions();
                options.resultCallback = HandleShowResult;
                Advertisement.Show("getLostVideo", options);
            }
            else
            {
                SaveManager.singleton._OFCad = false;
                ChartBoosted._singleton.ShowGameOverA();
            }
        }
    }

    /// <summary>
    /// Only a finished ad grants the recovery; a skipped or failed ad just logs.
    /// </summary>
    public void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                _panelArrow.SetActive(false);
                _loosePopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                R.get.player.GetComponent<SoundManagerIngame>().PlaySound(R.get.player.GetComponent<SoundManagerIngame>()._cupcakesWonAfterAd);
                // The cupcake icon flips: its x scale closes over 0.15 s, SwitchSprite swaps the
                // sprite on completion, and the second tween reopens it after a 0.15 s delay.
                _cupcakesSpriteEndGame.GetComponentInChildren<UISprite>().transform.DOScaleX(0, 0.15f).SetEase(Ease.InSine).OnComplete(SwitchSprite);
                _cupcakesSpriteEndGame.GetComponentInChildren<UISprite>().transform.DOScaleX(1, 0.15f).SetEase(Ease.OutSine).SetDelay(0.15f);
                GameObject _prefab = Instantiate(_fxExplosionX2, Vector3.zero, Quaternion.identity) as GameObject;
                _prefab.transform.parent = _cupcakesSpriteEndGame.transform;
                _prefab.transform.localScale = Vector3.one;
                _prefab.transform.localPosition = Vector3.zero + Vector3.right * 100;
                AnalyticsData._typeOfRewardAsked = "recup button";
                GetComponent<CustomTracking>().PubReward();
                // Removes the recovery popup's particles for good; Update's empty catch absorbs
                // the missing component from then on.
                Destroy(_loosePopUpPub.GetComponentInChildren<ParticleSystem>());
                // All four video counters are reset to 0 after any granted reward, here and in
                // HandleShowResultWin.
                SaveManager.singleton._videoEndLevel = 0;
                SaveManager.singleton._videoEndLevelInter30 = 0;
                SaveManager.singleton._videoStartLevelInter30 = 0;
                SaveManager.singleton._videoStartLevel = 0;
                Debug.Log("GET REWARD");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Restores the uncrossed icon and credits the run's cupcakes to the achievement count and the
    /// saved total. A loss did not credit them in UIEndGamePlay. It then stamps _minutesPourAd to
    /// start the cooldown, marks the recovery as used, and saves.
    /// </summary>
    public void SwitchSprite()
    {
        _cupcakesSpriteEndGame.GetComponentInChildren<UISprite>().spriteName = "cupcake";
        Achievement._cupcakesCount += R.get.main.totalCupcake;
        SaveManager.singleton._totalCupcakes += R.get.main.totalCupcake;
        SaveManager.singleton._minutesPourAd = DateTime.Now;
        SaveManager.singleton._doneRecupAdOnce = true;
        SaveManager.singleton.SaveGame();
    }

    /// <summary>
    /// Same source alternation as ShowRewardedAdLoose, with the x2video placement and
    /// ShowGameOverB, but it does anything only on the first call per instance.
    /// </summary>
    public void ShowRewardedAdWin()
    {
        if (!_doneDuplicationOnce)
        {
            _doneDuplicationOnce = true;
            if (SaveManager.singleton._OFCad)
            {
                SaveManager.singleton._OFCad = false;

                ChartBoosted._singleton.ShowGameOverB();
            }
            else
            {
                if (Advertisement.IsReady("x2video"))
                {
                    SaveManager.singleton._OFCad = true;
                    ShowOptions options = new ShowOptions();
                    options.resultCallback = HandleShowResultWin;
                    Advertisement.Show("x2video", options);
                }
                else
                {
                    SaveManager.singleton._OFCad = false;
                    ChartBoosted._singleton.ShowGameOverB();
                }
            }
        }
    }

    /// <summary>
    /// A finished ad disables the x2 button, stores the current cupcake count, and counts it up
    /// with AdValue every 0.1 s after a 0.25 s delay. It then marks x2 as used and saves.
    /// </summary>
    public void HandleShowResultWin(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GameObject _prefab2 = Instantiate(_fxExplosionX2, Vector3.zero, Quaternion.identity) as GameObject;
                _prefab2.transform.parent = _cupcakesSpriteEndGame.transform;
                _prefab2.transform.localScale = Vector3.one;
                _prefab2.transform.localPosition = Vector3.zero + Vector3.right * 100;
                _panelArrow.SetActive(false);
                _winPopUpPub.GetComponentInChildren<UIButton>().isEnabled = false;
                _cupcakesCollected = R.get.main.totalCupcake;
                InvokeRepeating("AdValue", 0.25f, 0.1f);
                R.get.player.GetComponent<SoundManagerIngame>().PlaySound(R.get.player.GetComponent<SoundManagerIngame>()._cupcakesWonAfterAd);
                SaveManager.singleton._donex2AdOnce = true;
                SaveManager.singleton.SaveGame();
                AnalyticsData._typeOfRewardAsked = "x2 button";
                GetComponent<CustomTracking>().PubReward();
                Destroy(_winPopUpPub.GetComponentInChildren<ParticleSystem>());
                SaveManager.singleton._videoEndLevel = 0;
                SaveManager.singleton._videoEndLevelInter30 = 0;
                SaveManager.singleton._videoStartLevelInter30 = 0;
                SaveManager.singleton._videoStartLevel = 0;
                Debug.Log("GET REWARD");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Each of 15 ticks adds a fifteenth of the captured count using integer division, then the
    /// total is set to exactly double. With 20 collected, each tick adds 1, reaching 35 after 15
    /// ticks, then it becomes 40. Only the extra 20 is added to the saved total, because
    /// UIEndGamePlay already added the first 20. The cooldown stamp is set here.
    /// </summary>
    private void AdValue()
    {
        _cupcakesSpriteEndGame.GetComponentInChildren<UILabel>().transform.DOScale(0.5f, 0.075f).SetEase(Ease.InSine);
        _cupcakesSpriteEndGame.GetComponentInChildren<UILabel>().transform.DOScale(1, 0.15f).SetEase(Ease.OutSine).SetDelay(0.1f);
        R.get.main.totalCupcake += _cupcakesCollected / 15;
        _scoreCupcakesLabel.text = string.Empty + R.get.main.totalCupcake;
        _countInvoke++;
        if (_countInvoke >= 15)
        {
            CancelInvoke("AdValue");
            R.get.main.totalCupcake = _cupcakesCollected * 2;
            _scoreCupcakesLabel.text = string.Empty + R.get.main.totalCupcake;
            SaveManager.singleton._totalCupcakes += _cupcakesCollected;
            SaveManager.singleton._minutesPourAd = DateTime.Now;
            SaveManager.singleton.SaveGame();
        }
    }

    /// <summary>
    /// Flips the saved auto-push mode, sizes the checkbox sprite to 68 when on and 61 when off, and
    /// reports the new mode before saving.
    /// </summary>
    public void SwitchToAutoPush()
    {

        SaveManager.singleton._modeAutoPush = !SaveManager.singleton._modeAutoPush;

        if (SaveManager.singleton._modeAutoPush)
        {
            _validationPushAutoGB.GetComponent<UIButton>().normalSprite = "validation";
            _validationPushAutoGB.GetComponent<UISprite>().height = 68;
            _validationPushAutoGB.GetComponent<UISprite>().width = 68;
            AnalyticsData._pushModeAsked = "Auto push";
        }
        else
        {
            _validationPushAutoGB.GetComponent<UIButton>().normalSprite = "case";
            _validationPushAutoGB.GetComponent<UISprite>().height = 61;
            _validationPushAutoGB.GetComponent<UISprite>().width = 61;
            AnalyticsData._pushModeAsked = "Manual push";
        }
        AnalyticsData._typeOfScene = Application.loadedLevelName;
        AnalyticsData._levelMax = SaveManager.singleton._maxLevelUnlocked;
        GetComponent<CustomTracking>().ChangePushMode();
        SaveManager.singleton.SaveGame();

    }
    /// <summary>
    /// Starts the movie on the OFCAD panel and makes the panel visible 0.25 s later; the panel is
    /// looked up again after the wait.
    /// </summary>
    IEnumerator delayOFCAD()
    {
        GameObject _adOFC = GameObject.Find("UI Root/OFCAD");
        _adOFC.GetComponent<MobileMoviePlayer>().Play();
        yield return new WaitForSeconds(0.25f);
        GameObject _adOFC2 = GameObject.Find("UI Root/OFCAD");
        _adOFC2.GetComponent<UIPanel>().alpha = 1;
    }
    /// <summary>
    /// Hides the OFCAD panel by setting its alpha to 0; the object stays active.
    /// </summary>
    public void CloseAdOFC()
    {
        GameObject _adOFC = GameObject.Find("UI Root/OFCAD");
        _adOFC.GetComponent<UIPanel>().alpha = 0;
    }
    /// <summary>
    /// Opens the fixed store URL with the platform's default handler, then hides the panel.
    /// </summary>
    public void DownloadAdOFC()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.telvonia.oscarflyingchicken");
        CloseAdOFC();
    }




}
