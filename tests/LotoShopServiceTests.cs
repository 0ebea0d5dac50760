// Jobs 10-14 and 16-20 (sound, lottery, inventory, videos, shop, services, save, popups, debug) and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Drives the game through the scripted engine it inherits from Play, using Start, Do, Run, Get,
/// Said, Scene and NoErrors. Each test calls Go to boot, edit the save and load a scene, then
/// issues commands. It then checks save fields, the scale, alpha or text of UI widgets, analytics
/// events and lines in the engine's log. The helpers reach the SaveManager singleton and the
/// components on InformationContainer. Mark and SaidNow share _mark, so a log check can ignore
/// lines said before a chosen step. Lottery tests seed Unity's random generator before every spin,
/// so each seed always gives the same prize.
/// </summary>
public class LotoShopServiceTests : Play
{
    /// <summary>
    /// Read again on every access, so after a restart through Start it returns whatever singleton
    /// exists then.
    /// </summary>
    static SaveManager S { get { return SaveManager.singleton; } }
    /// <summary>
    /// Searches the scene by name on every call; if no InformationContainer exists, GameObject.Find
    /// returns null and GetComponent throws.
    /// </summary>
    static T Ic<T>() where T : Component { return GameObject.Find("InformationContainer").GetComponent<T>(); }
    static PersonalisationInformation Perso { get { return Ic<PersonalisationInformation>(); } }
    static AllUnlockableElements All { get { return Ic<AllUnlockableElements>(); } }
    static string Text(string path) { return Get<UILabel>(path).text; }
    /// <summary>
    /// Only the x scale is read, so popups count as shown at 1 and hidden at 0.
    /// </summary>
    static float Scale(string path) { return Get<Transform>(path).localScale.x; }
    static float Alpha(string path) { return Get<UIWidget>(path).alpha; }
    /// <summary>
    /// Takes the most recent event of that name; Last throws when none was sent, so a missing event
    /// fails the test right here.
    /// </summary>
    static Dictionary<string, object> Event(string name) { return Analytics.SentEvents.Last(e => e.name == name).data; }
    /// <summary>
    /// Drops the first nine characters of the prize string and parses the rest as the number of
    /// cupcakes won.
    /// </summary>
    static int CupcakesWon(Dictionary<string, object> win) { return int.Parse(((string)win["cupcakesPrize"]).Substring(9)); }
    /// <summary>
    /// Kept in selection order, so Assert.Equal against an array also checks the order.
    /// </summary>
    static List<string> Selected { get { return Perso._listOfTricksSelected.Select(t => t._trickName).ToList(); } }

    // A tap on the trick's "unlock by video" button, where the inventory shows it.
    static readonly string[] UnlockTap = { "mouse down 1355 255", "mouse up 1355 255", "wait 2" };

    /// <summary>
    /// Index into Engine.Said where SaidNow starts; it stays 0 until Mark is called, so SaidNow
    /// then searches the whole log.
    /// </summary>
    int _mark;
    void Mark() { _mark = Engine.Said.Count; }
    bool SaidNow(string part) { return Engine.Said.Skip(_mark).Any(l => l.Contains(part)); }

    // The phone's start (the save loaded), the save set as a player would have it, then the scene.
    void Go(string scene, Action<SaveManager> set = null)
    {
        // The short wait lets the save load before set edits it, so the edits overwrite the loaded
        // values.
        Start();
        Do("wait 0.1");
        if (set != null) set(S);
        // Runs after set, so the unlock lists reflect the edited save before the scene starts.
        All.DoUnlockCheck();
        Do("load " + scene);
        Do("wait 0.5");
    }

    /// <summary>
    /// Marks every character, hat and skate as unlocked. Tricks are optional, so a lottery test can
    /// leave them as the only kind with prizes left.
    /// </summary>
    static void UnlockAllItems(bool tricks)
    {
        All._unlockedCharacters = All._listOfCharacters.Select(i => i._itemPathName).ToList();
        All._unlockedHats = All._listOfHats.Select(i => i._itemPathName).ToList();
        All._unlockedSkates = All._listOfSkates.Select(i => i._itemPathName).ToList();
        if (tricks) All._unlockedTricks = All._listOfTricks.Select(t => t._trickName).ToList();
    }

