/*
 * Gives other scripts global access through R.get to the menu, player, objective manager and
 * end-of-level UI tweens. Awake finds each reference by scene object name or path, resets the
 * cupcake tween, then initializes language, objectives, menu and end-game UI.
 */
using UnityEngine;


public class R : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it stays null until this component has awoken.
	/// </summary>
	public static R get;

	public MenuManager menu;
	public Main main;
	public Player player;
	public ObjectiveManager objManager;
    public EndGameUI _endGameUI;
    public LevelSaveLeaderBoard _levelSaveLeaderBoard;

    public TweenAlpha _backgroundEndGame;
    public TweenScale _winnerAngeloEndGame;
    public TweenPosition _winnerAngeloPosEndGame;
    public TweenScale _typeOfMenuNameEndGame;
    public TweenScale _scorePanelEndGame;
    public TweenScale _cupcakesAndTimePanelEndGame;
    public TweenScale _objectivesPanelEndGame;

    public TweenScale _cupcakesTweenScale;
    public GameObject _cupcakesparticles;
    public SoundManagerIngame _soundManager;

    void Awake () {
		get = this;
        main = GetComponent<Main>();
		menu = GameObject.Find ("UI Root").GetComponent<MenuManager>();
        objManager = GameObject.Find("ObjectiveManager").GetComponent<ObjectiveManager>();

		player = GameObject.Find ("Player").GetComponent<Player>();

        // A slashed path finds a named child under a named parent; a missing object makes Find
        // return null and GetComponent throw.
        _backgroundEndGame = GameObject.Find("EndLevelUI/Background").GetComponent<TweenAlpha>();
        _winnerAngeloEndGame = GameObject.Find("EndLevelUI/WinnerAngelo").GetComponent<TweenScale>();
        // This is the same object as the line above, but it takes the position tween instead of
        // the scale tween.
        _winnerAngeloPosEndGame = GameObject.Find("EndLevelUI/WinnerAngelo").GetComponent<TweenPosition>();
        _typeOfMenuNameEndGame = GameObject.Find("EndLevelUI/TypeOfMenuName").GetComponent<TweenScale>();
        _scorePanelEndGame = GameObject.Find("EndLevelUI/ScorePanel").GetComponent<TweenScale>();
        _cupcakesAndTimePanelEndGame = GameObject.Find("EndLevelUI/CupcakesAndTimePanel").GetComponent<TweenScale>();
        _objectivesPanelEndGame  = GameObject.Find("EndLevelUI/ObjectivesPanel").GetComponent<TweenScale>();

        _endGameUI = GameObject.Find("EndLevelUI").GetComponent<EndGameUI>();
        _levelSaveLeaderBoard = GameObject.Find("UI Root").GetComponent<LevelSaveLeaderBoard>();

        _cupcakesTweenScale = GameObject.Find("LabelCupcake/Cupcake").GetComponent<TweenScale>();
        // Rewinds the cupcake tween and disables it so it does not play on load.
        _cupcakesTweenScale.ResetToBeginning();
        _cupcakesTweenScale.enabled = false;
        _cupcakesparticles = GameObject.Find("LabelCupcake/cupcakeUIFX");
        // This depends on player already being assigned above.
        _soundManager = player.GetComponent<SoundManagerIngame>();

        // Runs last, after every field above is assigned.
        Lang.Init ();
        objManager.Init();
        menu.Init();
        _endGameUI.Init();
    }
}
