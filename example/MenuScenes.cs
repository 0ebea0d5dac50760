// The host's builders of the menu scenes: logos, language, level map, credits, leaderboard and the demo's end.
using UnityEngine;

/// <summary>
/// Each public method builds one whole scene in code and is picked by Host.Build from the scene
/// name. Objects are made and later reached again through slash-separated path strings, so the
/// helpers below act on whatever Kit.Go or Kit.Add gives back for a path that was built earlier.
/// </summary>
public static class MenuScenes
{
    // The map: each world and its levels, numbered 1..45 in this order (ButtonIdentifier builds "M<w>N<n>").
    static readonly (ButtonIdentifier.LevelType type, int count)[] Worlds =
    {
        (ButtonIdentifier.LevelType.City, 15), (ButtonIdentifier.LevelType.Park, 8),
        (ButtonIdentifier.LevelType.School, 7), (ButtonIdentifier.LevelType.Adventureland, 15),
    };

    /// <summary>
    /// Sets one uniform scale. With 0 it hides an object just built at the same path, as the logos,
    /// popups and shop panels do. With 2 it doubles the object, as for the Play button.
    /// </summary>
    static GameObject Scaled(string path, float scale)
    {
        var go = Kit.Go(path);
        go.transform.localScale = Vector3.one * scale;
        return go;
    }

    /// <summary>
    /// Adds a sprite that starts fully transparent. Its scale defaults to 0. Callers pass 1 for
    /// dark backgrounds that must keep full size while unseen, and 0.4 for the lottery popup.
    /// </summary>
    static UISprite Faded(string path, float scale = 0f)
    {
        var s = Kit.Add<UISprite>(path);
        s.alpha = 0f;
        s.transform.localScale = Vector3.one * scale;
        return s;
    }

    /// <summary>
    /// Hides a label by zero scale only and leaves its alpha as Kit.Label set it, which is why the
    /// download-error label also sets alpha 0 itself.
    /// </summary>
    static UILabel HiddenLabel(string path, string text = "")
    {
        var l = Kit.Label(path, text);
        l.transform.localScale = Vector3.zero;
        return l;
    }

    /// <summary>
    /// The position is local to the parent made from the path, and z defaults to 0. The two
    /// character stands use z = -300.
    /// </summary>
    static void At(string path, float x, float y, float z = 0f) { Kit.Go(path).transform.localPosition = new Vector3(x, y, z); }

    /// <summary>
    /// Only creates the tween between two uniform scales, lasting 0.25 seconds unless told
    /// otherwise. The object's present scale is left as it is.
    /// </summary>
    static TweenScale TScale(string path, float from, float to, float duration = 0.25f)
    {
        return Kit.ScaleTween(path, Vector3.one * from, Vector3.one * to, duration);
    }

    /// <summary>
    /// Unlike TScale, this also sets the sprite's alpha to the start value at once, so the object
    /// already shows the tween's first frame before it plays. A later line may still override that,
    /// as Logo does.
    /// </summary>
    static TweenAlpha TAlpha(string path, float from, float to, float duration = 0.25f)
    {
        Kit.Add<UISprite>(path).alpha = from;
        return Kit.AlphaTween(path, from, to, duration);
    }

    /// <summary>
    /// Builds a background and a "Loading..." label under root + "LoadingScreen" and returns the
    /// panel. Language hides it with alpha 0, while Credits and LevelSelection leave it as built.
    /// </summary>
    static UIPanel LoadingScreen(string root)
    {
        Kit.Sprite(root + "LoadingScreen/Background", "loading_background");
        Kit.Label(root + "LoadingScreen/Label", "Loading...");
        return Kit.Add<UIPanel>(root + "LoadingScreen");
    }

