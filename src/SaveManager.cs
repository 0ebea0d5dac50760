/*
 * Persistent singleton for the player's progress, stored in PlayerPrefs as one Base64 string of
 * SaveData bytes under a single key. Awake keeps the first instance across scene loads and fills
 * the defaults. LoadGame resets this object, the sibling AllUnlockableElements and
 * PersonalisationInformation components and the Achievement counters, then overlays whatever the
 * save holds. SaveGame copies the same fields back into a new SaveData. It also drives
 * HeartsBehaviour every frame and saves when the app is paused.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SaveManager : MonoBehaviour
{
    public static SaveManager singleton;
    public const string _saveKey = "SaveGame";
    /// <summary>
    /// The per-level lists are sized _levelsCount + 1, giving 46 entries with indexes 0 to 45.
    /// </summary>
    public const int _levelsCount = 45;
    public const int _worldsCount = 4;
    /// <summary>
    /// The objectives map gets keys for all 4 × 15 = 60 pairs, M1N1 to M4N15, regardless of
    /// _levelsCount.
    /// </summary>
    public const int _levelsPerWorld = 15;

    public Dictionary<string, List<bool>> _levelObjectifs = new Dictionary<string, List<bool>>();
    public List<int> _personalHighScoreOftheLevel = new List<int>();
    public List<int> _personalTimeOftheLevel = new List<int>();
    public List<bool> _giftParLevelCollected = new List<bool>();
    public int _totalCupcakes, _maxLevelUnlocked = 1, _lastLevelUnlockedStars = 1, _tutoGetLola, _lastDay, _lastHour, _heartsCount;
    public int _videoStartLevel, _videoEndLevel, _videoStartLevelInter30, _videoEndLevelInter30, _newTrickUnlockedID;
    public string _gameMode = "hard", _actualVersion, _savedVersion;
    public bool _completeLevelUnlocked, _neverHavePlayedGame, _askedToDownloadM2M3Once, _askedToDownloadM4M5Once, _askedForRating, _modeAutoPush;
    public bool _doneRecupAdOnce, _donex2AdOnce, _doneOneGameAfterStart, _launchedShopOnceAfterFail, _likedFacebookPage, _hasInfiniteLifes, _OFCad;
    public DateTime _minutesPourAd, _minutesPourAdTricks, _minutesPourAdHearts;
    public float _progressBar;

    void Awake()
    {
        // A duplicate created by reloading the scene destroys its own object, so the first
        // instance and its data survive.
        if (singleton != null && singleton != this)
        {
            Destroy(gameObject);
            return;
        }
        singleton = this;
        DontDestroyOnLoad(gameObject);
        Defaults();
    }

    void Update()
    {
        HeartsBehaviour.Update();
    }

    // A phone game is saved when the player leaves it: Unity pauses the app as it goes to the background.
    void OnApplicationPause(bool pause)
    {
        if (pause)
            SaveGame();
    }

    void Defaults()
    {
        _levelObjectifs = new Dictionary<string, List<bool>>();
        for (int w = 1; w <= _worldsCount; w++)
            for (int n = 1; n <= _levelsPerWorld; n++)
                _levelObjectifs["M" + w + "N" + n] = new List<bool> { false, false, false };
        _personalHighScoreOftheLevel = new List<int>(new int[_levelsCount + 1]);
        _personalTimeOftheLevel = new List<int>(new int[_levelsCount + 1]);
        _giftParLevelCollected = new List<bool>(new bool[_levelsCount + 1]);
        _totalCupcakes = 0;
        _maxLevelUnlocked = 1;
        _lastLevelUnlockedStars = 1;
        _tutoGetLola = 0;
        _lastDay = 0;
        _lastHour = 0;
        _videoStartLevel = 0;
        _videoEndLevel = 0;
        _videoStartLevelInter30 = 0;
        _videoEndLevelInter30 = 0;
        _gameMode = "hard";
        _savedVersion = null;
        _completeLevelUnlocked = false;
        _neverHavePlayedGame = false;
        _askedToDownloadM2M3Once = false;
        _askedToDownloadM4M5Once = false;
        _askedForRating = false;
        _modeAutoPush = false;
        _doneRecupAdOnce = false;
        _donex2AdOnce = false;
        _likedFacebookPage = false;
        _hasInfiniteLifes = false;
        // The ad timers start at DateTime.MinValue, the earliest time a DateTime can hold.
        _minutesPourAd = DateTime.MinValue;
        _minutesPourAdTricks = DateTime.MinValue;
        // A fresh game starts with full hearts and a refill period starting now.
        _minutesPourAdHearts = DateTime.Now;
        _heartsCount = HeartsBehaviour._maxHearts;
    }

    public void LoadGame()
    {
        AllUnlockableElements all = GetComponent<AllUnlockableElements>();
        PersonalisationInformation perso = GetComponent<PersonalisationInformation>();
        // Defaults run first, so fields missing from an old or unreadable save keep their default
        // values.
        Defaults();
        all.Init();
        perso._playerSelectedPath = "Angelo";
        perso._skateSelectedPath = "skate";
        perso._hatSelectedPath = "No_hat";
        perso._enableMusic = true;
        perso._enableFXSounds = true;
        perso._listOfTricksSelected = all._listOfTricks.FindAll(t => all._unlockedTricks.Contains(t._trickName));
        perso._listOfTricksSelected.Sort((a, b) => a._position.CompareTo(b._position));
        Achievement._cupcakesCount = 0;
        Achievement._perfectsCount = 0;
        Achievement._lotteryCount = 0;

        SaveData d = null;
        if (PlayerPrefs.HasKey(_saveKey))
        {
            // A corrupt string or byte payload is logged and treated as no save, and play
            // continues from the defaults.
            try { d = SaveData.FromBytes(Convert.FromBase64String(PlayerPrefs.GetString(_saveKey))); }
            catch (Exception e) { Debug.Log("Save unreadable, starting anew: " + e.Message); }
        }
        if (d != null)
        {
            if (d.levelObjectifs != null)
                foreach (KeyValuePair<string, List<bool>> kv in d.levelObjectifs) _levelObjectifs[kv.Key] = kv.Value;
            Restore(_personalHighScoreOftheLevel, d.personalHighScoreOftheLevel);
            Restore(_personalTimeOftheLevel, d.personalTimeOftheLevel);
            Restore(_giftParLevelCollected, d.giftParLevelCollected);
            _totalCupcakes = d.cupcakes;
            _tutoGetLola = d.tutoGetLola;
            _lastDay = d.lastDay;
            _lastHour = d.lastHour;
            // The highest unlocked level never drops below 1, even when the save holds 0.
            _maxLevelUnlocked = Mathf.Max(1, d.maxLevelUnlocked);
            _lastLevelUnlockedStars = d.lastLevelUnlockedStars;
            _videoStartLevel = d.videoStartLevel;
            _videoEndLevel = d.videoEndLevel;
            _videoStartLevelInter30 = d.videoStartLevelInter30;
            _videoEndLevelInter30 = d.videoEndLevelInter30;
            _completeLevelUnlocked = d.completeLevelUnlocked;
            _neverHavePlayedGame = d.neverHavePlayedGame;
            _askedToDownloadM2M3Once = d.askedToDownloadM2M3Once;
            // Reads the same SaveData field that SaveGame writes this flag to, so the value
            // survives a round trip.
            _askedToDownloadM4M5Once = d.askedToDownloadM2M3Once2;
            if (!string.IsNullOrEmpty(d.gameMode)) _gameMode = d.gameMode;
            _minutesPourAd = d.minutesPourAd;
            _minutesPourAdTricks = d.minutesPourAdTricks;
            _donex2AdOnce = d._donex2AdOnce;
            _doneRecupAdOnce = d._doneRecupAdOnce;
            _modeAutoPush = d.modeAutoPush;
            _askedForRating = d.askedForRating;
            _hasInfiniteLifes = d._hasInfiniteLifes;
            _savedVersion = d._savedVersion;
            _likedFacebookPage = d._likedFacebookPage;
            // Hearts are restored only from saves that have this flag set. SaveGame always sets
            // it, so saves without it keep the full default hearts.
            if (d._launchedHeartsForFirstTime)
            {
                _heartsCount = d._heartsCount;
                _minutesPourAdHearts = d._minutesPourAdHearts;
            }
            if (d._unlockedCharacters != null) all._unlockedCharacters = d._unlockedCharacters;
            if (d._unlockedSkates != null) all._unlockedSkates = d._unlockedSkates;
            if (d._unlockedHats != null) all._unlockedHats = d._unlockedHats;
            if (d._unlockedTricks != null) all._unlockedTricks = d._unlockedTricks;
            if (!string.IsNullOrEmpty(d.scriptActualInfoPlayerSelPath)) perso._playerSelectedPath = d.scriptActualInfoPlayerSelPath;
            if (!string.IsNullOrEmpty(d.scriptActualInfoSkateSelPath)) perso._skateSelectedPath = d.scriptActualInfoSkateSelPath;
            if (!string.IsNullOrEmpty(d.scriptActualInfoHatSelPath)) perso._hatSelectedPath = d.scriptActualInfoHatSelPath;
            perso._enableMusic = d.enableMusic;
            perso._enableFXSounds = d.enableFX;
            if (d.listOfTricksSelected != null && d.listOfTricksSelected.Count > 0)
                perso._listOfTricksSelected = d.listOfTricksSelected.ConvertAll(t => all._listOfTricks.Find(x => x._trickName == t._trickName) ?? t);
            if (!string.IsNullOrEmpty(d.langSelected)) Lang.currentLang = d.langSelected;
            Achievement._cupcakesCount = d._achCupcakesCount;
            Achievement._perfectsCount = d._achPerfectsCount;
            Achievement._lotteryCount = d._achLotteryCount;
        }
        all.DoUnlockCheck();
        // Updating the hearts after loading credits the time spent away since the last save.
        HeartsBehaviour.Update();
    }

    /// <summary>
    /// Copies saved values over the target index by index and appends any extra values. A shorter
    /// save leaves the rest of the target as it was; for example, 3 saved scores replace only the
    /// first 3 of 46 slots.
    /// </summary>
    static void Restore<T>(List<T> target, List<T> saved)
    {
        if (saved == null) return;
        for (int i = 0; i < saved.Count; i++)
        {
            if (i < target.Count) target[i] = saved[i];
            else target.Add(saved[i]);
        }
    }

    public void SaveGame()
    {
        AllUnlockableElements all = GetComponent<AllUnlockableElements>();
        PersonalisationInformation perso = GetComponent<PersonalisationInformation>();
        SaveData d = new SaveData();
        d.levelObjectifs = _levelObjectifs;
        d.personalHighScoreOftheLevel = _personalHighScoreOftheLevel;
        d.personalTimeOftheLevel = _personalTimeOftheLevel;
        d.giftParLevelCollected = _giftParLevelCollected;
        d.cupcakes = _totalCupcakes;
        d.tutoGetLola = _tutoGetLola;
        d.lastDay = _lastDay;
        d.lastHour = _lastHour;
        d.maxLevelUnlocked = _maxLevelUnlocked;
        d.lastLevelUnlockedStars = _lastLevelUnlockedStars;
        d.videoStartLevel = _videoStartLevel;
        d.videoEndLevel = _videoEndLevel;
        d.videoStartLevelInter30 = _videoStartLevelInter30;
        d.videoEndLevelInter30 = _videoEndLevelInter30;
        d.completeLevelUnlocked = _completeLevelUnlocked;
        d.neverHavePlayedGame = _neverHavePlayedGame;
        d.askedToDownloadM2M3Once = _askedToDownloadM2M3Once;
        d.askedToDownloadM2M3Once2 = _askedToDownloadM4M5Once;
        d.gameMode = _gameMode;
        d.minutesPourAd = _minutesPourAd;
        d.minutesPourAdTricks = _minutesPourAdTricks;
        d._donex2AdOnce = _donex2AdOnce;
        d._doneRecupAdOnce = _doneRecupAdOnce;
        d.modeAutoPush = _modeAutoPush;
        d.askedForRating = _askedForRating;
        d._hasInfiniteLifes = _hasInfiniteLifes;
        d._savedVersion = _savedVersion;
        d._likedFacebookPage = _likedFacebookPage;
        // Always true here, so the next LoadGame restores the hearts fields.
        d._launchedHeartsForFirstTime = true;
        d._heartsCount = _heartsCount;
        d._minutesPourAdHearts = _minutesPourAdHearts;
        // When a sibling component is missing, its fields are not written into d.
        if (all != null)
        {
            d._unlockedCharacters = all._unlockedCharacters;
            d._unlockedSkates = all._unlockedSkates;
            d._unlockedHats = all._unlockedHats;
            d._unlockedTricks = all._unlockedTricks;
        }
        if (perso != null)
        {
            d.scriptActualInfoPlayerSelPath = perso._playerSelectedPath;
            d.scriptActualInfoSkateSelPath = perso._skateSelectedPath;
            d.scriptActualInfoHatSelPath = perso._hatSelectedPath;
            d.enableMusic = perso._enableMusic;
            d.enableFX = perso._enableFXSounds;
            d.listOfTricksSelected = perso._listOfTricksSelected;
        }
        d.langSelected = Lang.currentLang;
        d._achCupcakesCount = Achievement._cupcakesCount;
        d._achPerfectsCount = Achievement._perfectsCount;
        d._achLotteryCount = Achievement._lotteryCount;
        PlayerPrefs.SetString(_saveKey, Convert.ToBase64String(SaveData.ToBytes(d)));
        // Writes the preferences to storage right away instead of waiting for the app to quit.
        PlayerPrefs.Save();
    }

    public void DeleteSavedGame()
    {
        // Only the stored key is removed; the fields in memory stay as they are until the next
        // LoadGame.
        PlayerPrefs.DeleteKey(_saveKey);
        PlayerPrefs.Save();
    }

    public void AchievmentNotification(string id)
    {
        // Reports progress 100, which completes the achievement through Unity's Social API.
        Social.ReportProgress(id, 100.0, (bool success) => { Debug.Log("Achievement " + id + (success ? " reported" : " not reported")); });
    }

    public void UnlockAllGameContent()
    {
        AllUnlockableElements all = GetComponent<AllUnlockableElements>();
        _completeLevelUnlocked = true;
        // Uses Max so a value that is already higher is not lowered.
        _maxLevelUnlocked = Mathf.Max(_maxLevelUnlocked, _levelsCount);
        foreach (AllUnlockableElements.ItemUnlockable c in all._listOfCharacters)
            if (!all._unlockedCharacters.Contains(c._itemPathName)) all._unlockedCharacters.Add(c._itemPathName);
        all.DoUnlockCheck();
        // Saves straight away so the unlocks from the purchase persist.
        SaveGame();
    }
}
