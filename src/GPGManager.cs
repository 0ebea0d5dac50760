/*
 * Signs the local user in to Unity's Social API at start, and opens the leaderboard and
 * achievement screens, signing in first when needed. LevelSaveLeaderBoard reads
 * _levelLeaderBoardID when it reports scores.
 */
using UnityEngine;

public class GPGManager : MonoBehaviour
{
    public string _levelLeaderBoardID;

    void Start()
    {
        if (!Social.localUser.authenticated)
            LogIn();
    }

    public void LogIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log(success ? "Signed in as " + Social.localUser.userName : "Sign in failed");
        });
    }

    public void ShowLeaderBoardUI()
    {
        if (Social.localUser.authenticated)
            Social.ShowLeaderboardUI();
        else
            Social.localUser.Authenticate((bool success) => { if (success) Social.ShowLeaderboardUI(); });
    }

    public void ShowAchievements()
    {
        if (Social.localUser.authenticated)
            Social.ShowAchievementsUI();
        else
            Social.localUser.Authenticate((bool success) => { if (success) Social.ShowAchievementsUI(); });
    }
}