    /// <summary>
    /// Splash sequence: LogosApparition gets a 2-second _time, the Screen1 logos each with an
    /// AnimatedAlpha in its list, and the four Dortevex sprites, which all start at zero scale.
    /// </summary>
    public static void Logo()
    {
        Kit.InformationContainer();
        Kit.Camera();
        var logos = Kit.Add<LogosApparition>("UI Root/Logos");
        logos._time = 2f;
        foreach (var n in new[] { "Unity", "Telvonia" })
        {
            // Sprite names come from the lowercased logo name, so "Telvonia" gives
            // "logo_telvonia".
            Kit.Sprite("UI Root/Logos/Screen1/" + n, "logo_" + n.ToLower());
            logos._logosAlphaScreen1.Add(Kit.Add<AnimatedAlpha>("UI Root/Logos/Screen1/" + n));
        }
        logos._dortevexLogo1 = Kit.Sprite("UI Root/Logos/Dortevex/Logo1", "dortevex_logo_1").gameObject;
        logos._dortevexLogo2 = Kit.Sprite("UI Root/Logos/Dortevex/Logo2", "dortevex_logo_2").gameObject;
        logos._dortevexLogo3 = Kit.Sprite("UI Root/Logos/Dortevex/Logo3", "dortevex_logo_3").gameObject;
        logos._dortevexLogoDE1 = Kit.Sprite("UI Root/Logos/Dortevex/LogoDE", "Dortevex_logo_De").gameObject;
        foreach (var n in new[] { "Logo1", "Logo2", "Logo3", "LogoDE" }) Scaled("UI Root/Logos/Dortevex/" + n, 0f);
        foreach (var n in new[] { "Logo2", "Logo3" })
        {
            TAlpha("UI Root/Logos/Dortevex/" + n, 0f, 1f, 0.3f);
            // Overrides the 0 that TAlpha just set, so Logo2 and Logo3 are opaque from the start
            // and hidden only by the zero scale set above. Their scale tweens grow them to full
            // size in 0.65 seconds.
            Kit.Add<UISprite>("UI Root/Logos/Dortevex/" + n).alpha = 1f;
            TScale("UI Root/Logos/Dortevex/" + n, 0f, 1f, 0.65f);
        }
    }

    /// <summary>
    /// Builds the language chooser: a ChangeLang with its label, and a loading screen that exists
    /// but is fully transparent.
    /// </summary>
    public static void Language()
    {
        Kit.InformationContainer();
        Kit.Camera();
        LoadingScreen("UI Root/").alpha = 0f;
        var cl = Kit.Add<ChangeLang>("UI Root/ChooseLanguage");
        cl._lang = Kit.Label("UI Root/ChooseLanguage/Label");
        var flags = new[] { "EN", "FR", "DE", "ES", "AR" };
        for (int i = 0; i < flags.Length; i++)
        {
            Kit.Button("UI Root/ChooseLanguage/Lang" + flags[i], "flag_" + flags[i].ToLower());
            // Flags sit 200 apart and are centred on 0: EN at -400, FR at -200, DE at 0, ES at 200
            // and AR at 400. Each button is named Lang plus its code and uses "flag_" plus the
            // lowercased code.
            At("UI Root/ChooseLanguage/Lang" + flags[i], -400 + i * 200, 0);
        }
    }

