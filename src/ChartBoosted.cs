/*
 * Plays Chartboost ads and reports rewarded ones as Unity Ads ShowResult values. The first
 * instance subscribes to the SDK's video and interstitial events and caches one of each at the
 * default location. Each Show method records a named location and one handler. The dismiss or
 * load-failure event for that location becomes Finished, Skipped or Failed, is delivered once, and
 * then another rewarded video is cached. Only one rewarded request is pending at a time, because a
 * new Show replaces the previous handler.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using System;

public class ChartBoosted : MonoBehaviour
{
    public static ChartBoosted _singleton;

    private CBLocation _rewardLocation;
    private Action<ShowResult> _rewardHandler;
    private bool _rewardCompleted;

    void Awake()
    {
        // A later instance returns here without subscribing, which leaves _singleton on the first.
        if (_singleton != null && _singleton != this)
            return;
        _singleton = this;
        Chartboost.didCompleteRewardedVideo += DidCompleteRewardedVideo;
        Chartboost.didDismissRewardedVideo += DidDismissRewardedVideo;
        Chartboost.didFailToLoadRewardedVideo += DidFailToLoadRewardedVideo;
        Chartboost.didDismissInterstitial += DidDismissInterstitial;
        Chartboost.didFailToLoadInterstitial += DidFailToLoadInterstitial;
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    void OnDestroy()
    {
        Chartboost.didCompleteRewardedVideo -= DidCompleteRewardedVideo;
        Chartboost.didDismissRewardedVideo -= DidDismissRewardedVideo;
        Chartboost.didFailToLoadRewardedVideo -= DidFailToLoadRewardedVideo;
        Chartboost.didDismissInterstitial -= DidDismissInterstitial;
        Chartboost.didFailToLoadInterstitial -= DidFailToLoadInterstitial;
    }

    /// <summary>
    /// Each result goes to another screen's singleton, which needs to exist when the video closes.
    /// </summary>
    public void ShowGameOverA() { ShowRewarded("GameOverA", r => EndGameUI._singleton.HandleShowResult(r)); }
    public void ShowGameOverB() { ShowRewarded("GameOverB", r => EndGameUI._singleton.HandleShowResultWin(r)); }
    public void ShowRewardedForLottery() { ShowRewarded("Lottery", r => Loterie._singleton.HandleShowResult(r)); }
    public void ShowRewardedForLottery2() { ShowRewarded("Lottery2", r => MenuPrincipalManager._singleton.HandleShowResult(r)); }
    public void ShowRewardedForHearts() { ShowRewarded("Hearts", r => MenuPrincipalManager._singleton.HandleShowResultGetHearts(r)); }
    public void ShowRewardedUnlockItem3() { ShowRewarded("UnlockItem3", r => InstantiateCarousselTricks._singleton.HandleShowResult(r)); }

    public void ShowInter()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    void ShowRewarded(string location, Action<ShowResult> handler)
    {
        _rewardLocation = CBLocation.locationFromName(location);
        _rewardHandler = handler;
        // Reset so a completion from an earlier video cannot mark this one Finished.
        _rewardCompleted = false;
        Chartboost.showRewardedVideo(_rewardLocation);
    }

    void DidCompleteRewardedVideo(CBLocation location, int reward)
    {
        Debug.Log("Chartboost rewarded video completed at " + location);
        // Completion only sets the flag; the handler runs on dismissal.
        _rewardCompleted = true;
    }

    void DidDismissRewardedVideo(CBLocation location)
    {
        GiveResult(location, _rewardCompleted ? ShowResult.Finished : ShowResult.Skipped);
    }

    void DidFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        Debug.Log("Chartboost rewarded video failed at " + location + ": " + error);
        GiveResult(location, ShowResult.Failed);
    }

    void GiveResult(CBLocation location, ShowResult result)
    {
        // Events from another location, or with no request pending, are dropped. The handler is
        // cleared before it runs, so a second event for the same show delivers nothing.
        if (location != _rewardLocation || _rewardHandler == null) return;
        Action<ShowResult> handler = _rewardHandler;
        _rewardHandler = null;
        handler(result);
        // Re-caches at the default location, not at the named one just used.
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    void DidDismissInterstitial(CBLocation location)
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    void DidFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        Debug.Log("Chartboost interstitial failed at " + location + ": " + error);
    }
}