    // One spin of the wheel, drawn from the seed, its result shown then closed (the video offer declined).
    string Spin(int seed)
    {
        // Seeded just before the press, so the wheel's draw depends only on the seed.
        UnityEngine.Random.InitState(seed);
        Run("call Loterie.ClickButtonGo", "wait 10");
        string prize = (string)Event("LoterieWin")["prizeType"];
        Do("call Loterie.ClickButtonContinue");
        // Only a cupcakes win brings up the consolation video offer, so only then is it declined.
        if (prize == "Cupcakes") Do("call Loterie.ClosePopupVideoDontWatchAdd");
        Do("wait 1.5");
        return prize;
    }

    [Fact] // Sound switches, menu music, silence in the lottery, in-game music.
    public void Job10_SoundSwitchesAndMusic()
    {
        Go("LevelSelection");
        Assert.True(Said("[audio] InformationContainer play Menu"));
        // Marked here so the stop of the menu music must come from this toggle, not from the
        // scene's start.
        Mark();
        Run("call DisableEnableSound.EnableMusic", "call DisableEnableSound.EnableFXSounds", "wait 0.5");
        Assert.True(SaidNow("[audio] InformationContainer stop Menu"));
        // The first EnableMusic call switches music off, so the method toggles; the second call
        // below turns it back on.
        Assert.False(Perso._enableMusic);
        Assert.Equal(1f, Alpha("Sounds/Music/NoSound"));
        Assert.Equal(1f, Alpha("Sounds/FX/NoSound"));
        Mark();
        Run("call DisableEnableSound.EnableMusic", "call MenuPrincipalManager.GoToLotoFree", "wait 0.5");
        // Turning music back on plays the menu track, and entering the lottery stops it again.
        Assert.True(SaidNow("play Menu"));
        Assert.True(SaidNow("[audio] InformationContainer stop Menu"));
        Mark();
        Run("call Loterie.ClickButtonGo", "wait 9");
        // Nothing containing "loto_" may be said while the wheel turns.
        Assert.False(SaidNow("loto_"));
        Run("load M1N4", "wait 3", "key W", "wait 0.5");
        Assert.True(SaidNow("[audio] InformationContainer play music_0"));
        NoErrors();
    }

    [Fact] // Lola's tutorial ticket: a free spin that wins Lola, then the inventory of characters.
    public void Job11_LotteryLolaTicket()
    {
        // Tutorial step 1 offers the free ticket; 450 cupcakes lets the test check that the ticket
        // costs nothing.
        Go("LevelSelection", s => { s._tutoGetLola = 1; s._totalCupcakes = 450; });
        Do("wait 2");
        Assert.Equal(1f, Alpha("PopupLoterie/ButtonLoterie"));
        Run("call MenuPrincipalManager.GoToLotoFree", "wait 0.5");
        Assert.Equal("Loto", Scene);
        Assert.Equal("Free", Text("PriceCont/Price"));
        Run("call Loterie.ClickButtonGo", "wait 10");
        Assert.Equal("Lola", Text("Result/ResultName"));
        Assert.Equal(1f, Alpha("Result/ResultName"));
        Assert.Equal(450, S._totalCupcakes);
        // Winning the ticket moves the tutorial step from 1 to 2.
        Assert.Equal(2, S._tutoGetLola);
        Assert.Contains("Lola", All._unlockedCharacters);
        Run("call Loterie.ClickButtonLink", "wait 0.5");
        Assert.Equal("Selection", Scene);
        Assert.Equal("Characters", Perso._typeOfInventory);
        Assert.True(Get<Transform>("UI Root/PanelChars").gameObject.activeSelf);
        // None of the other three panels may be active.
        Assert.DoesNotContain(new[] { "PanelHats", "PanelSkates", "PanelTricks" }, p => Get<Transform>("UI Root/" + p).gameObject.activeSelf);
        Assert.Equal("Selection_Characters", Event("LoterieTuto")["toScene"]);
        NoErrors();
    }