    /// <summary>
    /// Builds the main menu around one MenuPrincipalManager on "MenuManager". Most popup parts are
    /// created hidden, by zero scale or zero alpha, and many of them are stored in the manager's
    /// fields.
    /// </summary>
    public static void LevelSelection()
    {
        Kit.InformationContainer();
        Kit.Camera();
        const string U = "UI Root/";
        var mm = Kit.Add<MenuPrincipalManager>("MenuManager");
        // LoadScenes sits on the same object as the manager and gets Kit.BundlesUrl as the root
        // its bundle downloads start from.
        Kit.Add<LoadScenes>("MenuManager")._bundlesURL = Kit.BundlesUrl;
        Kit.Add<CustomTracking>("MenuManager");

        // Loading screen (MenuPrincipalManager hides it in Awake) and the winner's stand
        LoadingScreen(U);
        Kit.Label(U + "LoadingScreen/LoadingTimeLabel");
        var winner = Kit.Go(U + "WinnerAngelo");
        At(U + "WinnerAngelo", -1100, -308, -300);
        mm._winnerAngeloGB = winner;

        // Level map: the four worlds' buttons, dragged by touch inside MapBounds
        var map = Kit.Box(U + "levelMap", Vector3.zero, new Vector3(18f, 10f, 1f));
        var move = Kit.Add<MoveObjectByTouch>(U + "levelMap");
        move._SmoothTime = 0.5f;
        move._inertiaSpeed = 0.3f;
        var bounds = Kit.Box(U + "MapBounds", new Vector3(-25f, 0f, 0f), new Vector3(68f, 10f, 1f));
        // Both the map box and the bounds box go to ShowBoxColliderBounds as wire cubes. Host
        // calls Engine.DrawGizmos after starting and after each "load" command.
        var gizmos = Kit.Add<ShowBoxColliderBounds>(U + "levelMap");
        gizmos.T_wired_F_whole_Cube = true;
        gizmos._boxesToDebug.Add(map.transform);
        gizmos._boxesToDebug.Add(bounds.transform);
        // level counts across all worlds while n restarts in each. So level 16 is Park's first (n
        // = 1), and level 45 is Adventureland's fifteenth.
        int level = 1;
        foreach (var w in Worlds)
            for (int n = 1; n <= w.count; n++, level++)
            {
                // The "00" format pads to two digits: level 7 gives Level07, and its leaderboard
                // ID is LEADERBOARD_LEVEL07.
                string name = "Level" + level.ToString("00"), b = U + "levelMap/" + name;
                var go = Kit.Go(b);
                go.tag = "LevelButton";
                // Buttons step right 1.5 units per level from x = -7.5, up to 58.5 for level 45,
                // and zigzag in y: odd levels at 1, even ones at -1. For example, level 2 sits at
                // (-6, -1).
                At(b, -7.5f + (level - 1) * 1.5f, (level % 2) * 2f - 1f);
                var id = go.AddComponent<ButtonIdentifier>();
                id._typeOfLevel = w.type;
                // _levelName holds the number within the world, as text, while _buttonLevelID
                // holds the running number across all worlds.
                id._levelName = "" + n;
                id._buttonLevelID = level;
                id._leaderboardID = "LEADERBOARD_" + name.ToUpper();
                // The buttons of every world use the same button_map_city sprite.
                Kit.Button(b + "/" + name, "button_map_city");
                Kit.Label(b + "/Label");
                // Each button carries three filled stars, a gift notice and two easy stars as
                // child sprites.
                for (int s = 1; s <= 3; s++) Kit.Sprite(b + "/StarFilled" + s, "star_filled");
                Kit.Sprite(b + "/InfoGift", "gift_notif");
                Kit.Sprite(b + "/StarEasy2", "star_easy");
                Kit.Sprite(b + "/StarEasy3", "star_easy");
            }
        mm._newLevelsLbl = Kit.Label(U + "NewLevels");
        Kit.Label(U + "BundleVersion");

        // Top bar and menu buttons
        mm._cupcakesLabelGB = Kit.Sprite(U + "Cupackes", "cupcake").gameObject;
        Kit.Label(U + "Cupackes/Label");
        mm._fxCupcakeSpentLocation = Kit.Go(U + "Cupackes/FxLocation");
        // FxCupcakes is built with false as Kit.Go's second argument and kept as the manager's
        // cupcake particle prefab.
        mm._fxCupcakesPrefab = Kit.Go(U + "FxCupcakes", false);
        Kit.Add<ParticleSystem>(U + "FxCupcakes");
        mm._menuGB = Kit.Button(U + "MenuButtons/Menu", "button_menu").gameObject;
        mm._achievmentGB = Kit.Button(U + "MenuButtons/Achievements", "button_achievements").gameObject;
        mm._unlockGB = Kit.Button(U + "MenuButtons/Unlock", "button_unlock").gameObject;
        // _buttonBuy and _unlockGB refer to the same Unlock button object.
        mm._buttonBuy = mm._unlockGB;
        mm._lotoGB = Kit.Button(U + "MenuButtons/Loto", "button_loto").gameObject;
        Kit.Add<ParticleSystem>(U + "MenuButtons/Loto/lottoPulse");
        Kit.Sprite(U + "MenuButtons/Loto/Rays", "rays");
        Kit.Add<InfiniteRotation2>(U + "MenuButtons/Loto/Rays");
        mm._inventoryGB = Kit.Button(U + "MenuButtons/Inventory", "button_inventory").gameObject;
        // The sprite names follow the lowercased child name, for example "button_chars".
        foreach (var n in new[] { "Chars", "Hats", "Skates", "Tricks" }) Kit.Button(U + "MenuButtons/Inventory/" + n, "button_" + n.ToLower());
        mm._GameCenterButton = Kit.Button(U + "MenuButtons/GooglePlay", "button_gpg").gameObject;
        Kit.Button(U + "MenuButtons/LeaderBoard", "button_leaderboard");
        Kit.Button(U + "MenuButtons/Hearts", "button_hearts");
        Kit.Button(U + "MenuButtons/Partner", "button_partner");
        mm._CyreDorButton = Kit.Button(U + "MenuButtons/CyreDor", "button_cyredor").gameObject;
        // The CyreDor button starts inactive.
        mm._CyreDorButton.SetActive(false);
        // The Angelo model comes from Kit.Placeholder, the same function Host.Start gives the
        // engine as its resource provider. The cast expects a GameObject back.
        Kit.Add<InstantiateAnim>(U + "AngeloStand")._angelo = ((GameObject)Kit.Placeholder("Characters/Angelo", typeof(GameObject))).transform;
        At(U + "AngeloStand", 900, -300, -300);

        // Level popup (ExtraScreen): tweens played by LevelSelected and ClosePopUpScreen
        const string E = U + "ExtraScreen/";
        Kit.Go(U + "ExtraScreen");
        // Each part of the level popup gets a 0-to-1 scale tween here, but no starting scale.
        TScale(E + "LevelName", 0f, 1f);
        Kit.Label(E + "LevelName/Label");
        TScale(E + "ObjetivesOfLevel", 0f, 1f);
        for (int s = 1; s <= 3; s++) Kit.Sprite(E + "ObjetivesOfLevel/Star" + s, "star_filled");
        mm._starEasy2 = Kit.Sprite(E + "ObjetivesOfLevel/StarEasy2", "star_easy").gameObject;
        mm._starEasy3 = Kit.Sprite(E + "ObjetivesOfLevel/StarEasy3", "star_easy").gameObject;
        mm._playLevelButton = Kit.Button(E + "ObjetivesOfLevel/Play", "button_play").gameObject;
        mm._giftButton = Kit.Button(E + "ObjetivesOfLevel/Gift", "button_gift").gameObject;
        // Play is shown at double size, and Gift is hidden at zero scale.
        Scaled(E + "ObjetivesOfLevel/Play", 2f);
        Scaled(E + "ObjetivesOfLevel/Gift", 0f);
        TScale(E + "Score", 0f, 1f);
        Kit.Label(E + "Score/BestScore/Label", "0");
        Kit.Label(E + "Score/BestTime/Label", "0");
        TAlpha(E + "Close_ButtonLimits", 0f, 1f);
        // The transparent close area gets a BoxCollider, the component NGUI uses to catch a touch
        // or a click.
        Kit.Add<BoxCollider>(E + "Close_ButtonLimits");

        // Options menu: auto push, language, sounds, credits
        const string O = U + "OptionsScreen/BackgroundExtraScreen/";
        Kit.Go(U + "OptionsScreen");
        TScale(U + "OptionsScreen/BackgroundExtraScreen", 0f, 1f);
        Kit.Sprite(U + "OptionsScreen/BackgroundExtraScreen", "background_options");
        TAlpha(U + "OptionsScreen/Close_ButtonLimits", 0f, 1f);
        mm._validationPushAutoGB = Kit.Button(O + "AutoPush/Validation", "case").gameObject;
        // A second ChangeLang, apart from the one in the Language scene, with left and right
        // arrows and a Validate button.
        var cl = Kit.Add<ChangeLang>(O + "Language");
        cl._lang = Kit.Label(O + "Language/Label");
        Kit.Button(O + "Language/LeftLang", "arrow_left");
        Kit.Button(O + "Language/RightLang", "arrow_right");
        Kit.Button(O + "Language/Validate", "validation");
        var snd = Kit.Add<DisableEnableSound>(O + "Sounds");
        Kit.Button(O + "Sounds/FX", "button_fx");
        // DisableEnableSound gets the NoSound sprites under FX and under Music, and later the
        // version label.
        snd._noSound1 = Kit.Sprite(O + "Sounds/FX/NoSound", "no_sound");
        Kit.Button(O + "Sounds/Music", "button_music");
        snd._noSound2 = Kit.Sprite(O + "Sounds/Music/NoSound", "no_sound");
        snd._bundleVersion = Kit.Label(O + "Sounds/BundleVersion");
        Kit.Button(O + "Credits", "button_credits");

        // Lottery popup (Lola's ticket, free video)
        const string P = U + "PopupLoterie/";
        Faded(P + "BackgroundPopup", 0.4f);
        Kit.Label(P + "LabelLoterie").alpha = 0f;
        Kit.Button(P + "ButtonLoterie", "button_loto");
        // The black background is a button whose sprite is transparent, so it keeps its full size
        // while unseen.
        Kit.Button(P + "BlackBackground", "black").GetComponent<UISprite>().alpha = 0f;
        Kit.Button(P + "ButtonVideo", "button_video");
        Kit.Button(P + "ButtonClose", "button_close");
        // The video and close buttons are shrunk to 0.4 of their size.
        Scaled(P + "ButtonVideo", 0.4f);
        Scaled(P + "ButtonClose", 0.4f);

        // Christmas hat popup (Facebook page)
        const string C = U + "PopupChristmas/";
        // Only the black background keeps full size; every other part of this popup is set to zero
        // scale below.
        Faded(C + "BlackBackground", 1f);
        Kit.Sprite(C + "BackgroundPopup", "background_popup");
        Kit.Button(C + "ButtonFacebook", "button_facebook");
        Kit.Button(C + "ButtonClose", "button_close");
        Kit.Sprite(C + "christmas", "christmas_hat");
        Kit.Sprite(C + "like", "like");
        Kit.Label(C + "Label", "Like our page and get the christmas hat!");
        foreach (var n in new[] { "BackgroundPopup", "ButtonFacebook", "ButtonClose", "christmas", "like", "Label" }) Scaled(C + n, 0f);

        // Rating popup
        mm._darkBackgroundRate = Faded(U + "PopupRate/DarkBackground", 1f).gameObject;
        // The rate popup's dark background is full size but transparent, while its panel is set to
        // zero scale.
        mm._backgroundRate = Kit.Sprite(U + "PopupRate/Background", "background_popup").gameObject;
        Scaled(U + "PopupRate/Background", 0f);
        mm._labelRate = Kit.Label(U + "PopupRate/Background/Label").gameObject;
        Kit.Button(U + "PopupRate/Background/Yes", "button_yes");
        Kit.Button(U + "PopupRate/Background/No", "button_no");

        // Shop (PopAchatNonPremium)
        const string S = U + "PopAchatNonPremium/";
        mm._darkBackgroundNP = Faded(S + "DarkBackground", 1f).gameObject;
        // This background is both transparent and at zero scale, while the dark background above
        // is only transparent.
        mm._backgroundNP = Faded(S + "Background").gameObject;
        mm._yesButtonNP = Kit.Button(S + "Yes", "button_yes").gameObject;
        mm._noButtonNP = Kit.Button(S + "No", "button_close").gameObject;
        Scaled(S + "Yes", 0f);
        Scaled(S + "No", 0f);
        mm._labelTitleNP = HiddenLabel(S + "Title").gameObject;
        mm._labelNoAdsNP = HiddenLabel(S + "NoAds").gameObject;
        mm._labelAllLevelsNP = HiddenLabel(S + "AllLevels").gameObject;
        mm._labelCharNP = HiddenLabel(S + "Char").gameObject;
        mm._labelMoreNP = HiddenLabel(S + "More").gameObject;
        // Six shop panels, each at zero scale, with a panel_shop sprite and a button_buy button
        // under it.
        foreach (var n in new[] { "ADPanel", "littleHPanel", "MediumHPanel", "bigHPanel", "infiniteHPanel", "unlockAllGame" })
        {
            Scaled(S + n, 0f);
            Kit.Sprite(S + n, "panel_shop");
            Kit.Button(S + n + "/Button", "button_buy");
        }

        // Bundle download popups
        const string D = U + "PanelErrorDownloading/";
        Faded(D + "Background");
        Faded(D + "Background/DarkScreen", 1f);
        // This label is hidden both ways: zero scale from HiddenLabel and alpha 0 here.
        HiddenLabel(D + "Background/LabelConnectToInternet").alpha = 0f;
        foreach (var n in new[] { "Close", "Yes", "RetryDownloadingPackage" })
        {
            // Sprite names are the lowercased names, such as button_close and
            // button_retrydownloadingpackage. Each button starts transparent and at zero scale.
            Kit.Button(D + n, "button_" + n.ToLower()).GetComponent<UISprite>().alpha = 0f;
            Scaled(D + n, 0f);
        }
        Faded(U + "DownloadScreen/DownloadingPopUp");
        Kit.Label(U + "DownloadScreen/DownloadingPopUp/Text");
        Kit.Button(U + "DownloadScreen/Go", "button_go").GetComponent<UISprite>().alpha = 0f;
        Scaled(U + "DownloadScreen/Go", 0f);

        // Cross-promotion panel, hidden
        Kit.Add<UIPanel>(U + "OFCAD").alpha = 0f;
        // On the map, OFCAD's panel is transparent; the LeaderBoard scene builds it opaque and
        // with a banner.
        Kit.Button(U + "OFCAD/Close", "button_close");
        Kit.Button(U + "OFCAD/Download", "button_download");
    }

