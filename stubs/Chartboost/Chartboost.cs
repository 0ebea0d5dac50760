// Stand-in for the Chartboost ad SDK (ChartboostSDK): no network; says the ad it would show and reports the result a test sets.
using System;

namespace ChartboostSDK
{
    public enum CBImpressionError { NoAdFound }

    public enum CBTestResult { Completed, Skipped, Failed }

    public class CBLocation
    {
        private readonly string name;
        private CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public static CBLocation locationFromName(string name) { return new CBLocation(name); }
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        // Tests set what the next shown ads do: watched to the end (default), closed early, or none to show.
        public static CBTestResult TestResult = CBTestResult.Completed;

        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;

        public static void cacheRewardedVideo(CBLocation location) { Cache("rewarded video", location); }
        public static void cacheInterstitial(CBLocation location) { Cache("interstitial", location); }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!Shown("rewarded video", location))
            {
                didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
                return;
            }
            // The reward is always 1 and both events fire during this call; the real SDK fires
            // them later, when the viewer finishes or closes the ad.
            if (TestResult == CBTestResult.Completed) didCompleteRewardedVideo?.Invoke(location, 1);
            didDismissRewardedVideo?.Invoke(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!Shown("interstitial", location)) didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
            else didDismissInterstitial?.Invoke(location);
        }

        private static void Cache(string kind, CBLocation location)
        {
            // This only logs and fetches no ad, whereas the real SDK downloads one for a later
            // show call.
            UnityEngine.Engine.Say("[ad] chartboost caches " + kind + " at " + location);
        }

        private static bool Shown(string kind, CBLocation location)
        {
            string what = TestResult == CBTestResult.Failed ? "no ad found" : TestResult == CBTestResult.Skipped ? "closed before the end" : "watched to the end";
            UnityEngine.Engine.Say("[ad] chartboost shows " + kind + " at " + location + ": " + what);
            return TestResult != CBTestResult.Failed;
        }
    }
}