    [Fact] // Inventory: panels switch, a trick deselected, one bought with cupcakes, one unlocked by a video then the 30-minute wait.
    public void Job12_InventoryTricks()
    {
        Go("Selection", s => s._totalCupcakes = 500);
        Run("call UIChangeMenu.ChooseHats");
        Assert.True(Get<Transform>("UI Root/PanelHats").gameObject.activeSelf);
        Assert.False(Get<Transform>("UI Root/PanelTricks").gameObject.activeSelf);
        // The save starts with Kickflip and PopShoveIt selected, so choosing Kickflip again
        // deselects it and leaves PopShoveIt.
        Run("call UIChangeMenu.ChooseTricks", "call InstantiateCarousselTricks.ChooseCharacter Kickflip");
        Assert.True(Get<Transform>("UI Root/PanelTricks").gameObject.activeSelf);
        Assert.Equal(new[] { "PopShoveIt" }, Selected);
        Run("call InstantiateCarousselTricks.OpenPopUpVente 1", "wait 0.5");
        Assert.Equal(1f, Scale("PopupVente/Buy"));
        Run("call InstantiateCarousselTricks.ValidateAchatVente", "wait 3");
        // Item 1 costs 150, so 500 − 150 = 350, and the label shows the same total.
        Assert.Equal(350, S._totalCupcakes);
        Assert.Equal("350", Text("CupcakesTotal/Label"));
        Assert.Contains("Fever", All._unlockedTricks);
        Assert.Contains("Fever", Selected);
        // Taps the screen point where the trick's unlock-by-video button sits.
        Run(UnlockTap);
        Assert.True(Said("[ad] show unlockItemAD -> Finished"));
        Assert.Contains("Salto", All._unlockedTricks);
        Assert.Contains("Salto", Selected);
        var lockButton = Get<Transform>("CadenasContainer").GetComponentsInChildren<UIButton>(true).First(b => b.name == "ButtonUnlockItem");
        Assert.False(lockButton.isEnabled);
        // A label starting with "29:" shows the countdown already running under 30 minutes.
        Assert.StartsWith("29:", lockButton.GetComponentInChildren<UILabel>().text);
        int unlocked = All._unlockedTricks.Count;
        Mark();
        Run(UnlockTap);
        // While the wait runs, a second tap shows no ad and unlocks nothing.
        Assert.False(SaidNow("[ad]"));
        Assert.Equal(unlocked, All._unlockedTricks.Count);
        Assert.StartsWith("29:", lockButton.GetComponentInChildren<UILabel>().text);
        NoErrors();
    }

    [Fact] // Videos: an interstitial after enough levels, a heart, a free lottery ticket (Unity then Chartboost).
    public void Job13_RewardedVideosAndInterstitial()
    {
        // Three levels counted since the last video, plus a game played since start, bring an
        // interstitial on entering the menu; the counter then resets to 0.
        Go("LevelSelection", s => { s._videoEndLevel = 3; s._doneOneGameAfterStart = true; s._heartsCount = 2; s._tutoGetLola = 2; });
        Assert.True(Said("[ad] show inter15"));
        Assert.Equal(0, S._videoEndLevel);
        Run("call MenuPrincipalManager.GetHearts", "wait 1");
        Assert.True(Said("[ad] show getHearts -> Finished"));
        // The heart video adds one heart: 2 becomes 3.
        Assert.Equal(3, S._heartsCount);
        Run("call MenuPrincipalManager.ShowPopupVideo", "wait 1", "call MenuPrincipalManager.ShowVideo", "wait 0.5");
        // The heart video went through Unity, so this ticket video goes through Chartboost, and
        // watching it opens the lottery with a free spin.
        Assert.True(Said("[ad] chartboost shows rewarded video at Lottery2: watched to the end"));
        Assert.Equal("loto button", Event("PubReward")["reward"]);
        Assert.Equal("Loto", Scene);
        Assert.Equal("Free", Text("PriceCont/Price"));
        NoErrors();
    }