    /// <summary>
    /// Credits keeps its loading screen as built, then adds a CreditsManager, the title and text, a
    /// Back button and a banner button.
    /// </summary>
    public static void Credits()
    {
        Kit.InformationContainer();
        Kit.Camera();
        LoadingScreen("UI Root/");
        Kit.Add<CreditsManager>("UI Root/Credits");
        Kit.Label("UI Root/Credits/Title", "Credits");
        Kit.Label("UI Root/Credits/Text", "Angelo Skate Away\nDortevex - Telvonia");
        Kit.Button("UI Root/Credits/Back", "button_back");
        Kit.Button("UI Root/Credits/HarePort", "hareport_banner");
    }

    public static void LeaderBoard()
    {
        Kit.InformationContainer();
        Kit.Camera();
        Kit.Add<MenusFunction>("UI Root/LeaderBoard");
        Kit.Label("UI Root/LeaderBoard/Title", "Leaderboards");
        Kit.Button("UI Root/LeaderBoard/Back", "button_back");
        // Unlike in LevelSelection, the OFCAD panel is fully opaque here and carries a banner
        // sprite.
        Kit.Add<UIPanel>("UI Root/OFCAD").alpha = 1f;
        Kit.Sprite("UI Root/OFCAD/Banner", "ofc_banner");
        Kit.Button("UI Root/OFCAD/Close", "button_close");
        Kit.Button("UI Root/OFCAD/Download", "button_download");
    }

    public static void EndDemo()
    {
        Kit.InformationContainer();
        Kit.Camera();
        // global:: names the top-level EndDemo component rather than this method of the same name.
        // The component gets a _time of 3 on a root object called EndDemo, outside UI Root.
        Kit.Add<global::EndDemo>("EndDemo")._time = 3f;
        Kit.Label("UI Root/Label", "Thanks for playing the demo!");
    }
}
