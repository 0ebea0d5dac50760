// Jobs 1-9 and 15 (boot, language, map, popup, play, skate, end, pause, lives) and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests drive the game with text commands (load, wait, call, touch, key, mouse) and check the
/// scene, the save, UI texts and what Engine.Said holds.
/// </summary>
public class LevelAndMapTests : Play
{
    const string Map01 = "UI Root/levelMap/Level01";
    /// <summary>
    /// Every level run opens this way: the tutorial is closed after a second, and input starts two
    /// seconds later.
    /// </summary>
    static readonly string[] Begin = { "wait 1", "call MenuManager.CloseTuto", "wait 2" };
    static readonly string[] Pushes = { "call MenuManager.PushPressDown", "call MenuManager.PushPressDown", "call MenuManager.PushPressDown" };

    /// <summary>
    /// xUnit builds a new instance per test, so each test starts in the English its expected texts
    /// assume; Lang.currentLang is static.
    /// </summary>
    public LevelAndMapTests() { Lang.currentLang = "en"; }

    static SaveManager Save { get { return SaveManager.singleton; } }
    static string Text(string path) { return Get<UILabel>(path).text; }
    static Vector3 Scale(string path) { return Get<Transform>(path).localScale; }
    static bool Active(string path) { return Get<Transform>(path).gameObject.activeInHierarchy; }
    /// <summary>
    /// Counts said lines containing the text over the whole test, so "[scene] M1N1" counts each
    /// load of that scene.
    /// </summary>
    static int Count(string line) { return Engine.Said.Count(l => l.Contains(line)); }

    /// <summary>
    /// The caller's changes are made after the flag and saved before the tap, which has 0.3 s to
    /// reach the map.
    /// </summary>
    void Map(Action<SaveManager> set = null)
    {
        Start();
        Save._neverHavePlayedGame = true;
        set?.Invoke(Save);
        Save.SaveGame();
        Run("mouse down 5 5", "wait 0.3");
        Assert.Equal("LevelSelection", Scene);
    }

    /// <summary>
    /// Map01 is level 1, which loads M1N1.
    /// </summary>
    void PlayFromMap(string button = Map01)
    {
        Run("call MenuPrincipalManager.LevelSelected " + button, "call MenuPrincipalManager.PlayLevel", "wait 0.3");
    }

    void Level(Action tweak = null)
    {
        Start("Empty");
        var build = Engine.SceneBuilder;
        // tweak runs right after each scene built through this builder, so it can move or rename
        // objects before the level plays.
        Engine.SceneBuilder = n => { build(n); tweak?.Invoke(); };
        Do("load M1N1");
    }

    /// <summary>
    /// Jump, release, jump again in the air for the trick, then LAND landWait seconds later; a
    /// negative landWait leaves LAND out. 0.5 s gives PERFECT, 0.35 GOOD, 0.15 OK, 0.05 a crash.
    /// </summary>
    void JumpTrick(float landWait)
    {
        Run("call MenuManager.JumpKeyPress", "wait 0.5", "call MenuManager.JumpKeyRel", "wait 0.3", "call MenuManager.JumpKeyPress");
        // InvariantCulture keeps the dot in "0.5" under a French or German locale, which would
        // write "0,5".
        if (landWait >= 0) Run("wait " + landWait.ToString(CultureInfo.InvariantCulture), "call MenuManager.PushPressDown");
    }

    /// <summary>
    /// A finished M1N1 run. Without the grind it scores 150 with 4 cupcakes in 16.8 s; land false
    /// stays 0.9 s in the air without LAND.
    /// </summary>
    void Skate(bool grind = false, bool land = true)
    {
        Run(Begin);
        Run(Pushes);
        Do("wait 3.5");
        JumpTrick(land ? 0.5f : -1);
        Do(land ? "wait 0.3" : "wait 0.9");
        if (grind) Run("wait 2", "call MenuManager.JumpKeyPress", "call MenuManager.JumpKeyRel", "wait 0.4", "call MenuManager.PushPressDown", "wait 3.5");
        Run("call MenuManager.PushPressDown", "call MenuManager.PushPressDown", "wait 12");
        Assert.Equal("end", R.get.player.state);
        Do("wait 2");
    }

    /// <summary>
    /// One push only, then a trick with no LAND: the player must be in "crash" 1.5 s after the
    /// trick press.
    /// </summary>
    void Crash()
    {
        Run(Begin);
        Run("call MenuManager.PushPressDown", "wait 0.5", "call MenuManager.JumpKeyPress", "call MenuManager.JumpKeyRel", "wait 0.3", "call MenuManager.JumpKeyPress", "wait 1.5");
        Assert.Equal("crash", R.get.player.state);
    }

