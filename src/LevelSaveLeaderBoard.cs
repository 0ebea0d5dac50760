/*
 * Reports a score to the leaderboard ID held by GPGManager. It also raises the per-level personal
 * best in SaveManager, saving only when the hidden score beats it. Both methods look up
 * "InformationContainer" by name on every call.
 */
using UnityEngine;

public class LevelSaveLeaderBoard : MonoBehaviour
{
    public void UploadScore(int score)
    {
        string leaderBoardID = GameObject.Find("InformationContainer").GetComponent<GPGManager>()._levelLeaderBoardID;
        Social.ReportScore(score, leaderBoardID, (bool success) =>
        {
            Debug.Log("Score " + score + " uploaded to " + leaderBoardID + ": " + success);
        });
    }

    public void ChangeBestScore()
    {
        int level = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>()._lastLevelPlayedID;
        if (SaveManager.singleton._personalHighScoreOftheLevel[level] < R.get.main.hiddenScore)
        {
            SaveManager.singleton._personalHighScoreOftheLevel[level] = R.get.main.hiddenScore;
            SaveManager.singleton.SaveGame();
        }
    }
}
