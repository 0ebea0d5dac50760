// The level scenes "M<w>N<n>": one short track, its three objectives, the skater, the HUD, the pause menu and the end screens.
using System.Collections.Generic;
using UnityEngine;

public static class LevelScene
{
    /// <summary>
    /// Every prefix starts with "UI Root/", so the first Kit call on any of them also creates UI
    /// Root and that section.
    /// </summary>
    const string U = "UI Root/", H = "UI Root/HUD/", E = "UI Root/EndLevelUI/", P = "UI Root/PauseMenuHUD/", O = "UI Root/ObjHUD/";

    /// <summary>
    /// Builds a whole level in one pass. Only the second character of name and a few exact names
    /// are read. InformationContainer runs first because it empties Kit's path cache.
    /// </summary>
    public static void Build(string name)
    {
        Kit.InformationContainer();
        Kit.Camera();

        // Track (x grows along it, ground top at y = 0)
        Kit.Box("Level/Ground", new Vector3(70f, -0.5f, 0f), new Vector3(160f, 1f, 6f), "Ground");
        float[] cupcakeX = { 12f, 16f, 20f, 45f, 95f };
        for (int i = 0; i < cupcakeX.Length; i++)
            Kit.Box("Level/Cupcakes/Cupcake" + (i + 1), new Vector3(cupcakeX[i], i == 3 ? 3.5f : 0.75f, 0f), Vector3.one, "Cupcake", true);
        var items = new List<GameObject>();
        float[] itemX = { 30f, 85f };
        for (int i = 0; i < itemX.Length; i++)
        {
            string path = "Level/Items/Item" + (i + 1);
            // Each item is a trigger box kept in a list, and that list becomes the first
            // objective's items and target count (2).
            items.Add(Kit.Box(path, new Vector3(itemX[i], 0.75f, 0f), Vector3.one, "Item", true).gameObject);
            // InfiniteRotation goes on a "Model" child, not on the trigger box itself.
            Kit.Add<InfiniteRotation>(path + "/Model");
        }
        // The rail is 20 long and centred at x 65, so it spans x = 55 to 75.
        Kit.Box("Level/Rail", new Vector3(65f, 0.75f, 0f), new Vector3(20f, 0.5f, 0.5f), "Rail", true);
        // Height 4 centred at y 2 makes the finish trigger cover y = 0 to 4 at x = 120.
        Kit.Box("Level/Finish", new Vector3(120f, 2f, 0f), new Vector3(2f, 4f, 6f), "Finish", true);
        Kit.Add<DebugTouchScreen>("Level/DebugTouchScreen");

        // Objectives: the items (index 0, which unlocks the next level; the kind of the world), cupcakes, score
        Kit.Add<ObjectiveManager>("ObjectiveManager");
        var obj1 = Kit.Add<ObjGetXItem>("ObjectiveManager/Obj1");
        // The world digit picks the item kind: for "M2N1", '2' - '1' = 1 gives "Casques". Worlds
        // past 4, or a character below '1', clamp to the last or first entry. A name shorter than
        // two characters throws here.
        obj1._itemType = new[] { "Piles", "Casques", "Pieces", "Clefs" }[Mathf.Clamp(name[1] - '1', 0, 3)];
        obj1.items = items;
        obj1.target = items.Count;
        var obj2 = Kit.Add<Objective>("ObjectiveManager/Obj2");
        obj2.type = "GetCupcakes";
        obj2.target = 3;
        var obj3 = Kit.Add<Objective>("ObjectiveManager/Obj3");
        obj3.type = "GetScore";
        obj3.target = 500;

        // Prefabs: inactive templates (their clones are active)
        string[] fx = { "FlashFX", "ComboGoodFX", "ComboPerfectFX", "ComboFX", "WinFX", "CupcakesSpent", "ExplosionX2", "CupcakeFX" };
        foreach (string f in fx) Kit.Add<ParticleSystem>("Prefabs/" + f);
        Kit.Add<CupcakesSounds>("Prefabs/CupcakeFX");
        // Deactivates the Prefabs root after its children exist. Later Kit.Go calls on the
        // templates return them unchanged.
        Kit.Go("Prefabs", false);

        // Skater: Player, SoundManagerIngame and TouchScreenFunctions on "Player" with a solid BoxCollider (feet at position.y)
        var player = Kit.Go("Player");
        player.tag = "Player";
        var body = Kit.Add<BoxCollider>("Player");
        body.center = new Vector3(0f, 0.75f, 0f);
        body.size = new Vector3(0.8f, 1.5f, 0.8f);
        // The player's cupcake effect is the template under Prefabs, not a copy.
        Kit.Add<Player>("Player")._cupcakeFX = Kit.Go("Prefabs/CupcakeFX");
        var sound = Kit.Add<SoundManagerIngame>("Player");
        // Uses reflection over the public fields. Each AudioClip field is loaded from "Sounds/"
        // plus its name with all leading underscores removed, so a field _x loads "Sounds/x".
        // Fields of other types are skipped.
        foreach (var f in typeof(SoundManagerIngame).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, Resources.Load<AudioClip>("Sounds/" + f.Name.TrimStart('_')));
        // Each Source call adds a separate AudioSource, so these four sounds can play at the same
        // time on the one object.
        sound._source = Source(player);
        sound._sourceGrind = Source(player);
        sound._sourceUpdateScore = Source(player);
        sound._sourceGroundRolling = Source(player);
        Kit.Add<TouchScreenFunctions>("Player");

        // UI Root: MenuManager, LevelSaveLeaderBoard, music label, UI camera, fonts, particles
        var menu = Kit.Add<MenuManager>("UI Root");
        Kit.Add<LevelSaveLeaderBoard>("UI Root");
        // The UI camera is a bare object with no Camera component added.
        Kit.Go(U + "Camera");
        Kit.Label(U + "MusicLabel");
        menu._passableFont = Kit.Add<UIFont>(U + "Fonts/Passable");
        menu._bienFont = Kit.Add<UIFont>(U + "Fonts/Bien");
        menu._parfaitFont = Kit.Add<UIFont>(U + "Fonts/Parfait");
        menu._flashParticles = Kit.Add<ParticleSystem>(U + "FX/Flash");
        menu._particleComboGood = Kit.Add<ParticleSystem>(U + "FX/ComboGood");
        menu._particleComboPerfect = Kit.Add<ParticleSystem>(U + "FX/ComboPerfect");
        menu._particleCombo = Kit.Add<ParticleSystem>(U + "FX/Combo");
        // These fields point at templates under Prefabs, while the _particle fields above are live
        // systems under UI Root/FX.
        menu._particlePrefabFlash = Kit.Go("Prefabs/FlashFX");
        menu._particlePrefabComboGood = Kit.Go("Prefabs/ComboGoodFX");
        menu._particlePrefabComboPerfect = Kit.Go("Prefabs/ComboPerfectFX");
        menu._particlePrefabCombo = Kit.Go("Prefabs/ComboFX");

        // HUD (EndGameUI hides it at Init; R finds LabelCupcake/Cupcake and LabelCupcake/cupcakeUIFX before)
        menu.labelTotalScore = Kit.Label(H + "LabelTotalScore", "0");
        // At places the object locally under HUD with z = 0, then returns it for the field.
        menu._labelTotalScoreGB = At(H + "LabelTotalScore", -440f, 320f);
        menu.labelCupcake = Kit.Label(H + "LabelCupcake", "0");
        menu._labelCupackeGB = At(H + "LabelCupcake", -480f, 253f);
        Kit.Sprite(H + "LabelCupcake/Cupcake", "cupcake");
        // The cupcake icon's pulse goes from scale 1 to 1.4 in 0.15 s and starts disabled.
        Kit.ScaleTween(H + "LabelCupcake/Cupcake", Vector3.one, Vector3.one * 1.4f, 0.15f);
        Kit.Add<ParticleSystem>(H + "LabelCupcake/cupcakeUIFX");
        menu.labelTimerLevel = Kit.Label(H + "LabelTimer", "0:00");
        menu.labelScore = Kit.Label(H + "LabelScore");
        menu.labelPlaquage = Kit.Label(H + "LabelPlaquage");
        menu.labelMult = Kit.Label(H + "LabelMult");
        menu.labelFinalScore = Kit.Label(H + "LabelFinalScore");
        menu.labelCombo = Kit.Label(H + "LabelCombo");
        menu.labelComboTxt = Kit.Label(H + "LabelComboTxt", "COMBO");
        Kit.Button(H + "PushButton", "button_push");
        // The push button also carries PushButtonSprite, which is given the two child sprites
        // button_push and button_tacle.
        var push = Kit.Add<PushButtonSprite>(H + "PushButton");
        push._pushSprite = Kit.Sprite(H + "PushButton/button_push", "button_push");
        push._tacleSprite = Kit.Sprite(H + "PushButton/button_tacle", "button_tacle");
        menu._pushButtonGB = At(H + "PushButton", -500f, -276f);
        Kit.Button(H + "JumpButton", "button_jump");
        menu._jumpButtonGB = At(H + "JumpButton", 500f, -276f);
        Kit.Button(H + "PauseButton", "button_pause");
        menu._pauseButtonGB = At(H + "PauseButton", 560f, 298f);

        // Collectable counter (MenuManager and EndGameUI share it)
        menu._collectableObjectifPanel = At(U + "CollectableObjectif", 0f, 27.3f);
        // These three objects are also handed to EndGameUI below, so the HUD and the end screen
        // work on the same counter.
        menu._assetToCollect = Kit.Go(U + "CollectableObjectif/AssetToCollect");
        menu._objCount = Kit.Label(U + "CollectableObjectif/Count", "0").gameObject;
        menu._objCountTotal = Kit.Label(U + "CollectableObjectif/CountTotal").gameObject;

        // Objectives panels of the start (ObjHUD) and the mini panel of an objective done in play
        Kit.Sprite(O + "Background", "background_obj");
        Kit.Button(O + "StartGame", "button_play");
        var panels = new UIObjective[3];
        for (int i = 1; i <= 3; i++)
        {
            string p = O + "Obj" + i + "/";
            var ui = Kit.Add<UIObjective>(O + "Obj" + i);
            ui.labelObjective = Kit.Label(p + "Label");
            ui.checkYes = Kit.Sprite(p + "CheckYes", "check_yes");
            ui.checkNo = Kit.Sprite(p + "CheckNo", "check_no");
            Kit.Sprite(p + "BackChecker", "star");
            // Only objectives 2 and 3 get a BackCheckerEasy object. It carries both a sprite and a
            // label and starts at scale 0.
            if (i > 1) { Kit.Sprite(p + "BackCheckerEasy", "star_easy").transform.localScale = Vector3.zero; Kit.Label(p + "BackCheckerEasy"); }
            // Rows step down by 130: y = 130, 0 and -130 for objectives 1 to 3.
            ui.transform.localPosition = new Vector3(0f, 260f - 130f * i, 0f);
            panels[i - 1] = ui;
        }
        menu.panelObj1 = panels[0];
        menu.panelObj2 = panels[1];
        menu.panelObj3 = panels[2];
        Kit.Sprite(U + "MiniPanelObj/Background", "background_obj");
        Kit.Label(U + "MiniPanelObj/Label");
        menu.miniPanelObj = At(U + "MiniPanelObj", 0f, 410f);

        // Tutorial of M1N1 (push, jump), M1N2 (land) and M1N3 (grind): labels hold Lang keys
        if (name == "M1N1" || name == "M1N2" || name == "M1N3")
        {
            // In each tutorial array, t[0] and t[2] are label keys and t[1] is the action. Its
            // lowercase gives the button sprite, for example "PUSH" becomes "button_push" and
            // "LAND" becomes "button_land". Only M1N1 has a t[3], and it is read only inside its
            // own branch.
            string[] t = name == "M1N1" ? new[] { "Tuto1", "PUSH", "Tuto2", "JUMP" } : name == "M1N2" ? new[] { "Tuto4", "LAND", "Tuto5" } : new[] { "Tuto6", "GRIND", "Tuto7" };
            Kit.Sprite(U + "Tuto/Background1", "tuto_background");
            Kit.Label(U + "Tuto/Label1", t[0]);
            Kit.Label(U + "Tuto/LabelAction1", t[1]);
            Kit.Label(U + "Tuto/Label2", t[2]);
            Kit.Button(U + "Tuto/ButtonAction1", "button_" + t[1].ToLower());
            if (name == "M1N1")
            {
                Kit.Sprite(U + "Tuto/Background2", "tuto_background");
                Kit.Label(U + "Tuto/LabelAction2", t[3]);
                Kit.Button(U + "Tuto/ButtonAction2", "button_jump");
            }
            Kit.Button(U + "Tuto/ButtonPlay", "button_play");
        }

        // Pause menu and loading screen (EndGameUI hides both at Init)
        Kit.Sprite(P + "Background", "background_pause");
        Kit.Label(P + "LabelPause", "Pause");
        Kit.Button(P + "Resume", "button_play");
        Kit.Button(P + "Home", "button_home");
        Kit.Button(P + "Replay", "button_replay");
        Kit.Label(P + "AutoPush/Label", "Auto push");
        // The Auto push checkbox object is kept for EndGameUI's _validationPushAutoGB.
        var autoPush = Kit.Button(P + "AutoPush/Validation", "case").gameObject;
        Kit.Sprite(U + "LoadingScreen/Background", "loading");
        Kit.Label(U + "LoadingScreen/LoadingTimeLabel");

        // Change-mode popup (hidden: scale 0, alpha 0)
        Kit.Sprite(U + "ChangeMode/DarkScreen", "black").alpha = 0f;
        Kit.Sprite(U + "ChangeMode/Panel", "popup");
        Kit.Button(U + "ChangeMode/Close", "button_close");
        Kit.Button(U + "ChangeMode/ChangeModeButton", "button_normalMode");
        foreach (string c in new[] { "Panel", "Close", "ChangeModeButton" })
        {
            // Kit.Add returns the sprites the calls just above created, so this hides those same
            // widgets by both alpha and scale.
            var s = Kit.Add<UISprite>(U + "ChangeMode/" + c);
            s.alpha = 0f;
            s.transform.localScale = Vector3.zero;
        }
        Kit.Label(U + "ChangeMode/Panel/Label");
        Kit.Label(U + "ChangeMode/ChangeModeButton/LabelEasy");
        Kit.Label(U + "ChangeMode/ChangeModeButton/LabelNormal");
        Kit.Add<UIPanel>(U + "OFCAD").alpha = 0f;

        // End screens: EndGameUI, LoadScenes, CustomTracking on EndLevelUI; tweens disabled at their start values
        var end = Kit.Add<EndGameUI>(U + "EndLevelUI");
        Kit.Add<LoadScenes>(U + "EndLevelUI")._bundlesURL = Kit.BundlesUrl;
        Kit.Add<CustomTracking>(U + "EndLevelUI");
        Kit.Sprite(E + "Background", "black").alpha = 0f;
        // The background fades from 0 to 0.8 in 0.3 s. Its alpha is set to 0 on the line above
        // because AlphaTween does not set it.
        Kit.AlphaTween(E + "Background", 0f, 0.8f, 0.3f);
        Kit.ScaleTween(E + "WinnerAngelo", Vector3.zero, Vector3.one, 0.4f);
        // WinnerAngelo both grows and slides: x goes from -1400 to -420 in 0.5 s. The slide starts
        // disabled, with the object placed at its start point.
        var slide = Kit.Add<TweenPosition>(E + "WinnerAngelo");
        slide.from = new Vector3(-1400f, -120f, -182f);
        slide.to = new Vector3(-420f, -120f, -182f);
        slide.duration = 0.5f;
        slide.enabled = false;
        slide.transform.localPosition = slide.from;
        Kit.Label(E + "TypeOfMenuName");
        Kit.ScaleTween(E + "TypeOfMenuName", Vector3.zero, Vector3.one, 0.3f);
        // The delays stagger the entrances: the menu name at 0, the score at 0.1 s, cupcakes and
        // time at 0.2 s, and objectives at 0.3 s.
        Kit.ScaleTween(E + "ScorePanel", Vector3.zero, Vector3.one, 0.3f).delay = 0.1f;
        Kit.Label(E + "ScorePanel/Label", "0");
        Kit.Label(E + "ScorePanel/HighScoreLabel", "0");
        Kit.ScaleTween(E + "CupcakesAndTimePanel", Vector3.zero, Vector3.one, 0.3f).delay = 0.2f;
        Kit.Sprite(E + "CupcakesAndTimePanel/Cupcakes", "cupcake");
        Kit.Label(E + "CupcakesAndTimePanel/Cupcakes/Label", "0");
        // The timer sprite and its two labels start fully transparent.
        Kit.Sprite(E + "CupcakesAndTimePanel/Timer", "timer").alpha = 0f;
        Kit.Label(E + "CupcakesAndTimePanel/Timer/Label", "0").alpha = 0f;
        Kit.Label(E + "CupcakesAndTimePanel/Timer/SLabel", "s").alpha = 0f;
        foreach (string pop in new[] { "LoosePopUp", "WinPopUp" })
        {
            string p = E + "CupcakesAndTimePanel/" + pop;
            Kit.Label(p + "/Label");
            Kit.Button(p + "/Button", "button_video");
            Kit.Add<ParticleSystem>(p + "/Particles");
            // Kit.Go returns the popup parent that the three calls above created, and it is then
            // shrunk to scale 0.
            Kit.Go(p).transform.localScale = Vector3.zero;
        }
        Kit.Go(E + "CupcakesAndTimePanel/panelArrow");
        end._cupcakesZone = Kit.Go(E + "CupcakesZone");
        Kit.ScaleTween(E + "ObjectivesPanel", Vector3.zero, Vector3.one, 0.3f).delay = 0.3f;
        for (int i = 1; i <= 3; i++)
        {
            string p = E + "ObjectivesPanel/Objectif" + i + "/";
            // The third objective's star path is spelt "StarDisabeld", while the first two use
            // "StarDisabled".
            string star = p + (i == 3 ? "StarDisabeld" : "StarDisabled");
            Kit.Label(p + "Label");
            Kit.Sprite(star, "star_disabled");
            Kit.Sprite(star + "/Star", "star");
            Kit.AlphaTween(star + "/Star", 0f, 1f, 0.3f);
            // ScaleTween sets the star to its from scale of 2. This puts it back to 1, so the star
            // rests at normal size until the tween runs.
            Kit.ScaleTween(star + "/Star", Vector3.one * 2f, Vector3.one, 0.3f).transform.localScale = Vector3.one;
            if (i > 1) { Kit.Sprite(p + "EasyStar", "star_easy").transform.localScale = Vector3.zero; Kit.Label(p + "EasyStar/Label"); }
        }
        string[] buttons = { "NextLevel", "Home", "ReplayWin", "Replay", "HighScore", "Gift" };
        // The x position is given per button by index. NextLevel, Replay and Gift share 143, Home
        // and ReplayWin share -117, and HighScore sits at 17, all at y = -114.7, so buttons
        // sharing an x overlap.
        float[] buttonX = { 143f, -117f, -117f, 143f, 17f, 143f };
        for (int i = 0; i < buttons.Length; i++)
            At(Kit.Button(E + "ObjectivesPanel/" + buttons[i], "button_" + buttons[i].ToLower()).gameObject, buttonX[i], -114.7f);
        Kit.Go(E + "ObjectivesPanel/Gift").transform.localScale = Vector3.zero;
        Kit.Button(E + "ChangeModeButton", "button_normalMode").transform.localScale = Vector3.zero;
        Kit.Label(E + "ChangeModeButton/LabelEasy");
        Kit.Label(E + "ChangeModeButton/LabelNormal");
        Kit.Label(E + "heartsPanel/LabelTime");
        Kit.Label(E + "heartsPanel/LabelHeartCount");
        Kit.Go(E + "heartsPanel").transform.localScale = Vector3.zero;
        Kit.Go(E + "TargetFXWin");
        // The end screen gets the same objects that MenuManager holds.
        end._objCount = menu._objCount;
        end._objCountTotal = menu._objCountTotal;
        end._assetToCollect = menu._assetToCollect;
        end._particlesWin = Kit.Go("Prefabs/WinFX");
        end._cupcakesSpent = Kit.Go("Prefabs/CupcakesSpent");
        end._fxExplosionX2 = Kit.Go("Prefabs/ExplosionX2");
        end._validationPushAutoGB = autoPush;

        // R and Main last: R.Awake finds everything above and runs the Inits
        Kit.Add<Main>("GameController");
        Kit.Add<R>("GameController");
    }

    /// <summary>
    /// Adds a new AudioSource on every call, unlike Kit.Add, and sets its volume to 0.75.
    /// </summary>
    static AudioSource Source(GameObject go)
    {
        var s = go.AddComponent<AudioSource>();
        s.volume = 0.75f;
        return s;
    }

    static GameObject At(string path, float x, float y) { return At(Kit.Go(path), x, y); }

    /// <summary>
    /// Sets a local position on the plane z = 0 and returns the same object, so the call can sit
    /// inside an assignment.
    /// </summary>
    static GameObject At(GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }
}