    [Fact] // Shop: a locked level opens it; buying the complete game goes to the store, which answers unpaid; close.
    public void Job14_ShopUnpaid()
    {
        Go("LevelSelection");
        // Only level 1 is unlocked, so choosing level 5 opens the shop with "Boutton map lock" as
        // its origin.
        Run("call MenuPrincipalManager.LevelSelected Level05", "wait 1.5");
        Assert.Equal("Boutton map lock", Event("PopUpAchat")["origin"]);
        Assert.Equal(1f, Scale("PopAchatNonPremium/unlockAllGame"));
        Assert.Equal(1f, Scale("PopAchatNonPremium/No"));
        Run("call MenuPrincipalManager.PurchaseCompleteGame", "wait 0.5");
        Assert.True(Said("[store] purchase of completegame: not paid"));
        // An unpaid answer unlocks nothing: the complete game stays locked and the max level stays
        // at 1.
        Assert.False(S._completeLevelUnlocked);
        Assert.Equal(1, S._maxLevelUnlocked);
        Run("call MenuPrincipalManager.ClosePurchaseCompleteGame", "wait 1.5");
        Assert.Equal(0f, Scale("PopAchatNonPremium/unlockAllGame"));
        Assert.Equal(0f, Alpha("PopAchatNonPremium/DarkBackground"));
        NoErrors();
    }

    [Fact] // Sign-in, the level's score sent to its leaderboard at the end, an achievement when its milestone is passed, both boards shown.
    public void Job16_LeaderboardsAndAchievements()
    {
        // Starting the cupcake count at 98 lets the cupcakes gathered in level 4 pass the 100
        // milestone.
        Go("LevelSelection", s => { s._maxLevelUnlocked = 4; s._modeAutoPush = true; Achievement._cupcakesCount = 98; });
        Assert.True(Social.localUser.authenticated);
        Run("call MenuPrincipalManager.LevelSelected Level04", "call MenuPrincipalManager.PlayLevel", "wait 4");
        Assert.Equal("M1N4", Scene);
        // The long wait lets the level run to its end, where the score is sent.
        Run("key W", "wait 30");
        // "get" answers "name = value", so splitting on '=' and trimming leaves the number, e.g.
        // "Main.hiddenScore = 1234" gives "1234".
        string score = Do("get Main.hiddenScore").Split('=')[1].Trim();
        Assert.Contains((long.Parse(score), "LEADERBOARD_LEVEL04"), Social.ReportedScores);
        Assert.Contains((Achievement._ach100Cupcakes, 100.0), Social.ReportedProgress);
        Run("load LevelSelection", "wait 0.5", "call MenuPrincipalManager.ShowLeaderBoardOfGPG", "call MenuPrincipalManager.ShowAchievementsrBoardOfGPG");
        Assert.True(Said("[social] ShowLeaderboardUI: " + score + " LEADERBOARD_LEVEL04"));
        Assert.True(Said("[social] ShowAchievementsUI: ") && Said(Achievement._ach100Cupcakes + " 100"));
        NoErrors();
    }

    [Fact] // Analytics of the lottery: entering, a win with its prize, leaving with the spins counted.
    public void Job17_AnalyticsOfTheLottery()
    {
        // With every item won, each spin can only win cupcakes, and 1000 cupcakes pays for both
        // spins.
        Go("Loto", s => { s._totalCupcakes = 1000; s._tutoGetLola = 2; UnlockAllItems(true); });
        Assert.Equal(0, Event("LoterieEnter")["paidSpins"]);
        Spin(1);
        Spin(2);
        var wins = Analytics.SentEvents.Where(e => e.name == "LoterieWin").Select(e => e.data).ToList();
        Assert.Equal(2, wins.Count);
        Assert.All(wins, w => Assert.Equal("Cupcakes", w["prizeType"]));
        // Two paid spins at 200 each take 1000 down to 600, and the cupcakes won are added back.
        Assert.Equal(600 + wins.Sum(CupcakesWon), S._totalCupcakes);
        Run("call Loterie.ClickButtonHome", "wait 0.5");
        var o = Event("LoterieOut");
        Assert.Equal("LevelSelection", o["toScene"]);
        // Both spins were paid, none free.
        Assert.Equal(2, o["paidSpins"]);
        Assert.Equal(0, o["freeSpins"]);
        Assert.Equal("LevelSelection", Scene);
        NoErrors();
    }

