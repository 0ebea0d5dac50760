/*
 * Sends named custom events to Unity Analytics, one public method per event. Most methods read
 * their values from static fields on AnalyticsData at the moment of the call, so those fields must
 * be set before the method runs. A few take the values as parameters instead. Each method builds a
 * new dictionary that maps parameter names to values and passes it to Send, the only place the
 * analytics API is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomTracking : MonoBehaviour
{
    /// <summary>
    /// The event name and the dictionary keys go to the analytics call unchanged, so renaming
    /// either one changes what gets reported.
    /// </summary>
    void Send(string eventName, Dictionary<string, object> data)
    {
        UnityEngine.Analytics.Analytics.CustomEvent(eventName, data);
    }

    public void ChangePushMode()
    {
        // The pushing mode, scene and highest level are read as they stand when this runs, not as
        // they stood when the change happened.
        Send("ChangePushMode", new Dictionary<string, object> { { "pushMode", AnalyticsData._pushModeAsked }, { "scene", AnalyticsData._typeOfScene }, { "levelMax", AnalyticsData._levelMax } });
    }

    public void ChangedMode()
    {
        Send("ChangedMode", new Dictionary<string, object> { { "gameMode", AnalyticsData._gameMode }, { "scene", AnalyticsData._typeOfScene }, { "levelMax", AnalyticsData._levelMax } });
    }

    public void DeathByLevel()
    {
        Send("DeathByLevel", new Dictionary<string, object> { { "level", AnalyticsData._actualLevelName }, { "deaths", AnalyticsData._numberOfDeaths } });
    }

    public void DidRateGame(bool rated)
    {
        Send("DidRateGame", new Dictionary<string, object> { { "rated", rated } });
    }

    public void EcranDeSelection()
    {
        Send("EcranDeSelection", new Dictionary<string, object> { { "inventory", AnalyticsData._typeOfInventory } });
    }

    public void EndLevel2()
    {
        Send("EndLevel2", new Dictionary<string, object> { { "result", AnalyticsData._resultEndGame }, { "scene", AnalyticsData._typeOfScene } });
    }

    public void LevelEnd()
    {
        Send("LevelEnd", new Dictionary<string, object> { { "levelNumber", AnalyticsData._actualLevelNumber } });
    }

    public void LoterieConsolation()
    {
        Send("LoterieConsolation", new Dictionary<string, object> { { "videoWatched", AnalyticsData._rewardedVideoRegardee } });
    }

    public void LoterieEnter()
    {
        // The paid and free spin counters are sent again by LoterieOut, so the pair at entry can
        // be compared with the pair at exit.
        Send("LoterieEnter", new Dictionary<string, object> { { "paidSpins", AnalyticsData._compteurLotoPayante }, { "freeSpins", AnalyticsData._compteurLotoGratuite } });
    }

    public void LoterieOut()
    {
        // Sends the destination scene along with the same two counters that LoterieEnter reports.
        Send("LoterieOut", new Dictionary<string, object> { { "toScene", AnalyticsData._versSceneDepuisLoto }, { "paidSpins", AnalyticsData._compteurLotoPayante }, { "freeSpins", AnalyticsData._compteurLotoGratuite } });
    }

    public void LoterieTuto()
    {
        Send("LoterieTuto", new Dictionary<string, object> { { "toScene", AnalyticsData._versSceneDepuisLotoTuto } });
    }

    public void LoterieWin(string prizeType)
    {
        Dictionary<string, object> data = new Dictionary<string, object> { { "prizeType", prizeType } };
        // The comparison is exact and case-sensitive, so only "Cupcakes" adds the second key. Any
        // other prize type, such as "Tricks", sends prizeType alone.
        if (prizeType == "Cupcakes") data["cupcakesPrize"] = AnalyticsData._typeDePrixCupcakeGagne;
        Send("LoterieWin", data);
    }

    public void ObjectiveUnlock()
    {
        Send("ObjectiveUnlock", new Dictionary<string, object> { { "level", AnalyticsData._actualLevelName }, { "objective", AnalyticsData._objectiveNumber } });
    }

    public void PopFreeLoterie()
    {
        Send("PopFreeLoterie", new Dictionary<string, object> { { "videoWatched", AnalyticsData._rewardedVideoRegardeePopUp } });
    }

    public void PopUpAchat(string origin)
    {
        // The origin comes from the caller rather than from AnalyticsData.
        Send("PopUpAchat", new Dictionary<string, object> { { "origin", origin } });
    }

    public void PremiumItemUnlock(string category, string item)
    {
        Send("PremiumItemUnlock", new Dictionary<string, object> { { "category", category }, { "item", item } });
    }

    public void PubReward()
    {
        Send("PubReward", new Dictionary<string, object> { { "reward", AnalyticsData._typeOfRewardAsked } });
    }
}