    // Job 1: logos, the phone's language on a first run, then Language; a played save and a tap go to the map.
    [Fact]
    public void Job01_Boot_FirstRunGoesToLanguage_PlayedSaveTapGoesToMap()
    {
        string lang = Environment.GetEnvironmentVariable("LANG");
        try
        {
            // A first run's language is read from LANG here; finally restores it so later tests
            // don't start in French.
            Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
            Start();
            // The logos take 4 s (Logo3 at full scale), then 3 s more before Language; Job02 waits
            // the 7 s at once.
            Do("wait 4");
            Assert.Equal("LogoOnApplicationStart", Scene);
            Assert.Equal(1f, Scale("Dortevex/Logo3").x, 2);
            Do("wait 3");
            Assert.Equal("Language", Scene);
            Assert.Equal("fr", Lang.currentLang);
            Assert.Equal(1, Get<PersonalisationInformation>("InformationContainer")._levelID);
        }
        finally { Environment.SetEnvironmentVariable("LANG", lang); }
        // With an objective of M1N1 met and 42 cupcakes saved, the next start goes to the map on a
        // tap and shows 42.
        Save._levelObjectifs["M1N1"][0] = true;
        Save._totalCupcakes = 42;
        Save.SaveGame();
        Start();
        Run("mouse down 5 5", "wait 0.3");
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal("42", Text("Cupackes/Label"));
        NoErrors();
    }

    // Job 2: a flag starts M1N1 in its language; the options cycle languages and reload the map only on a change.
    [Fact]
    public void Job02_Language_FlagStartsM1N1_OptionsCycleAndReload()
    {
        Start();
        Do("wait 7");
        Assert.Equal("Language", Scene);
        Run("call ChangeLang.LangES", "wait 0.3");
        Assert.Equal("M1N1", Scene);
        Assert.Equal("EMPUJAR", Text("Tuto/LabelAction1"));
        Assert.Equal("Consigue una puntuación de 500", Text("ObjHUD/Obj3/Label"));
        Run("load LevelSelection", "call MenuPrincipalManager.PopInMenu");
        const string label = "Language/Label";
        Assert.Equal("Español", Text(label));
        // RightLang goes from Spanish to German; the language changed, so ResetScene loads the map
        // a second time.
        Run("call ChangeLang.RightLang", "call ChangeLang.ResetScene", "wait 0.2");
        Assert.Equal(2, Count("[scene] LevelSelection"));
        Assert.Equal("de", Lang.currentLang);
        Assert.Equal("Deutsch", Text(label));
        Run("call ChangeLang.LeftLang", "call ChangeLang.LeftLang");
        Assert.Equal("Français", Text(label));
        // Two rights come back to German, the language already loaded, so ResetScene must not
        // reload: the count stays 2.
        Run("call ChangeLang.RightLang", "call ChangeLang.RightLang", "call ChangeLang.ResetScene", "wait 0.2");
        Assert.Equal(2, Count("[scene] LevelSelection"));
        NoErrors();
    }

    // Job 3: a saved Arabic player gets joined right-to-left texts on the map and mirrored panels in the level.
    [Fact]
    public void Job03_Texts_ArabicJoinedAndMirrored()
    {
        // The language is set before Map saves, so the save carries Arabic.
        Map(s => { s._maxLevelUnlocked = 2; Lang.currentLang = "ar"; });
        Assert.Equal("ar", Lang.currentLang);
        string news = Text("UI Root/NewLevels");
        // No letter from the Arabic block U+0600–U+06FF means joined presentation forms; U+FEE3
        // last shows the order was reversed for right-to-left.
        Assert.DoesNotContain(news, c => c >= '\u0600' && c <= '\u06FF');
        Assert.Equal('\uFEE3', news[news.Length - 1]);
        Assert.Equal("العربية", Text("Language/Label"));
        PlayFromMap();
        Run(Begin);
        Assert.Equal(new Vector3(-1, 1, 1), Scale("ObjHUD/Obj1"));
        Assert.Contains(Text("Tuto/LabelAction1"), c => c >= '\uFE70');
        Run("call EndGameUI.PauseLevel");
        Assert.DoesNotContain(Text("PauseMenuHUD/LabelPause"), c => c >= '\u0600' && c <= '\u06FF');
        NoErrors();
    }