    [Fact] // Progress kept across a restart: cupcakes, a bought trick, selections, settings, language.
    public void Job18_ProgressKeptAcrossRestarts()
    {
        Go("Selection", s => { s._totalCupcakes = 500; s._maxLevelUnlocked = 3; });
        // Buys trick 1 for 150 and deselects Kickflip. It then toggles auto push and music and
        // changes the language, and every change must reach the save.
        Run("call InstantiateCarousselTricks.OpenPopUpVente 1", "call InstantiateCarousselTricks.ValidateAchatVente", "wait 3",
            "call InstantiateCarousselTricks.ChooseCharacter Kickflip", "load LevelSelection", "wait 0.5",
            "call MenuPrincipalManager.SwitchToAutoPush", "call DisableEnableSound.EnableMusic", "call ChangeLang.RightLang");
        // Pausing before the restart freezes the old run, so Start begins a fresh one.
        Engine.Pause();
        string lang = Lang.currentLang;
        // Set to "en" before Start, so a matching language after restart can only come from the
        // save.
        Lang.currentLang = "en";
        Start();
        Do("wait 0.1");
        Assert.Equal(350, S._totalCupcakes);
        Assert.Equal(3, S._maxLevelUnlocked);
        Assert.Contains("Fever", All._unlockedTricks);
        // The bought trick joins the selection after PopShoveIt, since Kickflip was deselected.
        Assert.Equal(new[] { "PopShoveIt", "Fever" }, Selected);
        Assert.True(S._modeAutoPush);
        Assert.False(Perso._enableMusic);
        Assert.Equal(lang, Lang.currentLang);
        // Proves RightLang actually moved the language away from "en", so the restore check above
        // means something.
        Assert.NotEqual("en", lang);
        // Puts the language back for the tests that follow.
        Lang.currentLang = "en";
        NoErrors();
    }

    [Fact] // Rating past level 5, the Facebook page's christmas hat, credits and their store link, partner and cross-promotion links.
    public void Job19_PopupsAndLinks()
    {
        // Level 6 unlocked is past level 5, so the rating popup appears after the wait.
        Go("LevelSelection", s => s._maxLevelUnlocked = 6);
        Do("wait 2");
        Assert.Equal(1f, Scale("PopupRate/Background"));
        Assert.Equal(Lang.Get("RateGame"), Text("PopupRate/Background/Label"));
        Run("call MenuPrincipalManager.ShowWebForRate", "wait 0.5");
        Assert.True(Said("[url] https://play.google.com/store/apps/details?id=YOUR_APP_ID"));
        // Opening the store page records the rating as asked and hides the popup.
        Assert.True(S._askedForRating);
        Assert.Equal(0f, Scale("PopupRate/Background"));
        Run("call MenuPrincipalManager.RTLLink", "call MenuPrincipalManager.DownloadAdOFC");
        Assert.True(Said("[url] http://www.partner-channel.example/angelo"));
        Assert.True(Said("[url] https://play.google.com/store/apps/details?id=YOUR_PROMOTED_APP_ID"));
        // After the promotion link, the OFCAD panel is hidden.
        Assert.Equal(0f, Get<UIPanel>("UI Root/OFCAD").alpha);
        Assert.Equal(1f, Scale("PopupChristmas/BackgroundPopup"));
        Run("call MenuPrincipalManager.OpenFBClosePopUp", "wait 1");
        Assert.True(Said("[url] https://www.facebook.com/example-page/"));
        Assert.Contains("christmas_hat", All._unlockedHats);
        // The christmas hat is both unlocked and put on by following the page link.
        Assert.Equal("christmas_hat", Perso._hatSelectedPath);
        Assert.Equal(0f, Scale("PopupChristmas/BackgroundPopup"));
        Run("call MenuPrincipalManager.GoToCredits", "wait 0.5");
        Assert.Equal("Credits", Scene);
        Run("call CreditsManager.GoToPlayStoreForHarePort", "call CreditsManager.GoToMenuLevels", "wait 0.5");
        Assert.True(Said("[url] https://play.google.com/store/apps/details?id=com.telvonia.hareport"));
        Assert.Equal("LevelSelection", Scene);
        NoErrors();
    }

