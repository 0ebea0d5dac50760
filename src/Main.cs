/*
 * Runs one level: tracks whether play is active, times it, and handles the two ways a run stops.
 * StartLevel starts the player and zeroes the timer; while onPlay is true, Update checks
 * objectives and adds frame time each frame. EndLevel (a win) freezes the time, checks every
 * objective, shows the end panels at once and uploads hiddenScore. PlayerCrash stops player sounds
 * and shows the same panels 0.75 s later. Every collaborator is reached through R.get.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class Main : MonoBehaviour 
{
	public int totalScore = 0;
	public int hiddenScore = 0;
	public int totalCupcake = 0;
    public float timerLevel = 0f;
    public float finalTimerLevel = 0f;
    public bool onPlay = false;
    public bool hasEnded = false;
    #region Functions

    public void StartLevel()
    {
        R.get.player.StartLevel();

        onPlay = true;
        timerLevel = 0f;
    }

	private void Update()
	{
		if (onPlay) 
        {
			R.get.objManager.CheckObjectives();
            timerLevel += Time.deltaTime;
		}
    }
    public void EndLevel()
    {
		onPlay = false;
        hasEnded = true;
        // Update stops adding time once onPlay is false, so this keeps the winning time until
        // StartLevel zeroes timerLevel again.
        finalTimerLevel = timerLevel;
        for (int i = 0; i < R.get.objManager.objectives.Count; i++)
        {
            R.get.objManager.objectives[i].Check();
        }
        R.get.player.EndLevel();
        R.get.menu.ShowEndMenu();

        //Show Game Over Content
        R.get._endGameUI.UIEndGamePlay("Win");
        R.get._backgroundEndGame.enabled = true;
        R.get._winnerAngeloEndGame.enabled = true;
        R.get._winnerAngeloPosEndGame.enabled = true;
        R.get._typeOfMenuNameEndGame.enabled = true;
        R.get._scorePanelEndGame.enabled = true;
        R.get._cupcakesAndTimePanelEndGame.enabled = true;
        // For "ar" the objectives panel is tweened to an x scale of -1 over 0.25 s, mirroring it,
        // instead of being enabled.
        if(Lang.currentLang == "ar")
            R.get._objectivesPanelEndGame.transform.DOScale(new Vector3(-1f, 1f, 1f), 0.25f).SetEase(Ease.OutBack);
        else
            R.get._objectivesPanelEndGame.enabled = true;
		
		//UploadScore
		R.get._levelSaveLeaderBoard.UploadScore(R.get.main.hiddenScore);
		R.get._levelSaveLeaderBoard.ChangeBestScore();
    }
    public void PlayerCrash()
    {
        R.get.player.GetComponent<SoundManagerIngame>()._sourceGrind.Stop();
        R.get.player.GetComponent<SoundManagerIngame>()._sourceUpdateScore.Stop();
        R.get.player.GetComponent<SoundManagerIngame>()._sourceGroundRolling.Stop();
		
        // Clearing onPlay halts Update's checks and timer; hasEnded and finalTimerLevel stay
        // untouched and no score is uploaded.
        onPlay = false;
		R.get.player.Crash();

        //Show Game Over Content
        R.get._endGameUI.UIEndGamePlay("Game Over");
        StartCoroutine(WaitForGameOver());
    }
    #endregion
    IEnumerator WaitForGameOver()
    {
        // WaitForSeconds uses scaled time, so a zero timeScale holds the panels back.
        yield return new WaitForSeconds(0.75f);
        R.get._backgroundEndGame.enabled = true;
        R.get._winnerAngeloEndGame.enabled = true;
        R.get._winnerAngeloPosEndGame.enabled = true;
        R.get._typeOfMenuNameEndGame.enabled = true;
        R.get._scorePanelEndGame.enabled = true;
        R.get._cupcakesAndTimePanelEndGame.enabled = true;
        if (Lang.currentLang == "ar")
            R.get._objectivesPanelEndGame.transform.DOScale(new Vector3(-1f, 1f, 1f), 0.25f).SetEase(Ease.OutBack);
        else
            R.get._objectivesPanelEndGame.enabled = true;
    }
}