    // Job 4: map buttons show number, stars, easy stars and gift notice; locked past the last unlocked; drag with inertia in bounds.
    [Fact]
    public void Job04_Map_ButtonsLocksAndDrag()
    {
        // Level 1 has all three stars, level 2 its first; level 4 is past the last unlocked.
        Map(s => { s._maxLevelUnlocked = 3; s._levelObjectifs["M1N1"] = new List<bool> { true, true, true }; s._levelObjectifs["M1N2"][0] = true; });
        Assert.Equal("1", Text(Map01 + "/Label"));
        Assert.Equal("3", Text("levelMap/Level03/Label"));
        Assert.True(Active(Map01 + "/StarFilled3"));
        Assert.True(Active("levelMap/Level02/StarFilled1"));
        Assert.False(Active("levelMap/Level02/StarFilled2"));
        // The gift notice shows only on a 3-star level whose gift is not collected yet.
        Assert.Equal(Vector3.one, Scale(Map01 + "/InfoGift"));
        Assert.Equal(Vector3.zero, Scale("levelMap/Level02/InfoGift"));
        Assert.Equal("", Text("levelMap/Level04/Label"));
        Assert.Equal("button_map_locked", Get<UISprite>("levelMap/Level04/Level04").spriteName);
        Assert.Equal("button_map_city", Get<UISprite>("levelMap/Level03/Level03").spriteName);
        Assert.Equal(Vector3.zero, Scale(Map01 + "/StarEasy2"));
        // Easy stars appear only once the buttons are checked again in easy mode.
        Save._gameMode = "easy";
        Run("call MenuPrincipalManager.RedoButtonsCheck", "wait 0.3");
        Assert.Equal(Vector3.one, Scale(Map01 + "/StarEasy2"));
        var map = Get<Transform>("UI Root/levelMap");
        // A 340 px drag left moves the map left; after release it keeps going (inertia); a drag
        // far right stops at x 0, the bound.
        Run("touch 640 360 Began", "touch 500 360 Moved", "touch 300 360 Moved");
        float dragged = map.position.x;
        Assert.True(dragged < -1f);
        Run("touch 300 360 Ended", "wait 1");
        Assert.True(map.position.x < dragged - 1f);
        Run("touch 300 360 Began", "touch 1270 360 Moved", "touch 1270 360 Ended", "wait 1");
        Assert.Equal(0f, map.position.x, 3);
        NoErrors();
    }

    // Job 5: the popup shows name, stars, best score and time, the gift of a 3-star level (+100); close; a locked level opens the shop.
    [Fact]
    public void Job05_Popup_SelectGiftCloseAndLocked()
    {
        // Level arrays are indexed by level number, so index 1 is M1N1.
        Map(s =>
        {
            s._levelObjectifs["M1N1"] = new List<bool> { true, true, true };
            s._personalHighScoreOftheLevel[1] = 710;
            s._personalTimeOftheLevel[1] = 16;
            s._totalCupcakes = 5;
            s._maxLevelUnlocked = 2;
        });
        Do("call MenuPrincipalManager.LevelSelected " + Map01);
        Assert.Equal("City 1", Text("ExtraScreen/LevelName/Label"));
        Assert.True(Active("ObjetivesOfLevel/Star3"));
        Assert.Equal("710", Text("BestScore/Label"));
        Assert.Equal("16", Text("BestTime/Label"));
        // An uncollected gift takes the place of Play, which comes back once the gift is taken.
        Assert.Equal(Vector3.one * 2, Scale("ObjetivesOfLevel/Gift"));
        Assert.Equal(Vector3.zero, Scale("ObjetivesOfLevel/Play"));
        Run("call MenuPrincipalManager.GetCupcakes", "wait 1.5");
        // 5 saved + 100 for the gift = 105.
        Assert.Equal(105, Save._totalCupcakes);
        Assert.Equal("105", Text("Cupackes/Label"));
        Assert.True(Save._giftParLevelCollected[1]);
        Assert.Equal(Vector3.zero, Scale(Map01 + "/InfoGift"));
        Assert.Equal(Vector3.one * 2, Scale("ObjetivesOfLevel/Play"));
        Run("call MenuPrincipalManager.ClosePopUpScreen", "wait 0.6");
        Assert.False(Active("ObjetivesOfLevel/Star3"));
        Assert.Equal("0", Text("BestTime/Label"));
        Assert.True(Get<MoveObjectByTouch>("UI Root/levelMap").enabled);
        // Another level selected within the half second of the close: its own stars and best score, not the last level's.
        Run("call MenuPrincipalManager.LevelSelected " + Map01, "call MenuPrincipalManager.ClosePopUpScreen", "wait 0.2",
            "call MenuPrincipalManager.LevelSelected UI Root/levelMap/Level02", "wait 0.6");
        Assert.Equal("City 2", Text("ExtraScreen/LevelName/Label"));
        Assert.False(Active("ObjetivesOfLevel/Star3"));
        Assert.Equal("0", Text("BestScore/Label"));
        // Level 3 is past the last unlocked (2): the shop opens and the popup keeps level 2's
        // name.
        Run("call MenuPrincipalManager.ClosePopUpScreen", "wait 0.6", "call MenuPrincipalManager.LevelSelected UI Root/levelMap/Level03", "wait 1");
        Assert.Equal(Vector3.one, Scale("PopAchatNonPremium/ADPanel"));
        Assert.Equal("City 2", Text("ExtraScreen/LevelName/Label"));
        NoErrors();
    }