    [Fact] // The demo's end back to the logos; the touched half, gizmos, spinning objects and the copied model.
    public void Job20_EndDemoAndDebugHelpers()
    {
        // Starting at EndDemo returns to the logo scene after the demo's end, within 3.5 seconds.
        Start("EndDemo");
        Do("wait 3.5");
        Assert.Equal("LogoOnApplicationStart", Scene);
        Run("load LevelSelection", "wait 1");
        // The debug gizmo is logged with its centre and size.
        Assert.True(Said("[gizmo] WireCube (-25.0, 0.0, 0.0) (68.0, 10.0, 1.0)"));
        // After one second the rays have turned past 70 degrees, so they are spinning.
        Assert.True(Get<Transform>("MenuButtons/Loto/Rays").localEulerAngles.z > 70f);
        var stand = Get<Transform>("UI Root/AngeloStand");
        // A copy of the model is placed exactly at the stand's position.
        Assert.Contains(Engine.Objects(), g => g.name == "Angelo(Clone)" && g.transform.position == stand.position);
        Assert.Equal("InstantiateAnim._angelo = Angelo", Do("get InstantiateAnim._angelo"));
        // A touch at x = 100 counts as the left half, shown both by the field and by the logged
        // input.
        Run("load M1N4", "wait 1", "touch 100 300 Began");
        Assert.Equal("Left", Get<DebugTouchScreen>("Level/DebugTouchScreen")._partstring);
        Do("wait 0.2");
        Assert.True(Said("[gui] InputLeft"));
        // The item model has turned past 70 degrees about y within a second, so it spins.
        Assert.True(Get<Transform>("Level/Items/Item1/Model").localEulerAngles.y > 70f);
        NoErrors();
    }

    [Theory] // The draw leaves out each kind with nothing left to win: only cupcakes once all is won, else only what remains.
    [InlineData(true)]
    [InlineData(false)]
    public void Lottery_DrawSkipsKindsWithNothingLeft(bool tricksWon)
    {
        // 5000 cupcakes pays for eight spins at 200 each, 1600 in all, without running short.
        Go("Loto", s => { s._totalCupcakes = 5000; s._tutoGetLola = 2; UnlockAllItems(tricksWon); });
        // Seeds 0 to 7, one per spin.
        var prizes = Enumerable.Range(0, 8).Select(Spin).ToList();
        Assert.All(prizes, p => Assert.Contains(p, tricksWon ? new[] { "Cupcakes" } : new[] { "Cupcakes", "Tricks" }));
        Assert.Equal(!tricksWon, prizes.Contains("Tricks"));
        // Without the tricks won, the save holds 2 unlocked tricks and each trick prize adds one;
        // e.g. three trick wins give 5.
        Assert.Equal(tricksWon ? All._listOfTricks.Count : 2 + prizes.Count(p => p == "Tricks"), All._unlockedTricks.Count);
        NoErrors();
    }

    [Fact] // A kind won to its last item leaves the draw at once: the next spins never draw from an empty kind.
    public void Lottery_KindWonToItsLastLeavesTheDraw()
    {
        // Everything is won except one character, so characters and cupcakes are the only kinds
        // left.
        Go("Loto", s => { s._totalCupcakes = 5000; s._tutoGetLola = 2; UnlockAllItems(true); All._unlockedCharacters.Remove("Gilbert"); });
        var prizes = Enumerable.Range(100, 4).Select(Spin).ToList();
        // Seeds 100 to 103 draw the last character on the second spin; after that only cupcakes
        // can come up.
        Assert.Equal(new[] { "Cupcakes", "Character", "Cupcakes", "Cupcakes" }, prizes);
        Assert.Contains("Gilbert", All._unlockedCharacters);
        NoErrors();
    }

    [Fact] // The last selected trick stays selected; a locked trick cannot be selected; a deselected one comes back.
    public void Inventory_LastTrickStaysSelected()
    {
        Go("Selection");
        // Deselecting Kickflip leaves PopShoveIt as the only selected trick, so the attempt to
        // deselect it is refused.
        Run("call UIChangeMenu.ChooseTricks", "call InstantiateCarousselTricks.ChooseCharacter Kickflip", "call InstantiateCarousselTricks.ChooseCharacter PopShoveIt");
        Assert.Equal(new[] { "PopShoveIt" }, Selected);
        var c = InstantiateCarousselTricks._singleton;
        int pop = c._listTricks.FindIndex(t => t._trickName == "PopShoveIt");
        // The selector sprite at full alpha marks PopShoveIt as still selected.
        Assert.Equal(1f, c._tricksSelector[pop].GetComponent<UISprite>().alpha);
        // Fever is locked here, so choosing it does nothing, and the returning Kickflip is added
        // at the end.
        Run("call InstantiateCarousselTricks.ChooseCharacter Fever", "call InstantiateCarousselTricks.ChooseCharacter Kickflip", "wait 1.5");
        Assert.Equal(new[] { "PopShoveIt", "Kickflip" }, Selected);
        NoErrors();
    }

