/*
 * Drives the level-selection menu. Awake wires up the scene's UI by path lookups and decides
 * whether to show tutorial, ad, rating, shop or Christmas popups. After that, public methods
 * called from buttons open level details, popups and shop panels, and start scene loads. Most
 * popups are shown and hidden with DOTween scale and alpha tweens rather than by activating
 * objects. Saved state lives in SaveManager.singleton, and the PersonalisationInformation
 * component carries the chosen level ID and inventory type into the next scene. Rewarded ads
 * alternate between Unity Ads and ChartBoosted._singleton, and counters in the save data decide
 * when an interstitial is due.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using System.Collections;
using DG.Tweening;
using ArabicSupport;



/// <summary>
/// One MonoBehaviour for the menu scene. Awake publishes it through _singleton and fills most of
/// the serialized fields below by scene lookups, so Inspector values for those fields are replaced
/// at startup.
/// </summary>
[System.Serializable]
public class MenuPrincipalManager : MonoBehaviour {


    /// <summary>
    /// _maxLevelUnlocked is copied from SaveManager in Awake. ActivatePlayableLevels treats it as
    /// the number of playable buttons, so button indices from this value upward get the locked
    /// sprite.
    /// </summary>
    [Header ("Levels settings ---------------")]
    public int _maxLevelUnlocked = 10;
    /// <summary>
    /// Level buttons tagged LevelButton, sorted by GameObject name. Their array index is used as
    /// the level position when buttons are locked.
    /// </summary>
    public GameObject[] _ListofButtons;
    public GameObject _levelMap;
    /// <summary>
    /// Scene name of the selected level. PlayLevel and the bundle loaders load it by this name, and
    /// it is also the key into SaveManager._levelObjectifs. ClosePopUpScreen resets it to an empty
    /// string.
    /// </summary>
    public string _lastButtonID;
    /// <summary>
    /// Number of cupcakes the player must hold before Update starts the lottery-ready particles.
    /// </summary>
    public int _lotteryCost = 100;
    public MoveObjectByTouch _LevelMapScriptMove;

    [Space (10)]
    [Header ("UI popup settings ---------------")]

    public GameObject _ExtraScreen;
    public string _TypeOfExtraContentName;

    [Space (10)]
    [Header ("MENU UI popup settings ---------------")]
    public GameObject _OptionsScreen;

    [Space (10)]
    [Header ("LoadingScreen settings ---------------")]
    public GameObject _LoadingScreen;
    /// <summary>
    /// Set only by the direct LoadLevelAsync path in PlayLevel. While it is non-null, Update adds
    /// each frame's time to _timeItTookToLoad and shows the total on _loadingTime.
    /// </summary>
    AsyncOperation async;
    public UILabel  _loadingTime;
    float _timeItTookToLoad;

    GameObject _winnerAngelo;

    PersonalisationInformation _informationContainerGameObject;
    AllUnlockableElements _allUnlockScripts;
    GPGManager _gpgManagerScript;

    [Space (10)]
    [Header ("Cupcakes label ---------------")]
    public UILabel _labelCupcakes;
    SaveManager _saveScript;



    [Space (10)]
    [Header ("Menu stars ---------------")]
    public GameObject _starMenu1;
    public GameObject _starMenu2;
    public GameObject _starMenu3;

     

    [Space (10)]
    [Header ("Level highscore ---------------")]
    public UILabel _bestLevelScore;
    public UILabel _bestLevelTime;

    [Space (10)]
    [Header ("Level highscore ---------------")]
    public UILabel _nameOfLevel;

    [Space (10)]
    [Header ("Menu Tweens ---------------")]
    public TweenScale _levelnameTween;
    public TweenScale _objectivesOfLevelTween;
    public TweenScale _scoreTween;
    public TweenAlpha _closeButtonLimitsTween;

    public TweenScale _optionsTween;
    public TweenAlpha _closeButtonLimitsOptionTween;

    UISprite _backPopupLoterie;
    UISprite _blackBackgroundLoterie;
    UILabel _labelPopupLoterie;
    UISprite _buttonPopupLoterie;
    UISprite _buttonLoterie;

    UISprite _buttonPopupVideo;
    UISprite _buttonPopupVideoClose;

    [Space (10)]
    [Header ("Menu FX ---------------")]
    public ParticleSystem _lotteryReady;

    int i = 1;

    /// <summary>
    /// Stops more than one scene change from starting after repeated taps. Every load path sets it
    /// as the load starts, and it is cleared only in the catch blocks where starting a bundle load
    /// throws.
    /// </summary>
    bool _askedForLoadingOnce;
    Purchaser _purchaser;

    [Space (10)]
    [Header ("Gameobjects to move ---------------")]
    public GameObject _cupcakesLabelGB;
    public GameObject _menuGB;
    public GameObject _achievmentGB;
    public GameObject _unlockGB;
    public GameObject _lotoGB;
    public GameObject _inventoryGB;
    public GameObject _winnerAngeloGB;

    [Space (10)]
    [Header ("Download assetBundle ---------------")]
    public GameObject _closeButtonDL;
    public GameObject _yesButtonDL;
    public GameObject _retryButtonDL;
    public GameObject _backgroundDL;
    public UILabel  _textDL;
    public GameObject _downloadingPopUpDl;
    public UILabel _downloadingPopUpTextDl;
    public GameObject _goButtonDL;
    public UILabel _downloadingText;
    public UILabel _downloadingTextLoadingScreen;

    bool doneOnceHere ;
    WWW download;



    public GameObject _buttonBuy;

    public GameObject _giftButton;
    public GameObject _playLevelButton;
    /// <summary>
    /// Cupcakes added so far by the MoreCupcakes count-up. The count-up stops when this reaches
    /// exactly 100.
    /// </summary>
    int _countCupcakesAnim;
    public GameObject _fxCupcakeSpentLocation;
    public GameObject _fxCupcakesPrefab;


    /// <summary>
    /// Level button last opened by LevelSelected. GetCupcakes asks it to refresh its gift
    /// notification after the gift is collected.
    /// </summary>
    GameObject _buttonSel;
    public GameObject _starEasy2;
    public GameObject _starEasy3;

    public GameObject _validationPushAutoGB;
    /// <summary>
    /// Text form ("True"/"False") of a cache check for one bundle version, written to the log in
    /// Awake.
    /// </summary>
    string _hashCode;
    string _hashCode2;

    public GameObject _GameCenterButton;

    public GameObject _darkBackgroundRate;
    public GameObject _backgroundRate;
    public GameObject _labelRate;


    public GameObject _darkBackgroundNP;
    public GameObject _backgroundNP;
    public GameObject _yesButtonNP;
    public GameObject _noButtonNP;
    public GameObject _labelTitleNP;
    public GameObject _labelNoAdsNP;
    public GameObject _labelAllLevelsNP;
    public GameObject _labelCharNP;
    public GameObject _labelMoreNP;

    public UILabel _newLevelsLbl;

    public GameObject _CyreDorButton;

    public GameObject _AdPanelSHOPN;
    public GameObject _littleHPanelSHOPN;
    public GameObject _mediumHPanelSHOPN;
    public GameObject _bigHPanelSHOPN;
    public GameObject _infiniteHPanelSHOPN;
    public GameObject _unlockGamePanelSHOPN;

    // Use ONLY in Awake() !!!
    public static MenuPrincipalManager _singleton;

	/// <summary>
	/// Runs once when the menu scene loads. It caches the scene objects, sets the start state of
	/// the popups, applies the ad, tutorial and layout rules, and reacts to save-data flags left by
	/// other scenes.
	/// </summary>
	private void Awake () {
        _singleton = this;
        Lang.Init();
        _downloadingTextLoadingScreen = GameObject.Find("LoadingScreen/Label").GetComponent<UILabel>();
        _winnerAngelo = GameObject.Find("WinnerAngelo");
        _winnerAngelo.SetActive(false);
        // FindGameObjectsWithTag returns objects in no guaranteed order, so sorting by name makes
        // the array order repeatable between launches.
        _ListofButtons = GameObject.FindGameObjectsWithTag("LevelButton").OrderBy(go => go.name).ToArray();
        _levelMap = GameObject.Find("levelMap");
        _ExtraScreen = GameObject.Find("ExtraScreen");
        _OptionsScreen = GameObject.Find("OptionsScreen");
        _LevelMapScriptMove = _levelMap.GetComponent<MoveObjectByTouch>();
        _LoadingScreen = GameObject.Find("LoadingScreen");
        // GameObject.Find cannot find inactive objects, so the loading screen is fetched while it
        // is still active and only then hidden. Its child label is reached through the transform
        // afterwards.
        _LoadingScreen.SetActive(false);
        _loadingTime = _LoadingScreen.transform.FindChild("LoadingTimeLabel").GetComponent<UILabel> ();
        _timeItTookToLoad = 0;
        _winnerAngelo.SetActive(true);
        _informationContainerGameObject = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        _allUnlockScripts = GameObject.Find("InformationContainer").GetComponent<AllUnlockableElements>();
        _labelCupcakes = GameObject.Find ("Cupackes/Label").GetComponent<UILabel> ();
        _labelCupcakes.text = "" + SaveManager.singleton._totalCupcakes;
        _saveScript = GameObject.Find ("InformationContainer").GetComponent<SaveManager> ();
        // After this line the local copy of the unlocked-level count no longer follows the save
        // data. UnlockUpToLevel16 and UnlockAllLevels reload the scene so that Awake reads it
        // again.
        _maxLevelUnlocked = _saveScript._maxLevelUnlocked;
        _starMenu1 = GameObject.Find ("ObjetivesOfLevel/Star1");
        _starMenu2 = GameObject.Find ("ObjetivesOfLevel/Star2");
        _starMenu3 = GameObject.Find ("ObjetivesOfLevel/Star3");
        // The objective stars start hidden, and LevelSelected shows only the ones the player has
        // earned.
        _starMenu1.SetActive (false);
        _starMenu2.SetActive (false);
        _starMenu3.SetActive (false);


        _bestLevelScore = GameObject.Find ("BestScore/Label").GetComponent<UILabel> ();
        _bestLevelTime = GameObject.Find ("BestTime/Label").GetComponent<UILabel> ();
        _nameOfLevel = GameObject.Find ("ExtraScreen/LevelName/Label").GetComponent<UILabel> ();

        _levelnameTween = GameObject.Find ("ExtraScreen/LevelName").GetComponent<TweenScale> ();
        _objectivesOfLevelTween = GameObject.Find ("ExtraScreen/ObjetivesOfLevel").GetComponent<TweenScale> ();
        _scoreTween = GameObject.Find ("ExtraScreen/Score").GetComponent<TweenScale> ();
        _closeButtonLimitsTween = GameObject.Find ("ExtraScreen/Close_ButtonLimits").GetComponent<TweenAlpha> ();

        _optionsTween = GameObject.Find ("OptionsScreen/BackgroundExtraScreen").GetComponent<TweenScale> ();
        _closeButtonLimitsOptionTween = GameObject.Find ("OptionsScreen/Close_ButtonLimits").GetComponent<TweenAlpha> ();

        _buttonLoterie = GameObject.Find ("MenuButtons/Loto").GetComponent<UISprite>();
        _backPopupLoterie = GameObject.Find ("PopupLoterie/BackgroundPopup").GetComponent<UISprite>();


        _labelPopupLoterie = GameObject.Find ("PopupLoterie/LabelLoterie").GetComponent<UILabel>();

        _buttonPopupLoterie = GameObject.Find ("PopupLoterie/ButtonLoterie").GetComponent<UISprite>();
        _blackBackgroundLoterie = GameObject.Find ("PopupLoterie/BlackBackground").GetComponent<UISprite>();

        _buttonPopupVideo = GameObject.Find ("PopupLoterie/ButtonVideo").GetComponent<UISprite> ();
        _buttonPopupVideoClose = GameObject.Find ("PopupLoterie/ButtonClose").GetComponent<UISprite> ();

        _popUpChristmasBackground = GameObject.Find ("PopupChristmas/BackgroundPopup");
        _popUpChristmasDark = GameObject.Find ("PopupChristmas/BlackBackground");
        _popUpChristmasFBButton = GameObject.Find ("PopupChristmas/ButtonFacebook");
        _popUpChristmasCloseButton = GameObject.Find ("PopupChristmas/ButtonClose");
        _popUpChristmasHat = GameObject.Find ("PopupChristmas/christmas");
        _popUpChristmasLike = GameObject.Find ("PopupChristmas/like");
        _popUpChristmasLabel = GameObject.Find ("PopupChristmas/Label");

        // The lottery popup starts scaled to 0.4, and its buttons are made fully transparent by
        // zero-duration alpha tweens. ShowPopupLoterie and ShowPopupVideo can then grow and fade
        // them in. The dark backdrop's sprite and UIButton stay disabled until a popup opens.
        _backPopupLoterie.transform.localScale = new Vector3(0.4f, 0.4f,0.4f);
        _buttonPopupLoterie.transform.localScale = new Vector3(0.4f, 0.4f,0.4f);
        DOTween.ToAlpha(() => _buttonPopupLoterie.color, x => _buttonPopupLoterie.color = x, 0, 0);
        DOTween.ToAlpha(() => _buttonPopupVideo.color, x => _buttonPopupVideo.color = x, 0, 0);
        DOTween.ToAlpha(() => _buttonPopupVideoClose.color, x => _buttonPopupVideoClose.color = x, 0, 0);
        _blackBackgroundLoterie.GetComponent<UIButton>().enabled = false;
        _blackBackgroundLoterie.enabled = false;

        //GERER BOUTON LOTO
        if(_saveScript._tutoGetLola <= 1)
        {
            // While the tutorial step is 0 or 1, the lottery button is invisible. At step 1 the
            // lottery popup opens 1.2 seconds after load. Update starts the ready particles only
            // at step 2.
            _buttonLoterie.alpha = 0;
            if(_saveScript._tutoGetLola == 1)
            {
                DOVirtual.DelayedCall(1.2f, ShowPopupLoterie);
            }
        }
        //GERER PUB INTER
        bool interShown = false;
        // First interstitial rule. It is due when _videoEndLevel reaches 3 or _videoStartLevel
        // reaches 6. It fires only for non-premium players who have played a game since launch,
        // and only when the "lottery" placement is ready. It resets both counters and shows
        // "inter15", or ChartBoosted's interstitial if "inter15" is not ready. Example: end=3,
        // start=0 qualifies; end=2, start=5 does not.
        if(_saveScript._videoEndLevel >=3 || _saveScript._videoStartLevel >= 6)
        {
            if(!SaveManager.singleton._completeLevelUnlocked && UnityEngine.Advertisements.Advertisement.IsReady("lottery") && SaveManager.singleton._doneOneGameAfterStart)
            {
                _saveScript._videoEndLevel = 0;
                _saveScript._videoStartLevel = 0;
                if(UnityEngine.Advertisements.Advertisement.IsReady("inter15"))
                {
                    UnityEngine.Advertisements.Advertisement.Show("inter15");
                }
                else
                {
                    ChartBoosted._singleton.ShowInter();   
                }
                interShown = true;
            }
        }
        // interShown stops the second rule from showing another interstitial in the same Awake.
        // This rule needs _videoEndLevelInter30 at 6 or more, or _videoStartLevelInter30 at 30 or
        // more, plus more than 6 unlocked levels. It resets only its own two counters.
        if(!interShown && (_saveScript._videoEndLevelInter30 >=6  || _saveScript._videoStartLevelInter30 >= 30))
        {
            if(!SaveManager.singleton._completeLevelUnlocked && _saveScript._maxLevelUnlocked > 6 && UnityEngine.Advertisements.Advertisement.IsReady("lottery") && SaveManager.singleton._doneOneGameAfterStart)
            {
                _saveScript._videoEndLevelInter30 = 0;
                _saveScript._videoStartLevelInter30 = 0;
                if(UnityEngine.Advertisements.Advertisement.IsReady("inter30"))
                {
                    UnityEngine.Advertisements.Advertisement.Show("inter30");
                }
                else
                {
                    ChartBoosted._singleton.ShowInter();   
                }
            }
        }

        _lotteryReady = GameObject.Find ("MenuButtons/Loto/lottoPulse").GetComponent<ParticleSystem>();


        _purchaser = GameObject.Find ("InformationContainer").GetComponent<Purchaser> ();

        Debug.Log (Camera.main.aspect);
        // When the aspect ratio is at or below 1.55, the corner buttons move to fixed local
        // positions. That covers 4:3 (about 1.33) and 3:2 (1.5). A 16:9 screen (about 1.78) keeps
        // the scene layout.
        if(Camera.main.aspect <= 1.55f){
            _cupcakesLabelGB.transform.localPosition = new Vector3 (-947, 300, 65); 
            _menuGB.transform.localPosition = new Vector3 (-260, 302, 65); 
            _achievmentGB.transform.localPosition = new Vector3 (-356, 302, 65); 
            _unlockGB.transform.localPosition = new Vector3 (-166, 302, 65); 
            _lotoGB.transform.localPosition = new Vector3 (-215, -263, 65); 
            _inventoryGB.transform.localPosition = new Vector3 (-910, -263, 65); 
            _winnerAngeloGB.transform.localPosition = new Vector3 (-1018, -308, -300); 
        }

        //LOTERIE PREMIUM
        if(SaveManager.singleton._completeLevelUnlocked)
        {
            // Premium players, who have all content unlocked, get no lottery button.
            _lotoGB.SetActive(false);
        }


        //DOWNLOAD ASSETBUNDLE
        _closeButtonDL = GameObject.Find("PanelErrorDownloading/Close");
        _yesButtonDL = GameObject.Find("PanelErrorDownloading/Yes");
        _retryButtonDL = GameObject.Find("PanelErrorDownloading/RetryDownloadingPackage");
        _backgroundDL = GameObject.Find("PanelErrorDownloading/Background");
        _textDL = GameObject.Find("PanelErrorDownloading/Background/LabelConnectToInternet").GetComponent<UILabel>();
        _downloadingPopUpDl = GameObject.Find("DownloadScreen/DownloadingPopUp");
        _downloadingPopUpTextDl = GameObject.Find("DownloadScreen/DownloadingPopUp/Text").GetComponent<UILabel>();
        _goButtonDL = GameObject.Find("DownloadScreen/Go");


   
        // Each check asks Unity's cache whether a particular version of a bundle, identified by a
        // fixed Hash128, is stored. The result is kept as text for the log below.
        _hashCode = "" + Caching.IsVersionCached("scenesm2m3", Hash128.Parse("74f7523691374abbcd8b1caa9dcf6769"));
        _hashCode2 = "" + Caching.IsVersionCached("scenesm4m5", Hash128.Parse("0893efd3fb9e960fd5d29ece3d4aa1f7"));
        // Hard-coded build version string, compared with the version last saved.
        SaveManager.singleton._actualVersion = "622";

            Debug.Log ("HASCODE  >>>"+_hashCode );
        // When the version changes, the whole asset-bundle cache is cleared and both download
        // prompts are re-armed, so PlayLevel asks again before loading bundle levels. The new
        // version is then saved, so this block runs once per change.
        if(SaveManager.singleton._actualVersion != SaveManager.singleton._savedVersion)
        {
            Caching.CleanCache();
            Caching.CleanCache();
            SaveManager.singleton._askedToDownloadM2M3Once = false;
            SaveManager.singleton._askedToDownloadM4M5Once = false;
            SaveManager.singleton._savedVersion = SaveManager.singleton._actualVersion;
            SaveManager.singleton.SaveGame();
        }

        // Debug label that shows the build version and whether each bundle is cached for one fixed
        // hash.
        GameObject.Find("BundleVersion").GetComponent<UILabel>().text = "- 622: " + Caching.IsVersionCached("scenesm2m3", Hash128.Parse("ba61c99d43548f2e5c032c2f862ed306")) + " NON-PREMIUM " + Caching.IsVersionCached("scenesm4m5", Hash128.Parse("ba61c99d43548f2e5c032c2f862ed306"));


		// Resets the level-selection flag on the shared container each time this scene starts.
		_informationContainerGameObject.GetComponent<PersonalisationInformation>()._doneOnceLevelSelection = false;

        // Once more than 5 levels are unlocked and the player has never been asked, the rating
        // screen opens 1.5 seconds after load through OpenScreen.
        if(SaveManager.singleton._maxLevelUnlocked > 5 && !SaveManager.singleton._askedForRating)
        {
            StartCoroutine(OpenScreen());
        }

        _newLevelsLbl.text = Lang.Get("NewLevels");

        // The extra button is shown only when the current language code is "de" (German).
        if(Lang.currentLang == "de")
        {
            _CyreDorButton.SetActive(true);
        }


        _AdPanelSHOPN = GameObject.Find("UI Root/PopAchatNonPremium/ADPanel");
        _littleHPanelSHOPN = GameObject.Find("UI Root/PopAchatNonPremium/littleHPanel");
        _mediumHPanelSHOPN = GameObject.Find("UI Root/PopAchatNonPremium/MediumHPanel");
        _bigHPanelSHOPN = GameObject.Find("UI Root/PopAchatNonPremium/bigHPanel");
        _infiniteHPanelSHOPN = GameObject.Find("UI Root/PopAchatNonPremium/infiniteHPanel");
        _unlockGamePanelSHOPN = GameObject.Find("UI Root/PopAchatNonPremium/unlockAllGame");


        // Another scene can leave a flag asking for the shop to open on arrival. The flag is
        // cleared here so the shop opens once per request.
        if(SaveManager.singleton._launchedShopOnceAfterFail)
        {
            OpenNewShop();
            SaveManager.singleton._launchedShopOnceAfterFail = false;
        }


        // Until the player has liked the page, the Christmas popup grows in over a 75% dark
        // backdrop. Its parts start with staggered delays from 0.35 s to 0.6 s.
        if(!SaveManager.singleton._likedFacebookPage)
        {
            _popUpChristmasBackground.transform.DOScale(1,0.25f).SetEase(Ease.OutSine);
            DOTween.ToAlpha(() => _popUpChristmasDark.GetComponent<UISprite>().color, x => _popUpChristmasDark.GetComponent<UISprite>().color = x, 0.75f, 0.25f);
            _popUpChristmasFBButton.transform.DOScale(1,0.25f).SetEase(Ease.OutElastic).SetDelay(0.5f);
            _popUpChristmasCloseButton.transform.DOScale(1,0.25f).SetEase(Ease.OutElastic).SetDelay(0.6f);
            _popUpChristmasHat.transform.DOScale(1,0.25f).SetEase(Ease.OutElastic).SetDelay(0.45f);
            _popUpChristmasLike.transform.DOScale(1,0.25f).SetEase(Ease.OutElastic).SetDelay(0.35f);
            _popUpChristmasLabel.transform.DOScale(1,0.25f).SetEase(Ease.OutElastic).SetDelay(0.4f);
        }

    }


    // Use this for initialization
    void Start () {

    }

    /// <summary>
    /// Coroutine that plays a full-screen movie with hidden controls and writes log lines before
    /// playback and after a 2-second wait.
    /// </summary>
    IEnumerator CoroutinePlayMovie () {
        Debug.Log ("START VIDEO");
        Debug.Log (Handheld.PlayFullScreenMovie ("caca", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill));

        Handheld.PlayFullScreenMovie ("caca", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);

        yield return new WaitForSeconds (2);
        Debug.Log ("STOP VIDEO");

    }

    /// <summary>
    /// Sets the saved maximum to 15 and reloads LevelSelection, so Awake reads the new value and
    /// the buttons are rebuilt.
    /// </summary>
    public void UnlockUpToLevel16 ()
    {

        SaveManager.singleton._maxLevelUnlocked = 15;
        SceneManager.LoadScene ("LevelSelection");
    }
    // Update is called once per frame
    void Update () {

        // The manager destroys itself when the loaded scene is not LevelSelection. The same check
        // repeats further down after the other per-frame work.
        if(Application.loadedLevelName != "LevelSelection")
        {
            Destroy(gameObject);
        }
        // Shop buttons for purchases the player already owns are disabled every frame. A purchase
        // made while the shop is open therefore greys out its button on the next frame.
        if (SaveManager.singleton._completeLevelUnlocked) {
            _unlockGamePanelSHOPN.GetComponentInChildren<UIButton> ().isEnabled = false;
        }

        if (SaveManager.singleton._hasInfiniteLifes) {
            _infiniteHPanelSHOPN.GetComponentInChildren<UIButton> ().isEnabled = false;

        }

        // The GPGManager lookup is retried each frame until it succeeds. The leaderboard,
        // achievement and login methods use this reference.
        if (_gpgManagerScript == null) {
            _gpgManagerScript = GameObject.Find ("InformationContainer").GetComponent<GPGManager> ();
        }


        if (async != null) {
            Debug.Log (_timeItTookToLoad);
            _timeItTookToLoad += Time.deltaTime;
            _loadingTime.text = "time: " + _timeItTookToLoad; 

        }

        // The lottery-ready particles start when this scene is loaded, the tutorial is at step 2
        // and the player can afford _lotteryCost. The isPlaying check stops the effect from
        // restarting every frame.
        if (Application.loadedLevelName == "LevelSelection" && SaveManager.singleton._totalCupcakes >= _lotteryCost && SaveManager.singleton._tutoGetLola == 2) {
            if (!_lotteryReady.isPlaying) {
                _lotteryReady.Play ();

            }
        }

        if(Application.loadedLevelName != "LevelSelection")
        {
            Destroy(gameObject);
        }

            if(Application.loadedLevelName == "LevelSelection")
            {
                // Bundle download progress is read from SaveManager as a percent. Values above
                // 0.01 and not equal to 100 show "Downloading: N%", with the fraction cut off
                // (42.7 shows as 42%). Exactly 100 switches the text to "Loading...".
                if(  SaveManager.singleton._progressBar > 0.01f && SaveManager.singleton._progressBar != 100 )
                {
                    _downloadingTextLoadingScreen.text = "Downloading: " + (int)(SaveManager.singleton._progressBar) +"%";
                }
                if(SaveManager.singleton._progressBar == 100 )
                {
                    _downloadingTextLoadingScreen.text = "Loading..." ;
                }
            }
    }

    /// <summary>
    /// Opens the detail popup for a level button, unless that button's UIButton uses the locked
    /// sprite. In the locked case, the tap is tracked as a purchase prompt and the shop opens
    /// instead. Otherwise the popup tweens play, earned stars appear, saved scores are filled in,
    /// and the play or gift button is chosen.
    /// </summary>
    public void LevelSelected (GameObject _ButtonClicked) {

		if (_ButtonClicked.GetComponentInChildren<UIButton>().normalSprite != "button_map_locked") {
			_buttonSel = _ButtonClicked;
			_levelnameTween.enabled = true;
			_objectivesOfLevelTween.enabled = true;
			_scoreTween.enabled = true;
			_closeButtonLimitsTween.enabled = true;

			// StopAllCoroutines stops every coroutine on this component, including MoreCupcakes
			// and OpenScreen. It cancels a pending StarDisparitionDelay from an earlier close,
			// which would otherwise hide the stars shown here once its 0.5 s wait ends.
			StopAllCoroutines ();
			_starMenu1.SetActive (false);
			_starMenu2.SetActive (false);
			_starMenu3.SetActive (false);
			_bestLevelScore.text = "0";
			// _levelID here is the scene name. _buttonLevelID is the number that PlayLevel uses to
			// route bundle loads and that indexes the high-score, time and gift tables.
			_lastButtonID = _ButtonClicked.GetComponent<ButtonIdentifier> ()._levelID;
            _informationContainerGameObject._levelID = _ButtonClicked.GetComponent<ButtonIdentifier>()._buttonLevelID;


			// _levelObjectifs maps the scene name to three flags, one for each objective star.
			if (_saveScript._levelObjectifs [_lastButtonID] [0]) {
				_starMenu1.SetActive (true);
			}
			if (_saveScript._levelObjectifs [_lastButtonID] [1]) {

				_starMenu2.SetActive (true);
			}
			if (_saveScript._levelObjectifs [_lastButtonID] [2]) {
				_starMenu3.SetActive (true);
			}	

			// In "easy" mode the second and third easy stars appear at full scale at once, and in
			// "hard" mode they are hidden. Any other mode leaves them as they were.
			if (SaveManager.singleton._gameMode == "easy") {
				_starEasy2.transform.DOScale (1, 0);
				_starEasy3.transform.DOScale (1, 0);
			}
			if (SaveManager.singleton._gameMode == "hard") {
				_starEasy2.transform.DOScale (0, 0);
				_starEasy3.transform.DOScale (0, 0);
			}

			_nameOfLevel.text = _ButtonClicked.GetComponent<ButtonIdentifier> ()._levelName;

			// Dragging the map is disabled while the popup is open. ClosePopUpScreen and the
			// download prompt's close re-enable it.
			_LevelMapScriptMove.enabled = false;
            _informationContainerGameObject.GetComponent<PersonalisationInformation>()._lastLevelPlayedID = _ButtonClicked.GetComponent<ButtonIdentifier>()._buttonLevelID;
            _gpgManagerScript._levelLeaderBoardID = _ButtonClicked.GetComponent<ButtonIdentifier>()._leaderboardID;

			// The label was set to "0" above, so this always fills it from the saved high score
			// for the level.
			if (_bestLevelScore.text == "0")
				_bestLevelScore.text = "" + SaveManager.singleton._personalHighScoreOftheLevel [_informationContainerGameObject.GetComponent<PersonalisationInformation> ()._lastLevelPlayedID];
			
			_bestLevelTime.text = "" + SaveManager.singleton._personalTimeOftheLevel [_informationContainerGameObject.GetComponent<PersonalisationInformation> ()._lastLevelPlayedID];



			// When all three objectives are met and the level's gift has not been collected, the
			// gift button replaces the play button: instant scale 2 for the shown button, 0 for
			// the hidden one. Otherwise the play button is shown.
			if (_saveScript._levelObjectifs [_lastButtonID] [0] && _saveScript._levelObjectifs [_lastButtonID] [1] && _saveScript._levelObjectifs [_lastButtonID] [2] && SaveManager.singleton._giftParLevelCollected[_ButtonClicked.GetComponent<ButtonIdentifier>()._buttonLevelID] == false) {
				_playLevelButton.transform.DOScale(0, 0);
				_giftButton.transform.DOScale(2, 0);
			} else {
				_playLevelButton.transform.DOScale(2, 0);
				_giftButton.transform.DOScale(0, 0);

			}



		} else {
            GetComponent<CustomTracking>().PopUpAchat("Boutton map lock");
            OpenNewShop();
		}
                



    }
    /// <summary>
    /// Collects the gift for the last opened level. It starts the cupcake count-up, spawns the
    /// spend effect at its anchor, swaps the gift button back to play, marks the gift collected and
    /// saves. The count-up keeps adding cupcakes after this method returns.
    /// </summary>
    public void GetCupcakes()
    {
        _countCupcakesAnim = 0;
        StartCoroutine(MoreCupcakes());
        GameObject FXCUPGO = GameObject.Instantiate (_fxCupcakesPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        // Setting the parent before resetting scale and position places the effect exactly on the
        // anchor, at its normal size.
        FXCUPGO.transform.parent = _fxCupcakeSpentLocation.transform;
        FXCUPGO.transform.localScale = Vector3.one;
        FXCUPGO.transform.localPosition = Vector3.zero;

        _playLevelButton.transform.DOScale(2, 0.15f).SetEase(Ease.OutSine).SetDelay(0.25f);
        _giftButton.transform.DOScale(0, 0.15f).SetEase(Ease.InOutSine).SetDelay(0.1f);
        SaveManager.singleton._giftParLevelCollected[_informationContainerGameObject.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] = true;
        SaveManager.singleton.SaveGame();
        _buttonSel.GetComponent<ButtonIdentifier>().CheckNotifGift();
    }

    /// <summary>
    /// Each run adds 5 cupcakes, waits 0.1 s, adds 5 more, then starts itself again until the
    /// counter reaches 100. That gives ten runs and 100 cupcakes over about one second, with the
    /// label updated after every step. GetCupcakes resets the counter to 0 first, which lets the
    /// exact check land on 100.
    /// </summary>
    IEnumerator MoreCupcakes()
    {
        _countCupcakesAnim+= 5;
        SaveManager.singleton._totalCupcakes += 5;
        _labelCupcakes.text = "" + SaveManager.singleton._totalCupcakes;

        yield return new WaitForSeconds(0.1f);

        _countCupcakesAnim+= 5;
        SaveManager.singleton._totalCupcakes += 5;
        _labelCupcakes.text = "" + SaveManager.singleton._totalCupcakes;
        if(_countCupcakesAnim != 100)
        {
            StartCoroutine(MoreCupcakes());
        }
    }

    /// <summary>
    /// Shows the lottery popup to non-premium players. The background scales from 0.4 to 1 with
    /// OutBack, the text fades in after 0.35 s, and the lottery button grows and fades in after 0.6
    /// s. The backdrop sprite and its button are enabled so the backdrop is visible and takes taps.
    /// </summary>
    public void ShowPopupLoterie()
    {
        _labelPopupLoterie.text = Lang.Get ("LabelLoterie");
        if (!SaveManager.singleton._completeLevelUnlocked)
        {
            
			_backPopupLoterie.transform.DOScale(1, 0.35f).SetEase(Ease.OutBack);
			DOTween.ToAlpha(() => _backPopupLoterie.color, x => _backPopupLoterie.color = x, 1, 0.25f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(() => _labelPopupLoterie.color, x => _labelPopupLoterie.color = x, 1, 0.25f).SetDelay(0.35f).SetEase(Ease.OutSine);

			_blackBackgroundLoterie.enabled = true;
			_buttonPopupLoterie.transform.DOScale(1, 0.35f).SetEase(Ease.OutBack).SetDelay(0.6f);
			DOTween.ToAlpha(() => _buttonPopupLoterie.color, x => _buttonPopupLoterie.color = x, 1, 0.25f).SetDelay(0.6f).SetEase(Ease.OutSine);
		    _blackBackgroundLoterie.transform.GetComponent<UIButton>().enabled = true;
        }

    }

    /// <summary>
    /// Same reveal as ShowPopupLoterie, but with the video text and the video and close buttons
    /// instead of the lottery button. ClosePopupVideo reverses it.
    /// </summary>
    public void ShowPopupVideo()
    {
        if (!SaveManager.singleton._completeLevelUnlocked)
        {
            _labelPopupLoterie.text = Lang.Get ("LabelPopupVideo");
            _backPopupLoterie.transform.DOScale(1, 0.35f).SetEase(Ease.OutBack);
            DOTween.ToAlpha(() => _backPopupLoterie.color, x => _backPopupLoterie.color = x, 1, 0.25f).SetEase(Ease.OutSine);
            DOTween.ToAlpha(() => _labelPopupLoterie.color, x => _labelPopupLoterie.color = x, 1, 0.25f).SetDelay(0.35f).SetEase(Ease.OutSine);


            _blackBackgroundLoterie.enabled = true;
            _buttonPopupVideo.transform.DOScale(1, 0.35f).SetEase(Ease.OutBack).SetDelay(0.6f);
            DOTween.ToAlpha(() => _buttonPopupVideo.color, x => _buttonPopupVideo.color = x, 1, 0.25f).SetDelay(0.6f).SetEase(Ease.OutSine);

            _buttonPopupVideoClose.enabled = true;
            _buttonPopupVideoClose.transform.DOScale(1, 0.35f).SetEase(Ease.OutBack).SetDelay(0.6f);
            DOTween.ToAlpha(() => _buttonPopupVideoClose.color, x => _buttonPopupVideoClose.color = x, 1, 0.25f).SetDelay(0.6f).SetEase(Ease.OutSine);
            _blackBackgroundLoterie.transform.GetComponent<UIButton>().enabled = true;
        }
    }

    /// <summary>
    /// Closes the level popup. It re-enables the same tweens LevelSelected starts, clears the
    /// selected scene name and restores map dragging. It also resets the play button's scale after
    /// 0.15 s and clears the stars and scores after 0.5 s through StarDisparitionDelay.
    /// </summary>
    public void ClosePopUpScreen () {
        _lastButtonID = "";
        _levelnameTween.enabled = true;
        _objectivesOfLevelTween.enabled = true;
        _scoreTween.enabled = true;
        _closeButtonLimitsTween.enabled = true;
        _LevelMapScriptMove.enabled = true;
        _playLevelButton.transform.DOScale(2, 0).SetDelay(0.15f);
        StartCoroutine (StarDisparitionDelay ());
		
    }

    /// <summary>
    /// Relies on the GPGManager reference that Update looks up.
    /// </summary>
    public void ShowLeaderBoardOfGPG(){
        Debug.Log("show leader board");
        _gpgManagerScript.ShowLeaderBoardUI();

    }
    public void ShowAchievementsrBoardOfGPG(){
        Debug.Log("show achievments board");
        _gpgManagerScript.ShowAchievements();

    }

    public void LogINGPG()
    {
        _gpgManagerScript.LogIn();
    }


    /// <summary>
    /// Matches the auto-push checkbox to the saved setting: a 73 px tick when on, a 61 px empty box
    /// when off. It then plays the options tweens and locks map dragging.
    /// </summary>
    public void PopInMenu () {

        if(SaveManager.singleton._modeAutoPush)
        {
            _validationPushAutoGB.GetComponent<UIButton>().normalSprite = "validation";
            _validationPushAutoGB.GetComponent<UISprite>().height = 73;
            _validationPushAutoGB.GetComponent<UISprite>().width = 73;
        }
        else
        {
            _validationPushAutoGB.GetComponent<UIButton>().normalSprite = "case";
            _validationPushAutoGB.GetComponent<UISprite>().height = 61;
            _validationPushAutoGB.GetComponent<UISprite>().width = 61;
        }
        _optionsTween.enabled = true;
        _closeButtonLimitsOptionTween.enabled = true;
        _LevelMapScriptMove.enabled = false;
    }

    /// <summary>
    /// Plays the options tweens again and gives map dragging back to the player.
    /// </summary>
    public void PopOutMenu () {
        _optionsTween.enabled = true;
        _closeButtonLimitsOptionTween.enabled = true;
        _LevelMapScriptMove.enabled = true;
    }

    /// <summary>
    /// Needs at least one heart; with none, it opens the shop and closes the popup instead. Level
    /// IDs below 16 load the scene by name. IDs 16 to 30 load from the "scenesm2m3" bundle, and 31
    /// or more from "scenesm4m5". Bundle levels load only once the player has agreed to download;
    /// otherwise the download prompt opens. Example: ID 20 with agreement loads through LoadScenes
    /// from scenesm2m3.
    /// </summary>
    public void PlayLevel () {

        if(SaveManager.singleton._heartsCount >= 1)
        {
            if (!_askedForLoadingOnce && _informationContainerGameObject._levelID < 16 ) {
                _askedForLoadingOnce = true;
                _LoadingScreen.SetActive (true);
                // Levels below 16 load asynchronously, and the handle lets Update show the elapsed
                // load time.
                async = Application.LoadLevelAsync (_lastButtonID);
            }
            else if( _informationContainerGameObject._levelID >= 16 && !_askedForLoadingOnce && _informationContainerGameObject._levelID < 31 ){


                if(SaveManager.singleton._askedToDownloadM2M3Once)
                {
                    // The catch only sees exceptions thrown while LoadScenes is set up and its
                    // coroutine runs up to its first yield. Failures after that do not come back
                    // here. On failure the loading screen is hidden, the guard is re-armed, the
                    // popup closes and the error popup opens.
                    try
                    {
                        GetComponent<LoadScenes>().sceneAssetBundle = "scenesm2m3";
                        GetComponent<LoadScenes>().sceneName = _lastButtonID;
                        GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());
                        _LoadingScreen.SetActive (true);
                        _askedForLoadingOnce = true;
                    }
                    catch
                    {
                        _LoadingScreen.SetActive (false);
                        _askedForLoadingOnce = false;
                        ClosePopUpScreen();
                        DownloadNewContentOpen();
                    }
                }
                else
                {
                    AskForNewLevelsToBeDownloaded();
                }
            }

            else if( _informationContainerGameObject._levelID >= 31 && !_askedForLoadingOnce )
            {
                // Same flow as the 16 to 30 range, for IDs of 31 or more using the "scenesm4m5"
                // bundle and its own agreement flag.
                if(SaveManager.singleton._askedToDownloadM4M5Once)
                {
                    try
                    {
                        GetComponent<LoadScenes>().sceneAssetBundle = "scenesm4m5";
                        GetComponent<LoadScenes>().sceneName = _lastButtonID;
                        GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());
                        _LoadingScreen.SetActive (true);
                        _askedForLoadingOnce = true;
                    }
                    catch
                    {
                        _LoadingScreen.SetActive (false);
                        _askedForLoadingOnce = false;
                        ClosePopUpScreen();
                        DownloadNewContentOpen();
                    }
                }
                else
                {
                    AskForNewLevelsToBeDownloaded();
                }
            }
            
        }
        else
        {
            OpenNewShop();
            ClosePopUpScreen();
        }

    }

    /// <summary>
    /// Error popup: the retry button, background and localized error text scale and fade in over
    /// 0.15 s. DownloadNewContentClose reverses each step.
    /// </summary>
    public void DownloadNewContentOpen()
    {

        _retryButtonDL.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _retryButtonDL.GetComponent<UISprite>().color, x => _retryButtonDL.GetComponent<UISprite>().color = x, 1, 0.15f).SetEase(Ease.OutSine);


        _backgroundDL.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _backgroundDL.GetComponent<UISprite>().color, x => _backgroundDL.GetComponent<UISprite>().color = x, 1, 0.15f).SetEase(Ease.OutSine);

        _textDL.text = Lang.Get ("PopupDownloadError");
        _textDL.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _textDL.color, x => _textDL.color = x, 1, 0.15f).SetEase(Ease.OutSine);


    }

    public void DownloadNewContentClose()
    {

        _retryButtonDL.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _retryButtonDL.GetComponent<UISprite>().color, x => _retryButtonDL.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.OutSine);


        _backgroundDL.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _backgroundDL.GetComponent<UISprite>().color, x => _backgroundDL.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.OutSine);


        _textDL.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _textDL.color, x => _textDL.color = x, 0, 0.15f).SetEase(Ease.OutSine);
    }

    /// <summary>
    /// Download prompt: the yes and close buttons, background and localized prompt text scale and
    /// fade in over 0.15 s.
    /// </summary>
    public void AskForNewLevelsToBeDownloaded()
    {
        _yesButtonDL.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _yesButtonDL.GetComponent<UISprite>().color, x => _yesButtonDL.GetComponent<UISprite>().color = x, 1, 0.15f).SetEase(Ease.OutSine);

        _closeButtonDL.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _closeButtonDL.GetComponent<UISprite>().color, x => _closeButtonDL.GetComponent<UISprite>().color = x, 1, 0.15f).SetEase(Ease.OutSine);

        _backgroundDL.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _backgroundDL.GetComponent<UISprite>().color, x => _backgroundDL.GetComponent<UISprite>().color = x, 1, 0.15f).SetEase(Ease.OutSine);

        _textDL.text = Lang.Get ("PopupDownload");
        _textDL.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _textDL.color, x => _textDL.color = x, 1, 0.15f).SetEase(Ease.OutSine);
    }

    /// <summary>
    /// Closing the prompt restores map dragging and disables the yes and close UIButtons as they
    /// shrink and fade. It also fades the dark screen, found by path, to transparent.
    /// </summary>
    public void AskForNewLevelsToBeDownloadedClose()
    {
        _LevelMapScriptMove.enabled = true;

        _yesButtonDL.GetComponent<UIButton>().enabled = false;
        _yesButtonDL.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _yesButtonDL.GetComponent<UISprite>().color, x => _yesButtonDL.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.OutSine);

        _closeButtonDL.GetComponent<UIButton>().enabled = false;
        _closeButtonDL.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _closeButtonDL.GetComponent<UISprite>().color, x => _closeButtonDL.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.OutSine);


        _backgroundDL.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _backgroundDL.GetComponent<UISprite>().color, x => _backgroundDL.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.OutSine);
    
        _textDL.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _textDL.color, x => _textDL.color = x, 0, 0.15f).SetEase(Ease.OutSine);

        GameObject darkScreen = GameObject.Find("PanelErrorDownloading/Background/DarkScreen");
        DOTween.ToAlpha(() => darkScreen.GetComponent<UISprite>().color, x => darkScreen.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.OutSine);
    }

    /// <summary>
    /// First-time bundle load after the player agrees. For the range the selected level falls in,
    /// it loads the scene from the matching bundle and sets the agreement flag, so PlayLevel loads
    /// directly next time. The flag is reset if starting the load throws. IDs below 16 match
    /// neither branch, so nothing happens for them.
    /// </summary>
    public void DownloadLevelsBundle()
    {
        if(_informationContainerGameObject._levelID >= 16 && !SaveManager.singleton._askedToDownloadM2M3Once && _informationContainerGameObject._levelID < 31){

            try
            {
                GetComponent<LoadScenes>().sceneAssetBundle = "scenesm2m3";
                GetComponent<LoadScenes>().sceneName = _lastButtonID;
                GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());
                _LoadingScreen.SetActive (true);
                _askedForLoadingOnce = true;
                SaveManager.singleton._askedToDownloadM2M3Once = true;
            }
            catch{
                _LoadingScreen.SetActive (false);
                _askedForLoadingOnce = false;
                ClosePopUpScreen();
                DownloadNewContentOpen();

                SaveManager.singleton._askedToDownloadM2M3Once = false;
            }
        }

        if(!SaveManager.singleton._askedToDownloadM4M5Once && _informationContainerGameObject._levelID >= 31){

            try
            {
                GetComponent<LoadScenes>().sceneAssetBundle = "scenesm4m5";
                GetComponent<LoadScenes>().sceneName = _lastButtonID;
                GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());
                _LoadingScreen.SetActive (true);
                _askedForLoadingOnce = true;
                SaveManager.singleton._askedToDownloadM4M5Once = true;

            }
            catch{
                _LoadingScreen.SetActive (false);
                _askedForLoadingOnce = false;
                ClosePopUpScreen();
                DownloadNewContentOpen();
                SaveManager.singleton._askedToDownloadM4M5Once = false;
            }
        }
    }

    /// <summary>
    /// Hides the downloading popup and Go button, disables Go so it ignores taps, and saves the
    /// game.
    /// </summary>
    public void CloseDownloading()
    {
        Debug.Log ("CloseEverything");
        _goButtonDL.GetComponent<UIButton>().enabled = false;
        _downloadingPopUpDl.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _downloadingPopUpDl.GetComponent<UISprite>().color, x => _downloadingPopUpDl.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.OutSine);


        _goButtonDL.transform.DOScale(0, 0.15f).SetEase(Ease.OutBack);
        DOTween.ToAlpha(() => _goButtonDL.GetComponent<UISprite>().color, x => _goButtonDL.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.OutSine);

        SaveManager.singleton.SaveGame();
    }

    /// <summary>
    /// Reads the buttons again in name order. For each index from _maxLevelUnlocked to the end, it
    /// sets the child sprite named like the button to the locked sprite and clears the button's
    /// label. Example: with 10 unlocked and 45 buttons, indices 10 to 44 (the 11th button onward)
    /// are locked.
    /// </summary>
    public void ActivatePlayableLevels()
    {
        _ListofButtons = GameObject.FindGameObjectsWithTag("LevelButton").OrderBy(go => go.name).ToArray();
        for (int levelIndex = _maxLevelUnlocked; levelIndex < _ListofButtons.Length; levelIndex++) {
            _ListofButtons [levelIndex].transform.FindChild (_ListofButtons [levelIndex].name).GetComponent<UISprite> ().spriteName = "button_map_locked";
            _ListofButtons[levelIndex].GetComponentInChildren<UILabel>().text = "";
        }

    }

    /// <summary>
    /// Calls CheckMode on every level button, for use after the game mode changes.
    /// </summary>
    public void RedoButtonsCheck()
    {
        for (int i = 0; i < _ListofButtons.Length; i++) {
          _ListofButtons[i].GetComponent<ButtonIdentifier>().CheckMode();
        }
    }

    /// <summary>
    /// Same guarded pattern as the other scene changes: the first call shows the loading screen and
    /// loads Credits, and later calls do nothing.
    /// </summary>
    public void GoToCredits()
    {
        if (!_askedForLoadingOnce)
        {
            _askedForLoadingOnce = true;
            _LoadingScreen.SetActive (true);
            SceneManager.LoadScene("Credits");
        }

    }

    /// <summary>
    /// SceneManager.LoadScene switches scenes at the end of the frame. The inventory type written
    /// to the shared container after the call is therefore in place before the Selection scene
    /// starts. DoUnlockCheck refreshes the unlockable lists before the switch.
    /// </summary>
    public void GoToInventoryChars () {
        if (!_askedForLoadingOnce) {
            AnalyticsData._typeOfInventory = "Characters";
            //Analytics
            GetComponent<CustomTracking>().EcranDeSelection();

            _askedForLoadingOnce = true;
            _LoadingScreen.SetActive (true);
            SceneManager.LoadScene ("Selection");
            _informationContainerGameObject._typeOfInventory = "Characters";
            _allUnlockScripts.DoUnlockCheck ();



        }
    }

    /// <summary>
    /// Same flow as GoToInventoryChars, with "Hats" as the inventory type.
    /// </summary>
    public void GoToInventoryHats () {
        if (!_askedForLoadingOnce) {
            AnalyticsData._typeOfInventory = "Hats";
            //Analytics
            GetComponent<CustomTracking>().EcranDeSelection();

            _askedForLoadingOnce = true;
            _LoadingScreen.SetActive (true);
            SceneManager.LoadScene ("Selection");
            _informationContainerGameObject._typeOfInventory = "Hats";
            _allUnlockScripts.DoUnlockCheck ();


        }
    }

    /// <summary>
    /// Same flow as GoToInventoryChars, with "Skates" as the inventory type.
    /// </summary>
    public void GoToInventorySkates () {
        if (!_askedForLoadingOnce) {
            //Analytics
            AnalyticsData._typeOfInventory = "Skates";
            GetComponent<CustomTracking>().EcranDeSelection();

            _askedForLoadingOnce = true;
            _LoadingScreen.SetActive (true);
            SceneManager.LoadScene ("Selection");
            _informationContainerGameObject._typeOfInventory = "Skates";
            _allUnlockScripts.DoUnlockCheck ();

        }
    }

    /// <summary>
    /// Same flow as GoToInventoryChars, with "Tricks" as the inventory type.
    /// </summary>
    public void GoToInventoryTricks () {
        if (!_askedForLoadingOnce) {
            //Analytics
            AnalyticsData._typeOfInventory = "Tricks";
            GetComponent<CustomTracking>().EcranDeSelection();

            _askedForLoadingOnce = true;
            _LoadingScreen.SetActive (true);
            SceneManager.LoadScene ("Selection");
            _informationContainerGameObject._typeOfInventory = "Tricks";
            _allUnlockScripts.DoUnlockCheck ();


        }
    }

    public void GoToLoto () {
        if (!_askedForLoadingOnce) {
            _askedForLoadingOnce = true;
            _LoadingScreen.SetActive (true);
            SceneManager.LoadScene ("Loto");
        }
    }

    /// <summary>
    /// Marks the visit as a free ticket on the shared container, then loads the Loto scene under
    /// the same one-load guard.
    /// </summary>
    public void GoToLotoFree () {
        if (!_askedForLoadingOnce) {
            _askedForLoadingOnce = true;
            _LoadingScreen.SetActive (true);

            _informationContainerGameObject._freeTicket = true;
            SceneManager.LoadScene ("Loto");
        }
    }

    public void GoToLeaderBoard () {
        if (!_askedForLoadingOnce) {
            _askedForLoadingOnce = true;
            _LoadingScreen.SetActive (true);
            SceneManager.LoadScene ("LeaderBoard");
        }
    }
    

    /// <summary>
    /// After 0.5 s, hides the stars and resets the score and time labels to "0". If a level is
    /// opened during that wait, LevelSelected stops this coroutine with StopAllCoroutines.
    /// </summary>
    IEnumerator StarDisparitionDelay(){

        yield return new WaitForSeconds (0.5f);

        _starMenu1.SetActive (false);
        _starMenu2.SetActive (false);
        _starMenu3.SetActive (false);

        _bestLevelScore.text = "0";
        _bestLevelTime.text = "0";
    }

    /// <summary>
    /// Unlocks everything through SaveManager and reloads the current scene. Awake then applies the
    /// premium state again, for example hiding the lottery button.
    /// </summary>
    public void UnlockAllLevels(){

        SaveManager.singleton.UnlockAllGameContent();

        Application.LoadLevel (Application.loadedLevelName);


    }
    /// <summary>
    /// For non-premium players, tracks the popup as closed without watching the video. It fades out
    /// the popup, shrinks the video buttons back to 0.4, and disables the backdrop and close sprite
    /// so they stop taking taps.
    /// </summary>
    public void ClosePopupVideo()
    {
        if (!SaveManager.singleton._completeLevelUnlocked)
        {
            AnalyticsData._rewardedVideoRegardeePopUp = false;
            GetComponent<CustomTracking>().PopFreeLoterie();
			DOTween.ToAlpha(() => _backPopupLoterie.color, x => _backPopupLoterie.color = x, 0, 0.15f).SetEase(Ease.InSine);
			DOTween.ToAlpha(() => _labelPopupLoterie.color, x => _labelPopupLoterie.color = x, 0, 0.15f).SetEase(Ease.InSine);

            _buttonPopupVideo.transform.DOScale(0.4f, 0.15f).SetEase(Ease.InSine);
            DOTween.ToAlpha(() => _buttonPopupVideo.color, x => _buttonPopupVideo.color = x, 0, 0.15f).SetEase(Ease.InSine);

            _buttonPopupVideoClose.transform.DOScale(0.4f, 0.15f).SetEase(Ease.InBack);
            DOTween.ToAlpha(() => _buttonPopupVideoClose.color, x => _buttonPopupVideoClose.color = x, 0, 0.15f).SetEase(Ease.InSine);

		    _blackBackgroundLoterie.transform.GetComponent<UIButton>().enabled = false;
			_blackBackgroundLoterie.enabled = false;
            _buttonPopupVideoClose.enabled = false;
        }
    }
    /// <summary>
    /// Alternates rewarded-video providers through _OFCad. When the flag is set, it is cleared and
    /// ChartBoosted plays. Otherwise Unity Ads plays "lottery" if ready and sets the flag. Example:
    /// the first call with the placement ready uses Unity Ads and sets the flag, and the second
    /// uses ChartBoosted and clears it. If the placement is not ready, ChartBoosted plays and the
    /// flag stays cleared.
    /// </summary>
    public void ShowVideo()
    {
        AnalyticsData._rewardedVideoRegardeePopUp = true;
        GetComponent<CustomTracking>().PopFreeLoterie();

        if (SaveManager.singleton._OFCad)
        {
            SaveManager.singleton._OFCad = false;
            ChartBoosted._singleton.ShowRewardedForLottery2();
        }
        else
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady("lottery"))
            {
                UnityEngine.Advertisements.ShowOptions showOptions = new UnityEngine.Advertisements.ShowOptions();
                showOptions.resultCallback = HandleShowResult;
                UnityEngine.Advertisements.Advertisement.Show("lottery", showOptions);
                SaveManager.singleton._OFCad = true;
            }
            else
            {
                SaveManager.singleton._OFCad = false;
                ChartBoosted._singleton.ShowRewardedForLottery2();
            }

        }


    }




     /// <summary>
     /// Unity Ads result for the lottery video. Finished resets all four interstitial counters, so
     /// a watched reward also pushes back the next interstitial, and then grants the free lottery.
     /// Skipped or Failed only closes the popup.
     /// </summary>
     public void HandleShowResult (UnityEngine.Advertisements.ShowResult result) 
    {
        switch (result)
        {
        case UnityEngine.Advertisements.ShowResult.Finished:
            Debug.Log("The ad was successfully shown.");
            SaveManager.singleton._videoEndLevel = 0;
            SaveManager.singleton._videoEndLevelInter30 = 0;
            SaveManager.singleton._videoStartLevelInter30 = 0;
            SaveManager.singleton._videoStartLevel = 0;

            CallbackVideo();                
            break;
        case UnityEngine.Advertisements.ShowResult.Skipped:
            Debug.Log("The ad was skipped before reaching the end.");
            ClosePopupVideo();
            break;
        case UnityEngine.Advertisements.ShowResult.Failed:
            Debug.LogError("The ad failed to be shown.");
            ClosePopupVideo();
            break;
        }
    }
    /// <summary>
    /// Reward for a watched lottery video: loads the Loto scene with a free ticket and tracks the
    /// reward.
    /// </summary>
    public void CallbackVideo()
    {
        GoToLotoFree();

        //Tracking pub
        AnalyticsData._typeOfRewardAsked = "loto button";
        GetComponent<CustomTracking>().PubReward();

    }

    /// <summary>
    /// Tracks the buy-button tap as a purchase prompt, then opens the shop.
    /// </summary>
    public void UseBuyButton()
    {
        GetComponent<CustomTracking>().PopUpAchat("Boutton achat");
        OpenNewShop();
    }

    /// <summary>
    /// Hides the mode-change panel's parts, found by path. Each part scales down over 0.2 s, and
    /// the background fades out over 0.15 s.
    /// </summary>
    public void PanelChangeModeAskClose ()
    {

        GameObject BackusedForModeChange = GameObject.Find("PanelWantToChangeMode/Panel");
        GameObject GameModeScript = GameObject.Find("PanelWantToChangeMode/GameMode");
        GameObject _backgroundChangeMode = GameObject.Find("PanelWantToChangeMode/Background");
        GameObject CloseButtonChangeMode = GameObject.Find("PanelWantToChangeMode/Close_Button");
        BackusedForModeChange.transform.DOScale(0,0.2f).SetEase(Ease.InSine);
        GameModeScript.transform.DOScale(0,0.2f).SetEase(Ease.InSine);
        DOTween.ToAlpha(() => _backgroundChangeMode.GetComponent<UISprite>().color, x => _backgroundChangeMode.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.InSine);
        CloseButtonChangeMode.transform.DOScale(0,0.2f).SetEase(Ease.InSine);

    }

    /// <summary>
    /// Toggles auto-push, updates the checkbox sprite with the same sizes PopInMenu uses, fills the
    /// analytics fields before the tracking call, and saves.
    /// </summary>
    public void SwitchToAutoPush()
    {
        SaveManager.singleton._modeAutoPush = !SaveManager.singleton._modeAutoPush;
        if(SaveManager.singleton._modeAutoPush)
        {
            _validationPushAutoGB.GetComponent<UIButton>().normalSprite = "validation";
            _validationPushAutoGB.GetComponent<UISprite>().height = 73;
            _validationPushAutoGB.GetComponent<UISprite>().width = 73;
            AnalyticsData._pushModeAsked = "Auto push";

        }
        else
        {
            _validationPushAutoGB.GetComponent<UIButton>().normalSprite = "case";
            _validationPushAutoGB.GetComponent<UISprite>().height = 61;
            _validationPushAutoGB.GetComponent<UISprite>().width = 61;
            AnalyticsData._pushModeAsked = "Manual push";
        }
        AnalyticsData._typeOfScene = "Level Selection";
        AnalyticsData._levelMax = SaveManager.singleton._maxLevelUnlocked;

        GetComponent<CustomTracking>().ChangePushMode();
        SaveManager.singleton.SaveGame();
    }

    /// <summary>
    /// The player accepted to rate: tracked as true, the store page opens, and CloseScreenRating
    /// then hides the screen and records that the player was asked.
    /// </summary>
    public void ShowWebForRate()
    {
        GetComponent<CustomTracking>().DidRateGame(true);
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID&hl=fr");
        CloseScreenRating();
    }
    /// <summary>
    /// Shows the rating screen with localized text over a 75% dark backdrop, both tweened over 0.15
    /// s.
    /// </summary>
    public void OpenScreenRating()
    {
        _labelRate.GetComponent<UILabel>().text = Lang.Get("RateGame");
        DOTween.ToAlpha(() => _darkBackgroundRate.GetComponent<UISprite>().color, x => _darkBackgroundRate.GetComponent<UISprite>().color = x, 0.75f, 0.15f).SetEase(Ease.InSine);
        _backgroundRate.transform.DOScale(1, 0.15f).SetEase(Ease.InSine);
    }
    /// <summary>
    /// Hides the rating screen and saves _askedForRating, so Awake does not schedule the prompt
    /// again.
    /// </summary>
    public void CloseScreenRating()
    {
        GetComponent<CustomTracking>().DidRateGame(false);
        DOTween.ToAlpha(() => _darkBackgroundRate.GetComponent<UISprite>().color, x => _darkBackgroundRate.GetComponent<UISprite>().color = x, 0, 0.15f).SetEase(Ease.InSine);
        _backgroundRate.transform.DOScale(0, 0.15f).SetEase(Ease.InSine);
        SaveManager.singleton._askedForRating = true;
        SaveManager.singleton.SaveGame();
    }

    /// <summary>
    /// Delays the rating screen by 1.5 s after Awake. StopAllCoroutines in LevelSelected cancels it
    /// if a level is opened first.
    /// </summary>
    IEnumerator OpenScreen()
    {
        yield return new WaitForSeconds(1.5f);
        OpenScreenRating();
    }

    /// <summary>
    /// Sale popup: the labels are localized, then pop in one after another about 0.1 s apart
    /// starting at 0.65 s, after the title at 0.2 s. Both buttons appear at 1.05 s.
    /// </summary>
    void ShowPopUpDeVente()
    {

        DOTween.ToAlpha(() => _darkBackgroundNP.GetComponent<UISprite>().color, x => _darkBackgroundNP.GetComponent<UISprite>().color = x, 0.75f, 0.1f);
        _backgroundNP.transform.DOScale(1, 0.25f).SetEase(Ease.InOutSine);

        _labelTitleNP.GetComponent<UILabel>().text = Lang.Get("PubAchat1");
        _labelNoAdsNP.GetComponent<UILabel>().text = Lang.Get("PubAchat2");
        _labelAllLevelsNP.GetComponent<UILabel>().text = Lang.Get("PubAchat3");
        _labelCharNP.GetComponent<UILabel>().text = Lang.Get("PubAchat4");
        _labelMoreNP.GetComponent<UILabel>().text = Lang.Get("PubAchat5");

        _labelTitleNP.transform.DOScale(1, 0.5f).SetEase(Ease.OutElastic).SetDelay(0.2f);
        _labelNoAdsNP.transform.DOScale(1, 0.25f).SetEase(Ease.OutElastic).SetDelay(0.65f);
        _labelAllLevelsNP.transform.DOScale(1, 0.25f).SetEase(Ease.OutElastic).SetDelay(0.755f);
        _labelCharNP.transform.DOScale(1, 0.25f).SetEase(Ease.OutElastic).SetDelay(0.86f);
        _labelMoreNP.transform.DOScale(1, 0.25f).SetEase(Ease.OutElastic).SetDelay(0.965f);

        _yesButtonNP.transform.DOScale(1, 0.5f).SetEase(Ease.OutElastic).SetDelay(1.05f);
        _noButtonNP.transform.DOScale(1, 0.25f).SetEase(Ease.OutSine).SetDelay(1.05f);

    }

    /// <summary>
    /// Shop: the backdrop goes to 75% alpha, and the panels pop in 0.125 s apart in the order ad,
    /// little, medium, big, infinite, unlock. The close button appears at 0.775 s, after the last
    /// panel has started.
    /// </summary>
    void OpenNewShop()
    {
        DOTween.ToAlpha(() => _darkBackgroundNP.GetComponent<UISprite>().color, x => _darkBackgroundNP.GetComponent<UISprite>().color = x, 0.75f, 0.1f);
        DOTween.ToAlpha(() => _backgroundNP.GetComponent<UISprite>().color, x => _backgroundNP.GetComponent<UISprite>().color = x, 1f, 0.1f);
        _backgroundNP.transform.DOScale(1, 0.25f).SetEase(Ease.InOutSine);

        _noButtonNP.transform.DOScale(1, 0.1f).SetEase(Ease.InOutSine).SetDelay(0.775f);

        _AdPanelSHOPN.transform.DOScale(1, 0.25f).SetEase(Ease.OutElastic);
        _littleHPanelSHOPN.transform.DOScale(1, 0.25f).SetEase(Ease.OutElastic).SetDelay(0.125f);
        _mediumHPanelSHOPN.transform.DOScale(1, 0.25f).SetEase(Ease.OutElastic).SetDelay(0.25f);
        _bigHPanelSHOPN.transform.DOScale(1, 0.25f).SetEase(Ease.OutElastic).SetDelay(0.375f);
        _infiniteHPanelSHOPN.transform.DOScale(1, 0.35f).SetEase(Ease.OutElastic).SetDelay(0.5f);
        _unlockGamePanelSHOPN.transform.DOScale(1, 0.35f).SetEase(Ease.OutElastic).SetDelay(0.625f);
    }

    public void PurchaseCompleteGame()
    {
        _purchaser.BuyTheCompleteGame();

    }

    /// <summary>
    /// Closes the shop in reverse order with 0.075 s steps. The last panel starts at 0.375 s and
    /// ends at 0.525 s. The background and close button wait 0.5 s and the backdrop 0.55 s, so the
    /// panels are mostly gone before the backdrop fades.
    /// </summary>
    public void ClosePurchaseCompleteGame()
    {
        DOTween.ToAlpha(() => _darkBackgroundNP.GetComponent<UISprite>().color, x => _darkBackgroundNP.GetComponent<UISprite>().color = x, 0, 0.1f).SetDelay(0.55f);
        DOTween.ToAlpha(() => _backgroundNP.GetComponent<UISprite>().color, x => _backgroundNP.GetComponent<UISprite>().color = x, 0, 0.1f).SetDelay(0.5f);
        _backgroundNP.transform.DOScale(0, 0.15f).SetEase(Ease.InSine).SetDelay(0.5f);

        _noButtonNP.transform.DOScale(0, 0.15f).SetEase(Ease.InSine).SetDelay(0.5f);

        _unlockGamePanelSHOPN.transform.DOScale(0, 0.15f).SetEase(Ease.InSine);
        _infiniteHPanelSHOPN.transform.DOScale(0, 0.15f).SetEase(Ease.InSine).SetDelay(0.075f);
        _bigHPanelSHOPN.transform.DOScale(0, 0.15f).SetEase(Ease.InSine).SetDelay(0.15f);
        _mediumHPanelSHOPN.transform.DOScale(0, 0.15f).SetEase(Ease.InSine).SetDelay(0.225f);
        _littleHPanelSHOPN.transform.DOScale(0, 0.15f).SetEase(Ease.InSine).SetDelay(0.3f);
        _AdPanelSHOPN.transform.DOScale(0, 0.15f).SetEase(Ease.InSine).SetDelay(0.375f);

    }

    public void RTLLink()
    {
        Application.OpenURL("http://www.partner-channel.example/angelo");
    }

    /// <summary>
    /// Same provider alternation as ShowVideo, using the "getHearts" placement and the hearts
    /// reward.
    /// </summary>
    public void GetHearts()
    {
        if (SaveManager.singleton._OFCad)
        {
            SaveManager.singleton._OFCad = false;
            ChartBoosted._singleton.ShowRewardedForHearts();
        }
        else
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady("getHearts"))
            {
                UnityEngine.Advertisements.ShowOptions showOptions = new UnityEngine.Advertisements.ShowOptions();
                showOptions.resultCallback = HandleShowResultGetHearts;
                UnityEngine.Advertisements.Advertisement.Show("getHearts", showOptions);
                SaveManager.singleton._OFCad = true;
            }
            else
            {
                SaveManager.singleton._OFCad = false;
                ChartBoosted._singleton.ShowRewardedForHearts();
            }
        }
    }

    /// <summary>
    /// Finished adds one heart and runs the hearts effect as a coroutine on this component. Skipped
    /// or Failed closes the shop through the manager found on the "MenuManager" object.
    /// </summary>
    public void HandleShowResultGetHearts (UnityEngine.Advertisements.ShowResult result) 
    {
        switch (result)
        {
        case UnityEngine.Advertisements.ShowResult.Finished:
            Debug.Log("The ad was successfully shown.");
            HeartsBehaviour.AddXHearts(1);
            StartCoroutine(HeartsBehaviour.FX());

            break;
        case UnityEngine.Advertisements.ShowResult.Skipped:
            MenuPrincipalManager MPMa = GameObject.Find("MenuManager").GetComponent<MenuPrincipalManager>();
            MPMa.ClosePurchaseCompleteGame();
            Debug.Log("The ad was skipped before reaching the end.");
            break;
        case UnityEngine.Advertisements.ShowResult.Failed:
            MenuPrincipalManager MPM = GameObject.Find("MenuManager").GetComponent<MenuPrincipalManager>();
            MPM.ClosePurchaseCompleteGame();
            Debug.LogError("The ad failed to be shown.");
            break;
        }
    }

    /// <summary>
    /// Hides the promo panel by setting its alpha to 0; the object stays active.
    /// </summary>
    public void CloseAdOFC()
    {
        GameObject _adOFC = GameObject.Find("UI Root/OFCAD");
        _adOFC.GetComponent<UIPanel>().alpha = 0;
    }
    /// <summary>
    /// Opens the promoted app's store page, then hides the promo panel.
    /// </summary>
    public void DownloadAdOFC()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PROMOTED_APP_ID");
        CloseAdOFC();

    }
    /// <summary>
    /// Starts the promo movie and shows the panel after 0.25 s, once playback has begun.
    /// </summary>
    IEnumerator delayOFCAD()
    {
        GameObject _adOFC = GameObject.Find("UI Root/OFCAD");
        _adOFC.GetComponent<MobileMoviePlayer>().Play();
        yield return new WaitForSeconds(0.25f);
        _adOFC.GetComponent<UIPanel>().alpha = 1;
    }

    /// <summary>
    /// Opens the page, marks it liked and unlocks every hat entry whose path is "christmas_hat". It
    /// then selects that hat, saves, and reloads LevelSelection, so Awake no longer shows the
    /// popup.
    /// </summary>
    public void OpenFBClosePopUp()
    {
        Application.OpenURL("https://www.facebook.com/example-page/?fref=ts");
        SaveManager.singleton._likedFacebookPage = true;

        for(int i = 0 ; i < _allUnlockScripts._listOfHats.Count; i++)
        {
            if(_allUnlockScripts._listOfHats[i]._itemPathName == "christmas_hat")
            {
                _allUnlockScripts._listOfHats[i]._itemUnlocked = true;
                _allUnlockScripts._unlockedHats.Add(_allUnlockScripts._listOfHats[i]._itemPathName);
                _allUnlockScripts.DoUnlockCheck();
                SaveManager.singleton.SaveGame();
            }
        }

        _informationContainerGameObject._hatSelectedPath = "christmas_hat";
        SaveManager.singleton.SaveGame();

        SceneManager.LoadScene("LevelSelection");
    }

    /// <summary>
    /// Reverses Awake's reveal: the close button shrinks first at 0.05 s, the background last at
    /// 0.6 s, and the backdrop fades from 0.5 s.
    /// </summary>
    public void CloseFBPopUP()
    {
        _popUpChristmasBackground.transform.DOScale(0,0.25f).SetEase(Ease.OutSine).SetDelay(0.6f);
        DOTween.ToAlpha(() => _popUpChristmasDark.GetComponent<UISprite>().color, x => _popUpChristmasDark.GetComponent<UISprite>().color = x, 0, 0.25f).SetDelay(0.5f);
        _popUpChristmasFBButton.transform.DOScale(0,0.15f).SetEase(Ease.OutSine).SetDelay(0.2f);
        _popUpChristmasCloseButton.transform.DOScale(0,0.15f).SetEase(Ease.OutSine).SetDelay(0.05f);
        _popUpChristmasHat.transform.DOScale(0,0.15f).SetEase(Ease.OutSine).SetDelay(0.1f);
        _popUpChristmasLike.transform.DOScale(0,0.15f).SetEase(Ease.OutSine).SetDelay(0.4f);
        _popUpChristmasLabel.transform.DOScale(0,0.15f).SetEase(Ease.OutSine).SetDelay(0.3f);
    }
    /// <summary>
    /// Parts of the Christmas popup, found by path in Awake and tweened by Awake and CloseFBPopUP.
    /// </summary>
    public GameObject _popUpChristmasBackground;
    public GameObject _popUpChristmasDark;
    public GameObject _popUpChristmasFBButton;
    public GameObject _popUpChristmasCloseButton;
    public GameObject _popUpChristmasHat;
    public GameObject _popUpChristmasLike;
    public GameObject _popUpChristmasLabel;

}
