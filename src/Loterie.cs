/*
 * Runs a prize-wheel scene. A spin costs 200 cupcakes from SaveManager or uses a one-off free
 * ticket, draws a prize category from a weighted list, unlocks a random locked item of that
 * category in AllUnlockableElements, saves, and animates the wheel and arrow with DOTween.
 * ClickButtonGo does the draw and starts the tweens. The arrow's slowing flick ends in
 * EndArrowFlick, which schedules ShowPopupResult; ClickButtonContinue closes that popup, and a
 * cupcake prize leads into an optional rewarded video whose close paths grant or withhold a free
 * spin. The okSpin flag links these steps: it is cleared when a spin starts and set again only in
 * EndClosePopup, so new spins and leaving by the home button wait until the popup has fully
 * closed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class Loterie : MonoBehaviour
{
    /// <summary>
    /// Guard for a new spin: set in Start, cleared by ClickButtonGo when a spin starts and set
    /// again only by EndClosePopup; ClickButtonHome checks it too.
    /// </summary>
    private bool okSpin;
    /// <summary>
    /// When true, the ArrowTween/ArrowTween2 loop stops rescheduling and snaps the arrow straight.
    /// EndArrowFlick sets it and each new spin clears it.
    /// </summary>
    private bool stopArrowFlick;

    public UISprite roue;
    public UISprite blackBackground;
    public UISprite resultBackground;
    public UISprite resultFX;
    public UIButton buttonGo;
    /// <summary>
    /// True while the result popup is up; Update spins resultFX and some prize models only while it
    /// holds. Set in ShowPopupResult, cleared in EndClosePopup.
    /// </summary>
    bool resultOn;

    public UILabel resultText;
    public UILabel resultName;
    public UILabel resultNumber;

    public UILabel totalCupcake;
    public UILabel priceCupcake;
    public UILabel textVideo;

    public UISprite buttonContinue;
    public UISprite buttonLink;
    public UISprite spriteCupcake;

    public UISprite videoBackground;
    public UISprite buttonVideo;
    public UISprite buttonCloseVideo;


    public GameObject modelGain;
    public GameObject modelGain2;
    public GameObject arrowCont;
    public GameObject priceCont;


    public ParticleSystem particleRoue;

    /// <summary>
    /// Animation-state suffixes for a won trick; ShowPopupResult and PlayAnimSkate play "trick" +
    /// these, so with the defaults the state played is "trick1".
    /// </summary>
    private string trickAnimChar = "1";
    private string trickAnimSkate = "1";

    /// <summary>
    /// Whether the next spin is free: taken from the persisted free ticket in Start, cleared when a
    /// free spin is used, and set again after a fully watched rewarded video.
    /// </summary>
    bool free;
    /// <summary>
    /// Gates the rewarded-video offer after a cupcake prize in ClosePopupResult; in this class it
    /// is assigned only in Start.
    /// </summary>
    bool okShowVideo;
    /// <summary>
    /// Pause in seconds between arrow flicks, tweened from 0 to 0.6 during a spin so the ticks slow
    /// down.
    /// </summary>
    float timeArrowFlick;

    /// <summary>
    /// The loaded prefab's original x scale, kept so ShowPopupResult can grow the model from 1 back
    /// to a multiple of it.
    /// </summary>
    float modelBaseScale;
    /// <summary>
    /// Prize category of the last spin: 0 character, 1 hat, 2 skate, 3 cupcake consolation, 4
    /// trick, matching the switch in ClickButtonGo and the keys it writes to resultText.
    /// </summary>
    int result;

    /// <summary>
    /// Weighted draw list of prize categories; a spin picks one entry uniformly, so a category
    /// listed twice has double weight. Only categories with locked items are added and 3 is always
    /// added, so the list is never empty.
    /// </summary>
    List<int> tabProba;

    /// <summary>
    /// Value shown on the counter label while ReduceCounter counts a paid spin down; seeded from
    /// the saved total at the moment of payment.
    /// </summary>
    private float _numberOfCupcakes = 200;
    /// <summary>
    /// How many cupcakes the counter animation still has to subtract; it steps down by 20, so 200
    /// takes ten steps.
    /// </summary>
    private float _numberOfCupcakesToReduce = 200;

    private SaveManager save;
    private AllUnlockableElements unlocks;

    private PersonalisationInformation persoInfo;

    #region Scene Loader variables

    /// <summary>
    /// Non-null once a scene load has started; Update uses that to run the loading timer.
    /// </summary>
    AsyncOperation async;
    public GameObject _LoadingScreen;
    public UILabel _loadingTime;
    private float _timeItTookToLoad;

    #endregion

    #region FX CUPCAKES

    private GameObject _cupcakesFXposition;
    public GameObject _cupcakesFXprefab;
    public GameObject _cupcakesFXprefabIPAD;

    #endregion

    #region Sound
    private SoundManagerLoto _sounds;
    #endregion

    #region GameObjects pour toutes les resolutions

    private GameObject _headerGB;
    private GameObject _cupcakesPanelGB;
    private GameObject _priceContGB;
    private GameObject _buttonLoterieGB;
    private GameObject _homeGB;
    private GameObject _cupcakesFXGB;

    #endregion

    /// <summary>
    /// Set when a spin in this scene delivered the forced tutorial character, so leaving the scene
    /// also reports LoterieTuto.
    /// </summary>
    private bool _doneLolaTutoInThisScene;

    /// <summary>
    /// Lang is initialised here, before any Start runs, because Start and later handlers translate
    /// texts with Lang.Get; the static _singleton is assigned this early as well.
    /// </summary>
    private void Awake()
    {
        Lang.Init();
        _singleton = this;
    }

    /// <summary>
    /// Wires scene references by GameObject name, consumes a pending free ticket, adjusts the
    /// layout for the screen aspect, resets the per-visit analytics counters and builds the first
    /// tabProba. Each GameObject.Find here must find its object, or the member access that follows
    /// throws.
    /// </summary>
    void Start()
    {
        #region Sound
        _sounds = GetComponent<SoundManagerLoto>();
        #endregion

        _LoadingScreen = GameObject.Find("LoadingScreen");
        // The loading screen is found while still active, since GameObject.Find does not return
        // inactive objects, and is hidden until a scene change starts.
        _LoadingScreen.SetActive(false);
        _loadingTime = _LoadingScreen.transform.FindChild("LoadingTimeLabel").GetComponent<UILabel>();
        _timeItTookToLoad = 0;

        okSpin = true;

        // Zero-duration alpha tweens make these buttons start fully transparent; ShowPopupResult,
        // ClosePopupResult and the video methods fade them in and out later.
        DOTween.ToAlpha(() => buttonContinue.color, x => buttonContinue.color = x, 0, 0);
        DOTween.ToAlpha(() => buttonLink.color, x => buttonLink.color = x, 0, 0);
        DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 0, 0);
        DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 0, 0);

        save = GameObject.Find("InformationContainer").GetComponent<SaveManager>();
        unlocks = GameObject.Find("InformationContainer").GetComponent<AllUnlockableElements>();

        persoInfo = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();

        _cupcakesFXposition = GameObject.Find("CupcakesFXposition");

        // The free ticket on the shared PersonalisationInformation is cleared as soon as it is
        // read, so each grant yields a single free spin.
        if (persoInfo._freeTicket == true)
        {
            persoInfo._freeTicket = false;
            free = true;
        }
        else
        {
            free = false;
        }
        UpdateButtonLoterie();
        okShowVideo = true;
        particleRoue.Stop();
        // Shows the saved total; during a paid spin ReduceCounter drives this label instead.
        totalCupcake.text = "" + save._totalCupcakes;

        #region GameObjects pour toutes les resolutions

        _headerGB = GameObject.Find("Header");
        _cupcakesPanelGB = GameObject.Find("CupcakePanel");
        _priceContGB = GameObject.Find("PriceCont");
        _buttonLoterieGB = GameObject.Find("ButtonLoterie");
        _homeGB = GameObject.Find("ButtonHome");
        _cupcakesFXGB = GameObject.Find("CupcakesFXposition");

        Debug.Log(Camera.main.aspect);

        // Aspects at or below 1.55 cover 4:3 screens (1.33), while 16:10 (1.6) and 16:9 (1.78)
        // keep the scene layout; below the threshold the header, panels, buttons and cupcake burst
        // point move to hard-coded local positions.
        if (Camera.main.aspect <= 1.55f) // IPAD ONLY
        {
             _headerGB.transform.localPosition = new Vector3(180, 326, 0);
             _cupcakesPanelGB.transform.localPosition = new Vector3(-505, 265, 0);
             _priceContGB.transform.localPosition = new Vector3(318, -22, 0);
             _buttonLoterieGB.transform.localPosition = new Vector3(141, -11, 0);
             _homeGB.transform.localPosition = new Vector3(413, -293, 0);
             _cupcakesFXGB.transform.localPosition = new Vector3(-7.78f, 5.37f, 2.7f);
         }

        // The header label holds a translation key in the scene and is replaced by its translated
        // text.
        _headerGB.GetComponentInChildren<UILabel>().text = Lang.Get(_headerGB.GetComponentInChildren<UILabel>().text);

        #endregion

        AnalyticsData._compteurLotoPayante = 0;
        AnalyticsData._compteurLotoGratuite = 0;

        CustomTracking c = GetComponent<CustomTracking>();
        c.LoterieEnter();

        // Draw weights: each category with at least one locked item gets one entry and the
        // consolation prize gets two. With every category still locked the list is [0, 1, 2, 4, 3,
        // 3], so each unlock type has a 1/6 chance and cupcakes 2/6; with nothing left to unlock
        // it is [3, 3] and every spin gives cupcakes.
        tabProba = new List<int>();
        if (unlocks._lockedCharacters.Count >= 1)
        {
            tabProba.Add(0);
        }
        if (unlocks._lockedHats.Count >= 1)
        {
            tabProba.Add(1);
        }
        if (unlocks._lockedSkates.Count >= 1)
        {
            tabProba.Add(2);
        }
        if (unlocks._lockedTricks.Count >= 1)
        {
            tabProba.Add(4);
        }
        tabProba.Add(3);
        tabProba.Add(3);
    }

    /// <summary>
    /// Refreshes the price label and the Go button: a free spin is always allowed, otherwise at
    /// least 200 cupcakes are needed, and below that the price is dimmed to 35% alpha and Go
    /// disabled. Call it after anything changes free or the total.
    /// </summary>
    void UpdateButtonLoterie()
    {
        if (free == true)
        {
            priceCont.GetComponentInChildren<UILabel>().text = Lang.Get("Free");
            buttonGo.isEnabled = true;
        }
        else
        {
            priceCont.GetComponentInChildren<UILabel>().text = "200";

            if (save._totalCupcakes < 200)
            {
                priceCupcake.alpha = 0.35f;
                buttonGo.isEnabled = false;
            }
            else
            {
                priceCupcake.alpha = 1;
                buttonGo.isEnabled = true;
            }
        }
    }


    /// <summary>
    /// Each frame keeps the UI camera at its parent's origin, advances the loading timer once a
    /// load has begun, turns the result visuals while the popup is up, and shows the home button
    /// only once the tutorial flag reaches 2.
    /// </summary>
    void Update()
    {
        _cameraUI.transform.localPosition = Vector3.zero;

        if (async != null)
        {
            Debug.Log(_timeItTookToLoad);
            _timeItTookToLoad += Time.deltaTime;
            _loadingTime.text = "time: " + _timeItTookToLoad;
        }

        // Only hat and skate models turn here; character and trick models stay still and play the
        // Animator states started in ShowPopupResult.
        if (resultOn == true)
        {
            resultFX.transform.Rotate(0, 0, Time.deltaTime * 12);

            if (result == 2) // SKATE (STANDARD)
            {
                modelGain.transform.RotateAround(modelGain.transform.forward, Time.deltaTime * 0.5f);
            }
            if (result == 1) // CHAPEAU
            {
                modelGain.transform.RotateAround(Vector3.up, Time.deltaTime * 0.5f);
            }
        }

        // _tutoGetLola becomes 2 in ClickButtonGo when the forced tutorial spin is made, so until
        // then the home button is hidden.
        if (SaveManager.singleton._tutoGetLola != 2)
        {
            _homeGB.SetActive(false);
        }
        else
        {
            _homeGB.SetActive(true);
        }
    }


    /// <summary>
    /// Performs one spin: checks payment and okSpin, updates achievements, charges or consumes the
    /// free spin, draws a category, unlocks and saves the prize, prepares the popup content and
    /// model, then starts the wheel, arrow and particle effects. The popup itself appears later
    /// through EndArrowFlick.
    /// </summary>
    public void ClickButtonGo()
    {
        if (save._totalCupcakes >= 200 || free == true)
        {
            if (okSpin == true)
            {
                // Notifications fire only when the running count hits exactly 1, 10, 25 or 50;
                // each milestone also re-sends all lower ones, so the 25th spin sends three.
                Achievement._lotteryCount += 1;

                if (Achievement._lotteryCount == 1)
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
                }
                else if (Achievement._lotteryCount == 10)
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
                }
                else if (Achievement._lotteryCount == 25)
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach25Lottery);
                }
                else if (Achievement._lotteryCount == 50)
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach25Lottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach50Lottery);
                }

                _sounds.PlaySound(_sounds._lotoWheel);

                if (free == false)
                {
                    _sounds.PlaySound(_sounds._lotoSpendCupcakes);

                    // The display counter starts from the pre-payment total while the saved total
                    // drops by 200 at once; e.g. 350 saved becomes 150 and the label counts 330,
                    // 310 ... down to 150.
                    _numberOfCupcakes = save._totalCupcakes;
                    _numberOfCupcakesToReduce = 200;
                    save._totalCupcakes -= 200;

                    // StopAllCoroutines ends a counter still running from a previous spin, so two
                    // counters never write the label at once; it also ends any pending
                    // ReduceCounterFree.
                    StopAllCoroutines();
                    StartCoroutine(ReduceCounter());

                    // Repeats the aspect test from Start to choose the cupcake burst prefab for
                    // the narrower layout.
                    if(Camera.main.aspect <= 1.55f)
                    {
                        GameObject c = (GameObject)Instantiate(_cupcakesFXprefabIPAD, _cupcakesFXposition.transform.position, _cupcakesFXprefab.transform.rotation);
                    }
                    else
                    {
                        GameObject c = (GameObject)Instantiate(_cupcakesFXprefab, _cupcakesFXposition.transform.position, _cupcakesFXprefab.transform.rotation);
                    }

                    AnalyticsData._compteurLotoPayante += 1;
                }
                else
                {
                    AnalyticsData._compteurLotoGratuite += 1;
                    // The free spin is consumed here; ReduceCounterFree only refreshes the label
                    // after the spin, with no count-down.
                    free = false;
                    StartCoroutine(ReduceCounterFree());
                }
                // From here on, clicks on Go or Home are ignored until EndClosePopup.
                okSpin = false;
                // Resetting the wheel before each spin lets the relative rotation below land on
                // the same angle for a given category every time.
                roue.transform.rotation = Quaternion.identity;
                // Random.Range with ints excludes the upper bound, so every index of tabProba can
                // be picked. The counter coroutine started above reads result seconds later, so it
                // sees the value set here.
                result = tabProba[UnityEngine.Random.Range(0, tabProba.Count)];

                // While the tutorial flag is 1 the draw is overridden to a character, whatever
                // tabProba holds.
                if (save._tutoGetLola == 1)
                {
                    result = 0;
                }

                float pos = 0;
                switch (result)
                {
                    case 0:
                        // Target angle for this category, jittered by up to 3 degrees either way
                        // so the pointer does not stop on the exact same spot each time.
                        pos = -83 + UnityEngine.Random.Range(-3f, 3f);
                        int characterUnlocked = 0;
                        if (save._tutoGetLola != 1)
                        {
                            // Picks one locked path name at random and unlocks the catalogue entry
                            // whose _itemPathName matches; if none matches, characterUnlocked
                            // keeps 0 and the first catalogue entry is shown.
                            int rand = UnityEngine.Random.Range(0, unlocks._lockedCharacters.Count);
                            for (int i = 0; i < unlocks._listOfCharacters.Count; i++)
                            {
                                if (unlocks._listOfCharacters[i]._itemPathName == unlocks._lockedCharacters[rand])
                                {
                                    unlocks._listOfCharacters[i]._itemUnlocked = true;
                                    unlocks._unlockedCharacters.Add(unlocks._listOfCharacters[i]._itemPathName);
                                    characterUnlocked = i;
                                }
                            }
                        }
                        else
                        {
                            // Tutorial branch: unlocks the catalogue entry with the fixed tutorial
                            // path name and moves _tutoGetLola to 2, which also unhides the home
                            // button in Update.
                            for (int i = 0; i < unlocks._listOfCharacters.Count; i++)
                            {
                                if (unlocks._listOfCharacters[i]._itemPathName == "Lola")
                                {
                                    _doneLolaTutoInThisScene = true;
                                    unlocks._listOfCharacters[i]._itemUnlocked = true;
                                    unlocks._unlockedCharacters.Add(unlocks._listOfCharacters[i]._itemPathName);
                                    characterUnlocked = i;
                                }
                            }
                            save._tutoGetLola = 2;
                        }


                        // resultText gets a translation key here and is translated after the
                        // switch.
                        resultText.text = "WonChar";
                        resultName.text = unlocks._listOfCharacters[characterUnlocked]._itemName;
                        // The prize prefab is loaded from Resources by folder and path name and
                        // kept hidden until the popup shows it.
                        modelGain = Instantiate(Resources.Load("Characters/" + unlocks._listOfCharacters[characterUnlocked]._itemPathName) as GameObject);
                        modelGain.transform.position = new Vector3(0.1f, -1.65f, 3);
                        modelGain.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));

                        // The doubled scale set here is replaced in ShowPopupResult, which resets
                        // the model to 1 and tweens it to modelBaseScale * 2.
                        modelBaseScale = modelGain.transform.localScale.x;
                        modelGain.transform.localScale = new Vector3(modelBaseScale * 2, modelBaseScale * 2, modelBaseScale * 2);

                        modelGain.SetActive(false);
                        buttonLink.spriteName = "button_character";
                        buttonLink.GetComponent<UIButton>().normalSprite = "button_character";
                        buttonLink.GetComponent<UIButton>().hoverSprite = "button_character";

                        GetComponent<CustomTracking>().LoterieWin("Character");

                        // The unlock is saved right away, before the wheel even starts moving.
                        save.SaveGame();
                        unlocks.DoUnlockCheck();
                        // tabProba is rebuilt from the now updated locked lists but without
                        // category 0, so the next spin in this scene cannot give another
                        // character; the hat, skate and trick cases do the same for their own
                        // category.
                        tabProba.Clear();

                        if (unlocks._lockedHats.Count >= 1)
                        {
                            tabProba.Add(1);
                        }
                        if (unlocks._lockedSkates.Count >= 1)
                        {
                            tabProba.Add(2);
                        }
                        if (unlocks._lockedTricks.Count >= 1)
                        {
                            tabProba.Add(4);
                        }
                        tabProba.Add(3);
                        tabProba.Add(3);

                        break;
                    case 1:
                        // Hat case: same flow as the character case on the hat lists, with its own
                        // pose, a fixed scale of 2 and the hat button sprite.
                        pos = -22.5f + UnityEngine.Random.Range(-3f, 3f);
                        int rand2 = UnityEngine.Random.Range(0, unlocks._lockedHats.Count);
                        int hatUnlocked = 0;
                        for (int i = 0; i < unlocks._listOfHats.Count; i++)
                        {
                            if (unlocks._listOfHats[i]._itemPathName == unlocks._lockedHats[rand2])
                            {
                                unlocks._listOfHats[i]._itemUnlocked = true;
                                unlocks._unlockedHats.Add(unlocks._listOfHats[i]._itemPathName);
                                hatUnlocked = i;
                            }
                        }
                        resultText.text = "WonHat";
                        resultName.text = unlocks._listOfHats[hatUnlocked]._itemName;
                        modelGain = Instantiate(Resources.Load("Hats/" + unlocks._listOfHats[hatUnlocked]._itemPathName) as GameObject);
                        modelGain.transform.position = new Vector3(0.05f, -0.1f, 3);
                        modelGain.transform.rotation = Quaternion.Euler(new Vector3(-10, 11, 5));
                        modelGain.transform.localScale = new Vector3(2, 2, 2);
                        modelGain.SetActive(false);
                        buttonLink.spriteName = "button_hat";
                        buttonLink.GetComponent<UIButton>().normalSprite = "button_hat";
                        buttonLink.GetComponent<UIButton>().hoverSprite = "button_hat";


                        GetComponent<CustomTracking>().LoterieWin("Hats");

                        save.SaveGame();
                        unlocks.DoUnlockCheck();
                        tabProba.Clear();

                        if (unlocks._lockedCharacters.Count >= 1)
                        {
                            tabProba.Add(0);
                        }
                        if (unlocks._lockedSkates.Count >= 1)
                        {
                            tabProba.Add(2);
                        }
                        if (unlocks._lockedTricks.Count >= 1)
                        {
                            tabProba.Add(4);
                        }
                        tabProba.Add(3);
                        tabProba.Add(3);

                        break;
                    case 2:
                        // Skate case: same flow again on the skate lists, shown at scale 1 before
                        // the popup tweens it.
                        pos = -37 + UnityEngine.Random.Range(-3f, 3f);
                        int rand3 = UnityEngine.Random.Range(0, unlocks._lockedSkates.Count);
                        int skateUnlocked = 0;
                        for (int i = 0; i < unlocks._listOfSkates.Count; i++)
                        {
                            if (unlocks._listOfSkates[i]._itemPathName == unlocks._lockedSkates[rand3])
                            {
                                unlocks._listOfSkates[i]._itemUnlocked = true;
                                unlocks._unlockedSkates.Add(unlocks._listOfSkates[i]._itemPathName);
                                skateUnlocked = i;
                            }
                        }
                        resultText.text = "WonBoard";
                        resultName.text = unlocks._listOfSkates[skateUnlocked]._itemName;
                        modelGain = Instantiate(Resources.Load("Skates/" + unlocks._listOfSkates[skateUnlocked]._itemPathName) as GameObject);
                        modelGain.transform.position = new Vector3(0.33f, 0.4f, 3);
                        modelGain.transform.rotation = Quaternion.Euler(new Vector3(-21, 75, 4.5f));
                        modelGain.transform.localScale = new Vector3(1, 1, 1);
                        modelGain.SetActive(false);
                        buttonLink.spriteName = "button_skate";
                        buttonLink.GetComponent<UIButton>().normalSprite = "button_skate";
                        buttonLink.GetComponent<UIButton>().hoverSprite = "button_skate";


                        GetComponent<CustomTracking>().LoterieWin("Skate");

                        save.SaveGame();
                        unlocks.DoUnlockCheck();
                        tabProba.Clear();

                        if (unlocks._lockedCharacters.Count >= 1)
                        {
                            tabProba.Add(0);
                        }
                        if (unlocks._lockedHats.Count >= 1)
                        {
                            tabProba.Add(1);
                        }
                        if (unlocks._lockedTricks.Count >= 1)
                        {
                            tabProba.Add(4);
                        }
                        tabProba.Add(3);
                        tabProba.Add(3);
                        break;
                    case 3:
                        // Consolation prize: no unlock, only cupcakes added to the saved total.
                        pos = -52 + UnityEngine.Random.Range(-3f, 3f);
                        resultText.text = "ConsolationPrize";
                        // Four equally likely amounts, since the int Range(0, 4) yields 0 to 3:
                        // 25, 50, 100 or 150 cupcakes, each also recorded for analytics.
                        switch (UnityEngine.Random.Range(0, 4))
                        {
                            case 0:
                                AnalyticsData._typeDePrixCupcakeGagne = "Cupcakes 25";
                                resultNumber.text = "X25";
                                save._totalCupcakes += 25;
                                break;
                            case 1:
                                AnalyticsData._typeDePrixCupcakeGagne = "Cupcakes 50";
                                resultNumber.text = "X50";
                                save._totalCupcakes += 50;
                                break;
                            case 2:
                                AnalyticsData._typeDePrixCupcakeGagne = "Cupcakes 100";
                                resultNumber.text = "X100";
                                save._totalCupcakes += 100;
                                break;
                            case 3:
                                AnalyticsData._typeDePrixCupcakeGagne = "Cupcakes 150";
                                resultNumber.text = "X150";
                                save._totalCupcakes += 150;
                                break;
                        }

                        GetComponent<CustomTracking>().LoterieWin("Cupcakes");

                        save.SaveGame();
                        
                        // Rebuilt with every category that still has locked items but only one
                        // entry for 3, so after a consolation prize cupcakes weigh 1 instead of 2;
                        // e.g. [0, 1, 2, 4, 3] gives each category 1/5.
                        tabProba.Clear();
                        if (unlocks._lockedCharacters.Count >= 1)
                        {
                            tabProba.Add(0);
                        }
                        if (unlocks._lockedHats.Count >= 1)
                        {
                            tabProba.Add(1);
                        }
                        if (unlocks._lockedSkates.Count >= 1)
                        {
                            tabProba.Add(2);
                        }
                        if (unlocks._lockedTricks.Count >= 1)
                        {
                            tabProba.Add(4);
                        }
                        tabProba.Add(3);
                        break;
                    case 4:
                        // Trick case matches locked entries by _trickName rather than a path name
                        // and keeps the character and skate animation names for the popup.
                        pos = -67 + UnityEngine.Random.Range(-3f, 3f);
                        int rand4 = UnityEngine.Random.Range(0, unlocks._lockedTricks.Count);
                        int trickUnlocked = 0;
                        for (int i = 0; i < unlocks._listOfTricks.Count; i++)
                        {
                            if (unlocks._listOfTricks[i]._trickName == unlocks._lockedTricks[rand4])
                            {
                                unlocks._listOfTricks[i]._trickUnlocked = true;
                                unlocks._unlockedTricks.Add(unlocks._listOfTricks[i]._trickName);
                                trickUnlocked = i;
                            }
                        }
                        resultText.text = "WonTrick";
                        resultName.text = unlocks._listOfTricks[trickUnlocked]._trickName;
                        trickAnimChar = unlocks._listOfTricks[trickUnlocked]._characterTrick;
                        trickAnimSkate = unlocks._listOfTricks[trickUnlocked]._skateTrick;


                        // A trick is shown with a fixed character prefab plus a separate skate
                        // prefab, both hidden until ShowPopupResult and PlayAnimSkate reveal them.
                        modelGain = Instantiate(Resources.Load("Characters/Angelo") as GameObject);
                        modelGain.transform.position = new Vector3(-0.2f, -0.6f, 3);
                        modelGain.transform.rotation = Quaternion.Euler(new Vector3(0, 105, 0));

                        modelBaseScale = modelGain.transform.localScale.x;
                        modelGain.transform.localScale = new Vector3(modelBaseScale * 1.5f, modelBaseScale * 1.5f, modelBaseScale * 1.5f);

                        modelGain.SetActive(false);


                        modelGain2 = Instantiate(Resources.Load("Skates/skate") as GameObject);
                        modelGain2.transform.position = new Vector3(0.18f, -1.3f, 3);
                        modelGain2.transform.rotation = Quaternion.Euler(new Vector3(0, 105, 0));
                        modelGain2.transform.localScale = new Vector3(2, 2, 2);
                        modelGain2.SetActive(false);

                        buttonLink.spriteName = "button_figure";
                        buttonLink.GetComponent<UIButton>().normalSprite = "button_figure";
                        buttonLink.GetComponent<UIButton>().hoverSprite = "button_figure";

                        GetComponent<CustomTracking>().LoterieWin("Tricks");
                        // The won trick is also appended to the selected tricks, and
                        // _newTrickUnlockedID becomes the new list count, which is the 1-based
                        // position of that trick.
                        persoInfo._listOfTricksSelected.Add(unlocks._listOfTricks[trickUnlocked]);
                        SaveManager.singleton._newTrickUnlockedID = persoInfo._listOfTricksSelected.Count;
                        save.SaveGame();
                        unlocks.DoUnlockCheck();
                        tabProba.Clear();

                        if (unlocks._lockedCharacters.Count >= 1)
                        {
                            tabProba.Add(0);
                        }
                        if (unlocks._lockedHats.Count >= 1)
                        {
                            tabProba.Add(1);
                        }
                        if (unlocks._lockedSkates.Count >= 1)
                        {
                            tabProba.Add(2);
                        }
                        tabProba.Add(3);
                        tabProba.Add(3);
                        break;
                    default:
                        break;
                }

                Debug.Log("ON EST LA");

                // Keys set in the switch are translated here; the consolation case leaves
                // resultName alone because its amount lives in resultNumber.
                resultText.text = Lang.Get(resultText.text);
                if (result != 3)
                {
                    resultName.text = Lang.Get(resultName.text);
                }

                Debug.Log("ON EST LA 2");

                // Arrow timing: after 3 s the pause between flicks eases from 0 to 0.6 s over 1.4
                // s; then EndArrowFlick stops the flicks and 1.8 s later shows the popup, about
                // 6.2 s after the click, while the wheel tween below lasts 7 s.
                stopArrowFlick = false;
                timeArrowFlick = 0;
                DOVirtual.Float(timeArrowFlick, 0.6f, 1.4f, UpdateTimerFlick).OnComplete(EndArrowFlick).SetEase(Ease.OutQuad).SetDelay(3);

                // Relative rotation of -1800 - pos degrees with OutQuint easing: for a character,
                // pos near -83 gives about -1717, five full clockwise turns less 83, so from the
                // reset angle the wheel stops near 83 degrees.
                roue.transform.DORotate(new Vector3(0, 0, -1800 - pos), 7, RotateMode.LocalAxisAdd).SetEase(Ease.OutQuint);
                // Starts the flick loop with a fast swing to 20 degrees; ArrowTween and
                // ArrowTween2 then alternate until stopArrowFlick is set.
                arrowCont.transform.DORotate(new Vector3(0, 0, 20), 0.03f).SetEase(Ease.OutSine).OnComplete(ArrowTween);
                particleRoue.Play();
            }
        }
    }
    /// <summary>
    /// DOVirtual.Float callback that copies the eased value into timeArrowFlick, which ArrowTween2
    /// uses as its delay.
    /// </summary>
    void UpdateTimerFlick(float timerFlick)
    {
        timeArrowFlick = timerFlick;
    }

    /// <summary>
    /// Runs when the flick slowdown ends; stopping the loop here and delaying the popup by 1.8 s
    /// lets the wheel settle before the result appears.
    /// </summary>
    void EndArrowFlick()
    {
        stopArrowFlick = true;
        DOVirtual.DelayedCall(1.8f, ShowPopupResult);
    }

    /// <summary>
    /// Swings the arrow back to 5 degrees and hands over to ArrowTween2; once stopArrowFlick is
    /// true it clears the arrow's rotation and the chain ends.
    /// </summary>
    void ArrowTween()
    {
        if (stopArrowFlick == false)
        {
            arrowCont.transform.DORotate(new Vector3(0, 0, 5), 0.04f).SetEase(Ease.OutSine).OnComplete(ArrowTween2);
        }
        else
        {
            arrowCont.transform.rotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Swings the arrow out to 20 degrees after waiting timeArrowFlick seconds, so the ticks slow
    /// as that value grows, then loops back to ArrowTween.
    /// </summary>
    void ArrowTween2()
    {
        if (stopArrowFlick == false)
        {
            arrowCont.transform.DORotate(new Vector3(0, 0, 20), 0.04f).SetEase(Ease.OutSine).OnComplete(ArrowTween).SetDelay(timeArrowFlick);
        }
        else
        {
            arrowCont.transform.rotation = Quaternion.identity;
        }
    }



    /// <summary>
    /// Leaves for level selection only when no spin or popup is in progress; reports the exit, plus
    /// the tutorial exit if the tutorial prize was given here, then shows the loading screen and
    /// starts the async load that Update times.
    /// </summary>
    public void ClickButtonHome()
    {
        if (okSpin == true)
        {
            AnalyticsData._versSceneDepuisLoto = "LevelSelection";
            GetComponent<CustomTracking>().LoterieOut();

            if (_doneLolaTutoInThisScene == true)
            {
                AnalyticsData._versSceneDepuisLotoTuto = "LevelSelection";
                GetComponent<CustomTracking>().LoterieTuto();
            }

            _LoadingScreen.SetActive(true);
            async = Application.LoadLevelAsync("LevelSelection");
        }
    }

    public void ClickButtonContinue()
    {
        ClosePopupResult();
    }

    /// <summary>
    /// Opens the inventory page matching the prize category; result 3 has no branch because its
    /// popup never fades in the link button.
    /// </summary>
    public void ClickButtonLink()
    {

        if (result == 0)
        {
            GoToInventoryChars();
        }
        if (result == 1)
        {
            GoToInventoryHats();
        }
        if (result == 2)
        {
            GoToInventorySkates();
        }
        if (result == 4)
        {
            GoToInventoryTricks();
        }
    }


    /// <summary>
    /// Builds the result popup: texts shrink to a third of their size and sprites to 0.3 scale,
    /// then staggered fades and OutBack scale tweens bring them back. Delays run from 0 for the
    /// dark backdrop up to 1.15 s for the continue button, and the prize model pops in on its own
    /// tween.
    /// </summary>
    void ShowPopupResult()
    {
        resultOn = true;

        int size1 = 0;
        int size2 = 0;

        // Font sizes are stored before shrinking because the tweens grow them back to these
        // values; integer division turns 40 into 13, for example.
        if (result != 3)
        {
            size1 = resultName.fontSize;
            resultName.fontSize = size1 / 3;
        }
        else
        {
            size2 = resultNumber.fontSize;
            resultNumber.fontSize = size2 / 3;
        }

        if (result == 0)
        {
            _sounds.PlaySound(_sounds._lotoGoodGiftPerso);
        }
        if (result == 1)
        {
            _sounds.PlaySound(_sounds._lotoGoodGiftChapeau);
        }
        if (result == 2)
        {
            _sounds.PlaySound(_sounds._lotoGoodGiftSkate);
        }
        if (result == 4)
        {
            _sounds.PlaySound(_sounds._lotoGoodGiftTrick);
        }

        // Consolation plays one of three cupcake sounds; the int Range(1, 4) yields 1, 2 or 3 with
        // equal chance.
        if (result == 3)
        {
            int i = UnityEngine.Random.Range(1, 4);
            if(i == 1)
            {
                _sounds.PlaySound(_sounds._lotoGoodGiftCupcake1);
            }
            if (i == 2)
            {
                _sounds.PlaySound(_sounds._lotoGoodGiftCupcake2);
            }
            if (i == 3)
            {
                _sounds.PlaySound(_sounds._lotoGoodGiftCupcake3);
            }
        }

        int size = resultText.fontSize;
        resultText.fontSize = size / 3;

        resultBackground.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        resultFX.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        buttonContinue.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        buttonLink.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        spriteCupcake.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);


        DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0.7f, 0.25f).SetEase(Ease.OutSine);

        DOTween.ToAlpha(() => resultBackground.color, x => resultBackground.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.45f);
        resultBackground.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack).SetDelay(0.45f);

        if (result != 3)
        {
            DOTween.ToAlpha(() => resultFX.color, x => resultFX.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.6f);
            resultFX.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack).SetDelay(0.6f);

            DOTween.ToAlpha(() => resultName.color, x => resultName.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.95f);
            DOTween.To(() => resultName.fontSize, x => resultName.fontSize = x, size1, 0.4f).SetEase(Ease.OutBack).SetDelay(0.95f);

            // With the link button beside it, continue sits at x 111; for cupcakes, where the link
            // button stays hidden, it is placed at x 15 instead.
            buttonContinue.transform.localPosition = new Vector3(111, buttonContinue.transform.localPosition.y, buttonContinue.transform.localPosition.z);

            DOTween.ToAlpha(() => buttonLink.color, x => buttonLink.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(1.05f);
            buttonLink.transform.DOScale(1, 0.25f).SetEase(Ease.OutBack).SetDelay(1.05f);
        }
        else
        {

            DOTween.ToAlpha(() => spriteCupcake.color, x => spriteCupcake.color = x, 1, 0.15f).SetEase(Ease.OutSine).SetDelay(0.4f);
            spriteCupcake.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack).SetDelay(0.4f);

            DOTween.ToAlpha(() => resultNumber.color, x => resultNumber.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.85f);
            DOTween.To(() => resultNumber.fontSize, x => resultNumber.fontSize = x, size2, 0.4f).SetEase(Ease.OutBack).SetDelay(0.85f);

            buttonContinue.transform.localPosition = new Vector3(15, buttonContinue.transform.localPosition.y, buttonContinue.transform.localPosition.z);
        }

        DOTween.ToAlpha(() => resultText.color, x => resultText.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.8f);
        DOTween.To(() => resultText.fontSize, x => resultText.fontSize = x, size, 0.4f).SetEase(Ease.OutBack).SetDelay(0.8f);

        DOTween.ToAlpha(() => buttonContinue.color, x => buttonContinue.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(1.15f);
        buttonContinue.transform.DOScale(1, 0.25f).SetEase(Ease.OutBack).SetDelay(1.15f);


        // Each model starts at scale 1 and tweens to its display size: twice the base scale for a
        // character, 40 for a hat, 4 for a skate and 1.5 times the base for a trick's character.
        // Character and trick models play a state on their first child's Animator, so those
        // prefabs need one there.
        if (result != 3)
        {
            modelGain.SetActive(true);

            switch (result)
            {
                case 0:
                    modelGain.transform.GetChild(0).transform.GetComponent<Animator>().Play("angelo_win");
                    modelGain.transform.localScale = new Vector3(1, 1, 1);
                    modelGain.transform.DOScale(modelBaseScale * 2, 0.3f).SetEase(Ease.OutBack);
                    break;
                case 1:
                    modelGain.transform.localScale = new Vector3(1, 1, 1);
                    modelGain.transform.DOScale(40, 0.3f).SetEase(Ease.OutBack);
                    break;
                case 2:
                    modelGain.transform.localScale = new Vector3(1, 1, 1);
                    modelGain.transform.DOScale(4, 0.3f).SetEase(Ease.OutBack);
                    break;
                case 4:

                    modelGain.transform.GetChild(0).transform.GetComponent<Animator>().Play("trick" + trickAnimChar);
                    modelGain.transform.localScale = new Vector3(1, 1, 1);
                    modelGain.transform.DOScale(modelBaseScale * 1.5f, 0.3f).SetEase(Ease.OutBack);
                    DOVirtual.DelayedCall(0.55f, PlayAnimSkate);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Reveals the trick's skate model 0.55 s after the character and plays its own trick state on
    /// its first child's Animator.
    /// </summary>
    void PlayAnimSkate()
    {
        modelGain2.SetActive(true);
        modelGain2.transform.GetChild(0).transform.GetComponent<Animator>().Play("trick" + trickAnimSkate);
        modelGain2.transform.localScale = new Vector3(1, 1, 1);
        modelGain2.transform.DOScale(2, 0.3f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Reverses the popup with short fades and shrinks. For a cupcake prize with the video offer
    /// enabled it opens the video popup and leaves the backdrop dark, so okSpin comes back only
    /// when a video close method reaches EndClosePopup; otherwise the backdrop fades and
    /// EndClosePopup runs at the end.
    /// </summary>
    void ClosePopupResult()
    {
        DOTween.ToAlpha(() => buttonContinue.color, x => buttonContinue.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonContinue.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => resultText.color, x => resultText.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.2f);

        DOTween.ToAlpha(() => resultBackground.color, x => resultBackground.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
        resultBackground.transform.DOScale(1, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);

        if (result != 3)
        {
            DOTween.ToAlpha(() => resultFX.color, x => resultFX.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.25f);
            resultFX.transform.DOScale(1, 0.25f).SetEase(Ease.InBack).SetDelay(0.25f);

            DOTween.ToAlpha(() => resultName.color, x => resultName.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.15f);

            DOTween.ToAlpha(() => buttonLink.color, x => buttonLink.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.05f);
            buttonLink.transform.DOScale(0, 0.2f).SetEase(Ease.InBack).SetDelay(0.05f);

            // The prize model shrinks to 70% of its current scale and is then hidden by
            // DestroyModel; EndClosePopup destroys it afterwards.
            modelGain.transform.DOScale(modelGain.transform.localScale.x * 0.7f, 0.25f).SetEase(Ease.InBack).OnComplete(DestroyModel);

            if (result == 4)
            {
                modelGain2.transform.DOScale(modelGain2.transform.localScale.x * 0.7f, 0.25f).SetEase(Ease.InBack).OnComplete(DestroyModel2);
            }
        }
        else
        {

            DOTween.ToAlpha(() => resultNumber.color, x => resultNumber.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.15f);

            DOTween.ToAlpha(() => spriteCupcake.color, x => spriteCupcake.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.15f);
            spriteCupcake.transform.DOScale(1, 0.25f).SetEase(Ease.InBack).SetDelay(0.15f);
        }
        if (result == 3 && okShowVideo == true)
        {
            textVideo.text = "PopupFair";
            textVideo.text = Lang.Get(textVideo.text);

            videoBackground.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            buttonVideo.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            buttonCloseVideo.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

            DOTween.ToAlpha(() => videoBackground.color, x => videoBackground.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.45f);
            videoBackground.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack).SetDelay(0.45f);

            DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.7f);
            buttonVideo.transform.DOScale(1, 0.25f).SetEase(Ease.OutBack).SetDelay(0.7f);

            DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.7f);
            buttonCloseVideo.transform.DOScale(1, 0.25f).SetEase(Ease.OutBack).SetDelay(0.7f);

            DOTween.ToAlpha(() => textVideo.color, x => textVideo.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.8f);
        }
        else
        {
            DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0, 0.25f).SetEase(Ease.InSine).SetDelay(0.5f).OnComplete(EndClosePopup);
            // Refreshing now lets the Go button reflect the new total, e.g. dimmed after a paid
            // spin that left fewer than 200 cupcakes.
            UpdateButtonLoterie();
        }
    }

    /// <summary>
    /// Closes the video offer after a fully watched ad and grants a free spin by setting free
    /// before refreshing the button.
    /// </summary>
    void ClosePopupVideoRewarded()
    {
        DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonVideo.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonCloseVideo.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => textVideo.color, x => textVideo.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.2f);

        DOTween.ToAlpha(() => videoBackground.color, x => videoBackground.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
        videoBackground.transform.DOScale(1, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);

        DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0, 0.25f).SetEase(Ease.InSine).SetDelay(0.5f).OnComplete(EndClosePopup);

        free = true;
        UpdateButtonLoterie();
    }
    /// <summary>
    /// Closes the video offer after a skipped or failed ad, records that no video was watched and
    /// keeps the next spin paid.
    /// </summary>
    void ClosePopupVideo()
    {
        AnalyticsData._rewardedVideoRegardee = false;
        GetComponent<CustomTracking>().LoterieConsolation();
        DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonVideo.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonCloseVideo.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => textVideo.color, x => textVideo.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.2f);

        DOTween.ToAlpha(() => videoBackground.color, x => videoBackground.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
        videoBackground.transform.DOScale(1, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);

        DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0, 0.25f).SetEase(Ease.InSine).SetDelay(0.5f).OnComplete(EndClosePopup);

        free = false;
        UpdateButtonLoterie();
    }

    /// <summary>
    /// Public handler for declining the video: the same closing animation as ClosePopupVideo with
    /// no free spin and no analytics call.
    /// </summary>
    public void ClosePopupVideoDontWatchAdd()
    {
        DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonVideo.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonCloseVideo.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => textVideo.color, x => textVideo.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.2f);

        DOTween.ToAlpha(() => videoBackground.color, x => videoBackground.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
        videoBackground.transform.DOScale(1, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);

        DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0, 0.25f).SetEase(Ease.InSine).SetDelay(0.5f).OnComplete(EndClosePopup);

        free = false;
        UpdateButtonLoterie();
    }


    /// <summary>
    /// Only hides the main model; EndClosePopup, whose tween finishes later, destroys it.
    /// </summary>
    void DestroyModel()
    {
        modelGain.SetActive(false);
    }

    /// <summary>
    /// The trick's skate model is hidden and destroyed as soon as its shrink tween ends.
    /// </summary>
    void DestroyModel2()
    {
        modelGain2.SetActive(false);
        Destroy(modelGain2);
    }

    /// <summary>
    /// Last step of each popup close path: destroys the prize model and re-enables spinning and
    /// leaving.
    /// </summary>
    void EndClosePopup()
    {
        Destroy(modelGain);
        okSpin = true;
        resultOn = false;
    }

    /// <summary>
    /// Records the watch attempt, then shows the "lottery" placement through Unity Ads when it is
    /// ready, with HandleShowResult as the callback; otherwise asks ChartBoosted._singleton for its
    /// rewarded video, whose outcome is not handled in this method.
    /// </summary>
    public void ClickVideo()
    {
        AnalyticsData._rewardedVideoRegardee = true;
        GetComponent<CustomTracking>().LoterieConsolation();

        if (UnityEngine.Advertisements.Advertisement.IsReady("lottery"))
        {
            SaveManager.singleton._OFCad = true;
            var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = HandleShowResult };
            UnityEngine.Advertisements.Advertisement.Show("lottery", options);
        }
        else
        {
            ChartBoosted._singleton.ShowRewardedForLottery();
        }
    }

    /// <summary>
    /// Callback for the Unity Ads placement. Its parameter hides the int field result, so inside
    /// this method result is the ad outcome. Finished grants the free spin and resets four
    /// SaveManager video counters; Skipped and Failed close the offer without a reward.
    /// </summary>
    public void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:

                Debug.Log("The ad was successfully shown.");
                ClosePopupVideoRewarded();
                SaveManager.singleton._videoEndLevel = 0;
                SaveManager.singleton._videoEndLevelInter30 = 0;
                SaveManager.singleton._videoStartLevelInter30 = 0;
                SaveManager.singleton._videoStartLevel = 0;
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
    /// The four GoToInventory methods show the loading screen, report the destination, start
    /// loading the Selection scene and store the category in persoInfo._typeOfInventory; only the
    /// analytics strings and the category differ.
    /// </summary>
    public void GoToInventoryChars()
    {
        _LoadingScreen.SetActive(true);
        AnalyticsData._versSceneDepuisLoto = "Selection_Characters";
        GetComponent<CustomTracking>().LoterieOut();

        if (_doneLolaTutoInThisScene == true)
        {
            AnalyticsData._versSceneDepuisLotoTuto = "Selection_Characters";
            GetComponent<CustomTracking>().LoterieTuto();
        }

        async = Application.LoadLevelAsync("Selection");
        persoInfo._typeOfInventory = "Characters";
        unlocks.DoUnlockCheck();
    }

    public void GoToInventoryHats()
    {
        if (_doneLolaTutoInThisScene == true)
        {
            AnalyticsData._versSceneDepuisLotoTuto = "Selection_Hats";
            GetComponent<CustomTracking>().LoterieTuto();
        }

        _LoadingScreen.SetActive(true);
        AnalyticsData._versSceneDepuisLoto = "Selection_Hats";
        GetComponent<CustomTracking>().LoterieOut();
        async = Application.LoadLevelAsync("Selection");
        persoInfo._typeOfInventory = "Hats";
        unlocks.DoUnlockCheck();
    }

    public void GoToInventorySkates()
    {
        if (_doneLolaTutoInThisScene == true)
        {
            AnalyticsData._versSceneDepuisLotoTuto = "Selection_Skates";
            GetComponent<CustomTracking>().LoterieTuto();
        }

        _LoadingScreen.SetActive(true);
        AnalyticsData._versSceneDepuisLoto = "Selection_Skates";
        GetComponent<CustomTracking>().LoterieOut();
        async = Application.LoadLevelAsync("Selection");
        persoInfo._typeOfInventory = "Skates";
        unlocks.DoUnlockCheck();
    }
    public void GoToInventoryTricks()
    {
        if (_doneLolaTutoInThisScene == true)
        {
            AnalyticsData._versSceneDepuisLotoTuto = "Selection_Tricks";
            GetComponent<CustomTracking>().LoterieTuto();
        }

        _LoadingScreen.SetActive(true);
        AnalyticsData._versSceneDepuisLoto = "Selection_Tricks";
        GetComponent<CustomTracking>().LoterieOut();
        async = Application.LoadLevelAsync("Selection");
        persoInfo._typeOfInventory = "Tricks";
        unlocks.DoUnlockCheck();
    }

    /// <summary>
    /// Counts the displayed total down 20 at a time, one step per coroutine, starting a fresh
    /// coroutine for each; a 200 cost takes ten steps, each waiting at least one frame.
    /// </summary>
    IEnumerator ReduceCounter()
    {
        yield return new WaitForSeconds(0.001f);

        if (_numberOfCupcakesToReduce > 0)
        {
            _numberOfCupcakes -= 20;
            _numberOfCupcakesToReduce -= 20;
            totalCupcake.text = "" + _numberOfCupcakes;
            StartCoroutine(ReduceCounter());
        }
        else
        {
            // After the count-down, waits 7 s, about the wheel's spin time, then pulses the label
            // for a cupcake win and shows the saved total, which by then includes any consolation
            // cupcakes.
            yield return new WaitForSeconds(7);

            if (result == 3)
            {
                totalCupcake.transform.DOScale(1.4f, 0.15f);
                totalCupcake.transform.DOScale(1, 0.25f).SetDelay(0.158f);
            }

            totalCupcake.text = "" + save._totalCupcakes;
           
        }
    }

    /// <summary>
    /// Free-spin counterpart of ReduceCounter: nothing is subtracted; after the same wait the label
    /// is refreshed, and pulsed for a cupcake win.
    /// </summary>
    IEnumerator ReduceCounterFree()
    {
        yield return new WaitForSeconds(0.001f);

        yield return new WaitForSeconds(7);

        if (result == 3)
        {
            totalCupcake.transform.DOScale(1.4f, 0.15f);
            totalCupcake.transform.DOScale(1, 0.25f).SetDelay(0.158f);
        }

        totalCupcake.text = "" + save._totalCupcakes;
    }


    #region Singleton and Camera Utility

    /// <summary>
    /// UI camera that Update pins to its local origin every frame.
    /// </summary>
    public GameObject _cameraUI;
    /// <summary>
    /// Static reference assigned in Awake to the most recently awoken instance.
    /// </summary>
    public static Loterie _singleton;
    #endregion

}