    [Fact] // Too few cupcakes: the popup says so, offers no buy button, and buying takes nothing.
    public void Inventory_TooFewCupcakesBuysNothing()
    {
        // 100 cupcakes is below the 150 that trick 1 costs.
        Go("Selection", s => s._totalCupcakes = 100);
        Run("call InstantiateCarousselTricks.OpenPopUpVente 1", "wait 0.5");
        Assert.Equal(Lang.Get("PasVente1") + Lang.Get("Fever") + Lang.Get("PasVente2"), Text("PopupVente/LabelVente"));
        // The buy button is scaled to 0, so it is not offered.
        Assert.Equal(0f, Scale("PopupVente/Buy"));
        Run("call InstantiateCarousselTricks.ValidateAchatVente", "wait 2");
        Assert.Equal(100, S._totalCupcakes);
        Assert.DoesNotContain("Fever", All._unlockedTricks);
        // A refused purchase sends no PremiumItemUnlock event.
        Assert.DoesNotContain(Analytics.SentEvents, e => e.name == "PremiumItemUnlock");
        NoErrors();
    }

    [Theory] // A trick's video: unlocked only when watched to the end, on either network (Chartboost when the last was Unity's).
    [InlineData(false, "Skipped")]
    [InlineData(true, "Completed")]
    [InlineData(true, "Skipped")]
    [InlineData(true, "Failed")]
    public void Video_TrickUnlockedOnlyWhenFinished(bool chartboost, string result)
    {
        // _OFCad picks the network: true goes to Chartboost, false to Unity.
        Go("Selection", s => s._OFCad = chartboost);
        // The test result is set on the chosen network only.
        if (chartboost) Chartboost.TestResult = (CBTestResult)Enum.Parse(typeof(CBTestResult), result);
        else Advertisement.TestResult = (ShowResult)Enum.Parse(typeof(ShowResult), result);
        Run("call InstantiateCarousselTricks.ShowRewardedAd", "wait 2");
        Assert.True(Said(chartboost ? "[ad] chartboost shows rewarded video at UnlockItem3" : "[ad] show unlockItemAD -> " + result));
        bool won = result == "Completed";
        Assert.Equal(won, All._unlockedTricks.Contains("Salto"));
        // The 30-minute wait starts, with a timestamp from the last minute, only when the video
        // was finished.
        Assert.Equal(won, S._minutesPourAdTricks > DateTime.Now.AddMinutes(-1));
        // The network flag flips after every video, whatever the result.
        Assert.Equal(!chartboost, S._OFCad);
    }

    [Theory] // The lottery's consolation video: a free spin when watched to the end, the 200-cupcake price otherwise.
    [InlineData("Finished")]
    [InlineData("Skipped")]
    public void Video_LotteryConsolationFreeSpinOnlyWhenFinished(string result)
    {
        // With every item won, the first spin wins cupcakes, which brings up the consolation
        // video.
        Go("Loto", s => { s._totalCupcakes = 1000; s._tutoGetLola = 2; UnlockAllItems(true); });
        Advertisement.TestResult = (ShowResult)Enum.Parse(typeof(ShowResult), result);
        // The first spin costs 200, leaving 800 before the cupcakes won.
        Run("call Loterie.ClickButtonGo", "wait 10", "call Loterie.ClickButtonContinue", "wait 1.5");
        Assert.Equal(1f, Alpha("Video/ButtonVideo"));
        Run("call Loterie.ClickVideo", "wait 1.5");
        bool free = result == "Finished";
        Assert.Equal(free ? "Free" : "200", Text("PriceCont/Price"));
        Assert.Equal(free, Event("LoterieConsolation")["videoWatched"]);
        int before = S._totalCupcakes;
        Run("call Loterie.ClickButtonGo", "wait 1");
        // The next spin takes nothing when free and 200 otherwise. E.g. with 900 before and 50
        // won, a free spin ends at 950 and a paid one at 750.
        Assert.Equal(before - (free ? 0 : 200) + CupcakesWon(Event("LoterieWin")), S._totalCupcakes);
    }