    // Job 6: a selected level plays; level 16 asks for its bundle, downloads it and loads, then loads at once.
    [Fact]
    public void Job06_Play_LevelAndDownloadedBundle()
    {
        Map(s => s._maxLevelUnlocked = 17);
        // Level 16 needs its bundle: the map stays and asks to download it.
        PlayFromMap("UI Root/levelMap/Level16");
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal(Vector3.one, Scale("PanelErrorDownloading/Yes"));
        Assert.Equal(Lang.Get("PopupDownload"), Text("LabelConnectToInternet"));
        Run("call MenuPrincipalManager.DownloadLevelsBundle", "wait 1");
        Assert.Equal("M2N1", Scene);
        Assert.True(Save._askedToDownloadM2M3Once);
        Run("load LevelSelection", "wait 0.3");
        PlayFromMap("UI Root/levelMap/Level17");
        Do("wait 0.5");
        Assert.Equal("M2N2", Scene);
        Run("load LevelSelection", "wait 0.3");
        PlayFromMap();
        Assert.Equal("M1N1", Scene);
        NoErrors();
    }

    // Job 7: M1N1 by touch: tutorial and objectives, push, jump, trick, PERFECT, grind, cupcakes, items, timer, music, finish.
    [Fact]
    public void Job07_Skate_M1N1ByTouch()
    {
        Level();
        Do("wait 1");
        Assert.Equal("PUSH", Text("Tuto/LabelAction1"));
        Assert.Equal("Get a score of 500", Text("ObjHUD/Obj3/Label"));
        Run("call MenuManager.CloseTuto", "wait 2");
        // Touches at x 100 push; at x 1100 Began presses and Ended releases jump.
        string left = "touch 100 360 Began", right = "touch 1100 360 ";
        // Same timing as JumpTrick(0.5): LAND 0.5 s after the trick press grades PERFECT.
        Run(left, left, left, "wait 3.5", right + "Began", "wait 0.5", right + "Ended", "wait 0.3", right + "Began", "wait 0.5", left, "wait 0.3");
        Assert.Equal("PERFECT!", Text("HUD/LabelPlaquage"));
        Run("wait 2", right + "Began", right + "Ended", "wait 0.4", left, "wait 1");
        Assert.Equal("onGrind", R.get.player.state);
        Run("wait 2.5", left, left, "wait 8");
        Assert.Equal("end", R.get.player.state);
        Assert.Equal("650", Text("ScorePanel/Label"));
        Assert.Equal("4", Text("HUD/LabelCupcake"));
        Assert.Equal("2", Text("CollectableObjectif/Count"));
        Assert.Equal("0:16", Text("HUD/LabelTimer"));
        Assert.StartsWith("Musique/music_0", Text("UI Root/MusicLabel"));
        NoErrors();
        // A level without the music label, and with the end screen's character not placed yet: music, and no frame fails.
        Level(() => { Host.Find("UI Root/MusicLabel").name = "NoLabel"; Get<PersonalisationInformation>("InformationContainer")._doneOnceInGame = true; });
        Run(Begin);
        Run(Pushes);
        Assert.True(Said("play music_0"));
        NoErrors();
    }

