/*
 * Holds a player's saved progress, unlocks, settings, achievement counters and ad timestamps in
 * one serializable class. The whole object is converted to and from a byte array with
 * BinaryFormatter. ToBytes and FromBytes are inverses: bytes written by one are read back by the
 * other as long as the class's fields still match.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// BinaryFormatter needs this attribute on SaveData and on every type reached through its fields,
/// including AllUnlockableElements.Trick in listOfTricksSelected; without it, serializing throws
/// SerializationException.
/// </summary>
[System.Serializable]
public class SaveData
{
    public Dictionary<string, List<bool>> levelObjectifs = new Dictionary<string, List<bool>>();
    public string playerName;
    public int playerScore;
    public int cupcakes;
    public string scriptActualInfoPlayerSelPath;
    public string scriptActualInfoHatSelPath;
    public string scriptActualInfoSkateSelPath;
    public int tutoGetLola;
    public int lastDay;
    public int lastHour;
    /// <summary>
    /// This starts at 1 in a newly constructed object, while fields without an initializer start at
    /// 0, false or null, and every list except levelObjectifs is null until assigned.
    /// </summary>
    public int maxLevelUnlocked = 1;
    public int lastLevelUnlockedStars = 1;
    public int videoStartLevel;
    public int videoEndLevel;
    public int videoEndLevelInter30;
    public int videoStartLevelInter30;
    public List<string> _unlockedCharacters;
    public List<string> _unlockedSkates;
    public List<string> _unlockedHats;
    public List<string> _unlockedTricks;
    public List<int>  personalHighScoreOftheLevel;
    public List<int>  personalTimeOftheLevel;
    public List<AllUnlockableElements.Trick> listOfTricksSelected;
    public bool completeLevelUnlocked;
    public bool neverHavePlayedGame;
    public bool enableMusic;
    public bool enableFX;
    public string langSelected;
    public int _achCupcakesCount;
    public int _achPerfectsCount;
    public int _achGrindsCount;
    public int _achJumpCount;
    public int _achLotteryCount;
    public bool askedToDownloadM2M3Once;
    public bool askedToDownloadM2M3Once2;
    public string gameMode;
    public List<bool> giftParLevelCollected;
    public DateTime minutesPourAd;
    public DateTime minutesPourAdItemChars;
    public DateTime minutesPourAdItemSkates;
    public DateTime minutesPourAdItemHats;
    public DateTime minutesPourAdTricks;
    public bool _donex2AdOnce;//FOR BUTTON SHOW 2X CUPCAKES ADS after THE LEVEL
    public bool _doneRecupAdOnce;//FOR BUTTON SHOW 2X CUPCAKES ADS on the levelEnd panel
    public bool modeAutoPush;
    public bool askedForRating ;
    public bool _launchedHeartsForFirstTime = false;
    public bool _hasInfiniteLifes;

    public int _heartsCount;
    public DateTime _minutesPourAdHearts;
    public string _savedVersion;
    public bool _likedFacebookPage;


    //serialisation into a byte
    public static byte[] ToBytes(SaveData data)
    {
        BinaryFormatter _serializer = new BinaryFormatter();

        using (MemoryStream _memoryStream = new MemoryStream())
        {
            // The whole object graph is written, including the dictionary and every nested list.
            _serializer.Serialize(_memoryStream, data);
            return _memoryStream.ToArray();
        }
    }
    //deserialisation for the pref
    public static SaveData FromBytes(byte[] data)
    {
        using (MemoryStream _memoryStream = new MemoryStream())
        {
            BinaryFormatter _serializer = new BinaryFormatter();
            _memoryStream.Write(data, 0, data.Length);
            // Writing leaves the position at the end of the stream, so it must be rewound to 0 or
            // Deserialize would begin reading past the data.
            _memoryStream.Seek(0, SeekOrigin.Begin);
            // Malformed bytes make Deserialize throw, a different root type makes the cast throw
            // InvalidCastException, and a null array fails at data.Length before either.
            SaveData dataToFetch = (SaveData)_serializer.Deserialize(_memoryStream);
            return dataToFetch;
            
        }
    }
}