    [Fact] // The store answering paid (a test's own call): everything unlocks, the lottery and interstitials go away.
    public void Store_PaidUnlocksEverything()
    {
        Go("Selection");
        // Set after Go, so only this purchase is answered as paid.
        UnityPurchasing.TestAnswerPaid = true;
        Run("call InstantiateCarousselTricks.PurchaseCompleteGame");
        Assert.True(Said("[store] purchase of completegame: paid"));
        Assert.True(S._completeLevelUnlocked);
        // A paid purchase unlocks every level, up to the level count.
        Assert.Equal(SaveManager._levelsCount, S._maxLevelUnlocked);
        Assert.Empty(All._lockedCharacters);
        // These values bring an interstitial when the game is not bought; here none may be shown.
        S._videoEndLevel = 5;
        S._doneOneGameAfterStart = true;
        Mark();
        Run("load LevelSelection", "wait 1", "call MenuPrincipalManager.ShowPopupLoterie", "wait 1");
        Assert.False(SaidNow("[ad] show"));
        // Once the game is bought, the lottery button and its popup label are hidden.
        Assert.False(Get<Transform>("MenuButtons/Loto").gameObject.activeSelf);
        Assert.Equal(0f, Alpha("PopupLoterie/LabelLoterie"));
        NoErrors();
    }

    [Fact] // The rating popup: not up to level 5; past it once, and never again after "no".
    public void Rating_OnlyPastLevel5AndOnce()
    {
        // Level 5 is not past the limit, so no rating popup appears.
        Go("LevelSelection", s => s._maxLevelUnlocked = 5);
        Do("wait 2");
        Assert.Equal(0f, Scale("PopupRate/Background"));
        // Raising the level to 6 and reloading brings the popup up.
        S._maxLevelUnlocked = 6;
        Run("load LevelSelection", "wait 2");
        Assert.Equal(1f, Scale("PopupRate/Background"));
        // Closing the popup answers "no", so the event reports rated as false.
        Run("call MenuPrincipalManager.CloseScreenRating", "wait 0.5");
        Assert.Equal(false, Event("DidRateGame")["rated"]);
        Run("load LevelSelection", "wait 2");
        // After a "no", the popup does not come back.
        Assert.Equal(0f, Scale("PopupRate/Background"));
        NoErrors();
    }

    [Fact] // Menu analytics carry what the game set: push mode, purchase popup origin, inventory, free-ticket video refused.
    public void Analytics_MenuEventsCarryTheirValues()
    {
        // The push event reports this max level as levelMax.
        Go("LevelSelection", s => s._maxLevelUnlocked = 3);
        Run("call MenuPrincipalManager.SwitchToAutoPush");
        var push = Event("ChangePushMode");
        Assert.Equal("Auto push", push["pushMode"]);
        Assert.Equal("Level Selection", push["scene"]);
        Assert.Equal(3, push["levelMax"]);
        // A second switch goes back to manual push.
        Run("call MenuPrincipalManager.SwitchToAutoPush");
        Assert.Equal("Manual push", Event("ChangePushMode")["pushMode"]);
        // The buy button opens the shop with "Boutton achat" as its origin. Closing the video
        // popup reports the free-ticket video as not watched.
        Run("call MenuPrincipalManager.UseBuyButton", "call MenuPrincipalManager.ClosePopupVideo");
        Assert.Equal("Boutton achat", Event("PopUpAchat")["origin"]);
        Assert.Equal(false, Event("PopFreeLoterie")["videoWatched"]);
        Run("call MenuPrincipalManager.GoToInventoryHats", "wait 0.5");
        Assert.Equal("Hats", Event("EcranDeSelection")["inventory"]);
        Assert.Equal("Selection", Scene);
        NoErrors();
    }
}