    // Job 8: game over (heart, tears, mode change, replay) then a win (stars, unlock, cupcakes, best score) to the next level, all saved.
    [Fact]
    public void Job08_EndOfLevel_GameOverReplayThenWinAndNext()
    {
        Map();
        PlayFromMap();
        // A game over takes one of the 5 hearts.
        Crash();
        Assert.Equal("Game over", Text("EndLevelUI/TypeOfMenuName"));
        Assert.Equal(4, Save._heartsCount);
        Assert.True(Said("Tears play"));
        Assert.True(Active("ObjectivesPanel/Replay"));
        Run("call EndGameUI.ReplayLevel", "wait 0.3");
        Assert.Equal(2, Count("[scene] M1N1"));
        Skate();
        Assert.Equal("You Win!", Text("EndLevelUI/TypeOfMenuName"));
        Assert.True(Active("Objectif1/StarDisabled/Star"));
        Assert.True(Active("Objectif2/StarDisabled/Star"));
        Assert.False(Active("Objectif3/StarDisabeld/Star"));
        Assert.Equal("150", Text("ScorePanel/HighScoreLabel"));
        Assert.True(Active("ObjectivesPanel/NextLevel"));
        Assert.Equal(2, Save._maxLevelUnlocked);
        Assert.Equal(4, Save._totalCupcakes);
        Do("call EndGameUI.ChangeMode");
        Assert.Equal("easy", Save._gameMode);
        Assert.True(Said("[analytics] ChangedMode {gameMode=easy"));
        // ChangeMode toggles easy and hard; the second call restores hard for what follows.
        Do("call EndGameUI.ChangeMode");
        Assert.Equal("hard", Save._gameMode);
        Run("call EndGameUI.NextLevel", "wait 0.3");
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal("2", Text("levelMap/Level02/Label"));
        Start();
        Do("wait 0.1");
        Assert.Equal(new[] { true, true, false }, Save._levelObjectifs["M1N1"]);
        Assert.Equal(150, Save._personalHighScoreOftheLevel[1]);
        NoErrors();
    }

