// Stand-in for Unity Ads, Unity Analytics, Social sign-in and the UnityEngine.UI namespace: nothing leaves the machine; calls are said and kept.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        // What every shown video reports; only tests change it (Engine.Reset sets it back to Finished).
        public static ShowResult TestResult = ShowResult.Finished;
        /// <summary>
        /// Always true in this stub; Unity Ads returns true only once an ad for the placement has
        /// loaded.
        /// </summary>
        public static bool IsReady(string placementId) { return true; }
        public static void Show(string placementId) { Show(placementId, null); }
        /// <summary>
        /// Nothing is shown, and the callback runs at once inside Show with TestResult; in Unity it
        /// runs only after the ad closes.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            var result = TestResult;
            Engine.Say("[ad] show " + (placementId ?? "video") + " -> " + result);
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

    public static class Analytics
    {
        public static readonly List<(string name, Dictionary<string, object> data)> SentEvents = new List<(string name, Dictionary<string, object> data)>();

        /// <summary>
        /// Always returns Ok and keeps every event; Unity can refuse events, for example when they
        /// carry too many parameters.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var data = eventData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(eventData);
            SentEvents.Add((customEventName, data));
            Engine.Say("[analytics] " + customEventName + " {" + string.Join(", ", data.Select(kv => kv.Key + "=" + kv.Value)) + "}");
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }
}

namespace UnityEngine
{
    // The local sign-in service: the player signs in at once; scores and achievements are kept once signed in.
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            internal bool _signedIn;
            public string userName { get { return "Player"; } }
            public string id { get { return "0"; } }
            public bool authenticated { get { return _signedIn; } }
            public void Authenticate(Action<bool> callback)
            {
                _signedIn = true;
                Engine.Say("[social] Authenticate -> True");
                if (callback != null) callback(true);
            }
        }

        static readonly LocalUser _user = new LocalUser();
        public static readonly List<(long score, string board)> ReportedScores = new List<(long score, string board)>();
        public static readonly List<(string id, double progress)> ReportedProgress = new List<(string id, double progress)>();

        public static ILocalUser localUser { get { return _user; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (_user._signedIn) ReportedScores.Add((score, board));
            Engine.Say("[social] ReportScore " + score + " " + board + (_user._signedIn ? "" : " -> not signed in"));
            if (callback != null) callback(_user._signedIn);
        }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (_user._signedIn) ReportedProgress.Add((achievementID, progress));
            Engine.Say("[social] ReportProgress " + achievementID + " " + progress + (_user._signedIn ? "" : " -> not signed in"));
            if (callback != null) callback(_user._signedIn);
        }
        public static void ShowLeaderboardUI()
        {
            Engine.Say("[social] ShowLeaderboardUI: " + string.Join(", ", ReportedScores.Select(s => s.score + " " + s.board)));
        }
        public static void ShowAchievementsUI()
        {
            Engine.Say("[social] ShowAchievementsUI: " + string.Join(", ", ReportedProgress.Select(p => p.id + " " + p.progress)));
        }
        internal static void ResetAll() { _user._signedIn = false; ReportedScores.Clear(); ReportedProgress.Clear(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { }
}