    // Job 9: pause stops the level and resumes it; auto push in the level and in the options menu; options open and close.
    [Fact]
    public void Job09_PauseAutoPushAndOptions()
    {
        Level();
        Run(Begin);
        // Pausing sets timeScale to 0; auto push switched on in the pause menu shows the
        // validation sprite.
        Run("call EndGameUI.PauseLevel", "call EndGameUI.SwitchToAutoPush");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("UI Root/PauseMenuHUD"));
        Assert.Equal("validation", Get<UIButton>("AutoPush/Validation").normalSprite);
        // Pausing again resumes, and with auto push the player moves on alone.
        Run("call EndGameUI.PauseLevel", "key W", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("UI Root/PauseMenuHUD"));
        var player = R.get.player.transform;
        Assert.True(player.position.x > 1f);
        Run("call EndGameUI.PauseLevel", "wait 1");
        float x = player.position.x, speed = R.get.player.speedHorizontal;
        // While paused, a push touch changes neither position nor speed; after resuming it speeds
        // the player up.
        Run("touch 100 300 began", "wait 1");
        Assert.Equal(x, player.position.x);
        Assert.Equal(speed, R.get.player.speedHorizontal);
        Run("call EndGameUI.PauseLevel", "touch 100 300 began");
        Assert.True(R.get.player.speedHorizontal > speed);
        // The options show the auto push set in the level and stop the map drag while open.
        Run("load LevelSelection", "call MenuPrincipalManager.PopInMenu", "wait 0.5");
        Assert.Equal(Vector3.one, Scale("OptionsScreen/BackgroundExtraScreen"));
        Assert.False(Get<MoveObjectByTouch>("UI Root/levelMap").enabled);
        Assert.Equal("validation", Get<UIButton>("AutoPush/Validation").normalSprite);
        Do("call MenuPrincipalManager.SwitchToAutoPush");
        Assert.False(Save._modeAutoPush);
        Assert.Equal("case", Get<UIButton>("AutoPush/Validation").normalSprite);
        Run("call MenuPrincipalManager.PopOutMenu", "wait 0.5");
        Assert.Equal(Vector3.zero, Scale("OptionsScreen/BackgroundExtraScreen"));
        Assert.True(Get<MoveObjectByTouch>("UI Root/levelMap").enabled);
        NoErrors();
    }

    // Job 15: a game over takes a heart; the end screen shows the count and the time to the next; it comes back with time.
    [Fact]
    public void Job15_Lives_HeartLostShownAndBack()
    {
        Level();
        Crash();
        Assert.Equal(4, Save._heartsCount);
        Assert.Equal(Vector3.one, Scale("heartsPanel"));
        Assert.Equal("4", Text("heartsPanel/LabelHeartCount"));
        // A heart comes back every 20 minutes; a second may pass, so 19:5x and 20:00 both hold.
        Assert.Matches("^(19:5\\d|20:00)$", Text("heartsPanel/LabelTime"));
        // Last heart time 10 minutes back: after this loss, 3 hearts and 20 - 10 = 10 minutes
        // left.
        Save._minutesPourAdHearts = DateTime.Now.AddMinutes(-10);
        Run("call EndGameUI.ReplayLevel", "wait 0.3");
        Crash();
        Assert.Equal("3", Text("heartsPanel/LabelHeartCount"));
        Assert.Matches("^(9:5\\d|10:00)$", Text("heartsPanel/LabelTime"));
        // 41 minutes back gives 41 / 20 = 2 hearts: 3 + 2 = 5, the maximum, so no time is shown.
        Save._minutesPourAdHearts = DateTime.Now.AddMinutes(-41);
        Do("wait 0.1");
        Assert.Equal("5", Text("heartsPanel/LabelHeartCount"));
        Assert.Equal("", Text("heartsPanel/LabelTime"));
        NoErrors();
    }

    // Rule: a first run starts from defaults; a save comes back whole after a restart; an unreadable save starts anew.
    [Fact]
    public void Save_FirstRunDefaults_RoundTrip_UnreadableSave()
    {
        Start();
        Do("wait 0.1");
        var perso = Get<PersonalisationInformation>("InformationContainer");
        Assert.Equal(1, Save._maxLevelUnlocked);
        Assert.Equal(HeartsBehaviour._maxHearts, Save._heartsCount);
        Assert.Equal("hard", Save._gameMode);
        Assert.Equal(0, Save._totalCupcakes);
        Assert.Equal("Angelo", perso._playerSelectedPath);
        Assert.True(perso._enableMusic);
        Assert.True(PlayerPrefs.HasKey(SaveManager._saveKey));
        Save._totalCupcakes = 321;
        Save._maxLevelUnlocked = 7;
        Save._levelObjectifs["M1N3"][1] = true;
        Save._personalTimeOftheLevel[3] = 25;
        Save._gameMode = "easy";
        Save._heartsCount = 2;
        Save._modeAutoPush = true;
        perso._enableMusic = false;
        Lang.currentLang = "de";
        Save.SaveGame();
        // English in memory, so only the save can bring German back.
        Lang.currentLang = "en";
        Start();
        Do("wait 0.1");
        Assert.Equal(321, Save._totalCupcakes);
        Assert.Equal(7, Save._maxLevelUnlocked);
        Assert.True(Save._levelObjectifs["M1N3"][1]);
        Assert.False(Save._levelObjectifs["M1N3"][0]);
        Assert.Equal(25, Save._personalTimeOftheLevel[3]);
        Assert.Equal("easy", Save._gameMode);
        Assert.Equal(2, Save._heartsCount);
        Assert.True(Save._modeAutoPush);
        Assert.False(Get<PersonalisationInformation>("InformationContainer")._enableMusic);
        Assert.Equal("de", Lang.currentLang);
        // A save that can't be read is logged and replaced by a first run's defaults.
        PlayerPrefs.SetString(SaveManager._saveKey, "not a save");
        PlayerPrefs.Save();
        Start();
        Do("wait 0.1");
        Assert.True(Said("Save unreadable"));
        Assert.Equal(0, Save._totalCupcakes);
        Assert.Equal(1, Save._maxLevelUnlocked);
    }

    // Rule: levels past _maxLevelUnlocked stay locked; winning an older level does not move the last unlocked.
    [Fact]
    public void Map_LockedPastMax_WinningOlderLevelKeepsMax()
    {
        Map(s => s._maxLevelUnlocked = 3);
        Assert.Equal("3", Text("levelMap/Level03/Label"));
        Assert.Equal("", Text("levelMap/Level04/Label"));
        PlayFromMap();
        Skate();
        // Winning level 1 with 3 unlocked leaves the max at 3 and flags no new level.
        Assert.Equal(3, Save._maxLevelUnlocked);
        Assert.False(Get<PersonalisationInformation>("InformationContainer")._unlockNewLevel);
        Run("call EndGameUI.NextLevel", "wait 0.3");
        Assert.Equal("button_map_locked", Get<UISprite>("levelMap/Level04/Level04").spriteName);
    }

    // Rule: the gift of a level won with 3 stars is given once: +100 cupcakes at the end, not offered again on the map.
    [Fact]
    public void Gift_ThreeStarLevelGivenOnce()
    {
        Map();
        PlayFromMap();
        // The grind reaches the 500 objective, so the level ends with 3 stars and the gift in
        // place of NextLevel.
        Skate(grind: true);
        Assert.Equal(Vector3.one, Scale("ObjectivesPanel/Gift"));
        Assert.Equal(Vector3.zero, Scale("ObjectivesPanel/NextLevel"));
        // Called twice, the gift still counts once: 4 cupcakes from the run + 100 = 104.
        Run("call EndGameUI.GiftEarned", "call EndGameUI.GiftEarned", "wait 1.5");
        Assert.Equal(104, Save._totalCupcakes);
        Assert.Equal("104", Text("CupcakesAndTimePanel/Cupcakes/Label"));
        Run("call EndGameUI.NextLevel", "wait 0.3");
        Assert.Equal(Vector3.zero, Scale(Map01 + "/InfoGift"));
        Do("call MenuPrincipalManager.LevelSelected " + Map01);
        Assert.Equal(Vector3.zero, Scale("ObjetivesOfLevel/Gift"));
        Assert.Equal(Vector3.one * 2, Scale("ObjetivesOfLevel/Play"));
        Assert.Equal(104, Save._totalCupcakes);
    }

    // Rule: no heart, no play (the shop opens); a game over at 0 stays at 0 and replay goes to the shop; never over the maximum.
    [Fact]
    public void Hearts_NeverBelowZeroNorOverMax()
    {
        Map(s => s._heartsCount = 0);
        PlayFromMap();
        Do("wait 1");
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal(Vector3.one, Scale("PopAchatNonPremium/ADPanel"));
        Run("call MenuPrincipalManager.GetHearts", "wait 1");
        Assert.Equal(1, Save._heartsCount);
        PlayFromMap();
        Crash();
        // The game over at 1 took the last heart; a replay at 0 goes back to the map and the shop.
        Do("call EndGameUI.ReplayLevel");
        Assert.Equal(0, Save._heartsCount);
        Do("wait 1.3");
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal(Vector3.one, Scale("PopAchatNonPremium/ADPanel"));
        // A count over the maximum is brought down to it within a frame.
        Save._heartsCount = 9;
        Do("wait 0.1");
        Assert.Equal(HeartsBehaviour._maxHearts, Save._heartsCount);
        Run("call MenuPrincipalManager.GetHearts", "wait 1");
        Assert.Equal(HeartsBehaviour._maxHearts, Save._heartsCount);
    }

    // Rule: one heart every 20 minutes since the last, the rest of the time shown; a clock set back counts from now.
    [Fact]
    public void Hearts_ComeBackWithTime()
    {
        Level();
        Save._heartsCount = 2;
        // 45 minutes give 45 / 20 = 2 hearts (2 + 2 = 4); 5 minutes into the next, 15 are left.
        Save._minutesPourAdHearts = DateTime.Now.AddMinutes(-45);
        Do("wait 0.1");
        Assert.Equal(4, Save._heartsCount);
        Assert.Matches("^(14:5\\d|15:00)$", Text("heartsPanel/LabelTime"));
        // A last time an hour ahead gives no heart and counts the full 20 minutes from now.
        Save._minutesPourAdHearts = DateTime.Now.AddHours(1);
        Do("wait 0.1");
        Assert.Equal(4, Save._heartsCount);
        Assert.Matches("^(19:5\\d|20:00)$", Text("heartsPanel/LabelTime"));
    }

    // Rule: infinite lives lose nothing at a game over and show the infinity sign.
    [Fact]
    public void Hearts_InfiniteLives()
    {
        Level();
        Save._hasInfiniteLifes = true;
        Save._heartsCount = 1;
        // With infinite lives a game over sets the count to the maximum, even from 1.
        Crash();
        Assert.Equal(HeartsBehaviour._maxHearts, Save._heartsCount);
        Assert.Equal("∞", Text("heartsPanel/LabelHeartCount"));
        Assert.Equal("  ∞", Text("heartsPanel/LabelTime"));
    }

    // Rule: each objective kind is met exactly at its target (the run: score 150, combo 1, 4 cupcakes, 16.8 s).
    [Theory]
    [InlineData("GetScore", 150, true)]
    [InlineData("GetScore", 151, false)]
    [InlineData("GetCombo", 1, true)]
    [InlineData("GetCombo", 2, false)]
    [InlineData("GetCupcakes", 4, true)]
    [InlineData("GetCupcakes", 5, false)]
    [InlineData("DoItInLessThan", 17, true)]
    [InlineData("DoItInLessThan", 16, false)]
    public void Objectives_EachKindMetOrNot(string kind, int target, bool met)
    {
        // Obj3 is objectives[2]; a target equal to the run's result is met, one above is not; 16.8
        // s meets 17 but not 16.
        Level(() => { var o = GameObject.Find("ObjectiveManager/Obj3").GetComponent<Objective>(); o.type = kind; o.target = target; });
        Skate();
        Assert.Equal(met, R.get.objManager.objectives[2].completed);
        Assert.Equal(met, Save._levelObjectifs["M1N1"][2]);
    }

    // Rule: an item out of reach leaves the items objective unmet: no unlock, the map button instead of the next level.
    [Fact]
    public void Objectives_ItemMissed_NoUnlock()
    {
        // Item2 is moved out of the run's path: 1 of 2 items, so the first objective stays unmet.
        Level(() => GameObject.Find("Level/Items/Item2").transform.position = new Vector3(85f, 20f, 0f));
        Skate();
        Assert.Equal("1", Text("CollectableObjectif/Count"));
        Assert.False(R.get.objManager.objectives[0].completed);
        Assert.Equal(new[] { false, true, false }, Save._levelObjectifs["M1N1"]);
        Assert.False(Active("ObjectivesPanel/NextLevel"));
        Assert.True(Active("ObjectivesPanel/Home"));
    }

    // Rule: in easy mode a trick landed without LAND is OK, and only the first objective can be met.
    [Fact]
    public void EasyMode_TrickWithoutLandIsOk_OnlyFirstObjective()
    {
        Level(() => Save._gameMode = "easy");
        // Without LAND in easy mode the trick still lands, as OK, scoring 100 instead of 150.
        Skate(land: false);
        Assert.Equal("OK", Text("HUD/LabelPlaquage"));
        Assert.Equal("100", Text("ScorePanel/Label"));
        Assert.Equal(new[] { true, false, false }, R.get.objManager.objectives.Select(o => o.completed));
        Assert.Equal(Vector3.one, Scale("Objectif2/EasyStar"));
        Assert.Equal(Lang.Get("OnlyNormal"), Text("Objectif2/EasyStar/Label"));
    }

    // Rule: LAND's timing before touching down grades the landing and its points.
    [Theory]
    [InlineData(0.5f, "PERFECT!", 150)]
    [InlineData(0.35f, "GOOD", 125)]
    [InlineData(0.15f, "OK", 100)]
    public void Landing_Grades(float landWait, string grade, int score)
    {
        Level();
        Run(Begin);
        Run(Pushes);
        Do("wait 3.5");
        JumpTrick(landWait);
        Do("wait 0.5");
        Assert.Equal("onGround", R.get.player.state);
        Assert.Equal(grade, Text("HUD/LabelPlaquage"));
        Assert.Equal(score, R.get.main.hiddenScore);
    }

    // Rule: a jump without a trick lands without LAND; a trick with LAND pressed too early crashes into the game over.
    [Fact]
    public void Landing_CrashOnTrickWithoutTimelyLand()
    {
        Level();
        Run(Begin);
        Run(Pushes);
        Run("wait 1", "call MenuManager.JumpKeyPress", "call MenuManager.JumpKeyRel", "wait 1.2");
        Assert.Equal("onGround", R.get.player.state);
        JumpTrick(0.05f);
        Do("wait 1");
        Assert.Equal("crash", R.get.player.state);
        Assert.False(R.get.main.onPlay);
        Assert.Equal(0, R.get.main.hiddenScore);
        Assert.Equal("Game over", Text("EndLevelUI/TypeOfMenuName"));
    }

    // Rule: a won level's best time is kept at its own index and shown in its own popup, not another's.
    [Fact]
    public void LevelTime_ShownInItsOwnPopup()
    {
        Map(s => s._maxLevelUnlocked = 2);
        PlayFromMap();
        Skate();
        string time = Text("CupcakesAndTimePanel/Timer/Label");
        Assert.Equal("16", time);
        Run("call EndGameUI.NextLevel", "wait 0.3");
        Do("call MenuPrincipalManager.LevelSelected " + Map01);
        Assert.Equal(time, Text("BestTime/Label"));
        Run("call MenuPrincipalManager.ClosePopUpScreen", "wait 0.6", "call MenuPrincipalManager.LevelSelected UI Root/levelMap/Level02");
        Assert.Equal("0", Text("BestTime/Label"));
    }

    [Fact] // The x2 video after a win banks the level's cupcakes a second time: twice what was collected, not three times.
    public void Video_WinX2DoublesTheCupcakes()
    {
        Level();
        Skate();
        int got = R.get.main.totalCupcake, banked = Save._totalCupcakes;
        // The win already banked the run's cupcakes once; the x2 video adds them once more.
        Run("call EndGameUI.ShowRewardedAdWin", "wait 3");
        Assert.Equal(got * 2, R.get.main.totalCupcake);
        Assert.Equal(banked + got, Save._totalCupcakes);
        NoErrors();
    }
}
