/*
 * Sets up one level button on the map menu. It finds its sprite, label, stars and gift marker by
 * name, builds the scene ID and display name from the level type, and shows gold stars and the
 * gift marker from SaveManager progress. Start must run before CheckNotifGift or CheckMode, since
 * those use the ID and objects it finds. Each button's Start ends by asking the menu manager to
 * activate playable levels.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonIdentifier : MonoBehaviour {

	public enum LevelType
	{
		City=0,
		School=1,
		Park=2,
		Adventureland=3,

	}

	[Header("Button indentifiers ---------------")]
	[Tooltip("Scene name to load NE PAS EDIT")]
	[HideInInspector]
	public string _levelID;
	
	[Tooltip("Visual Level Name EDIT")]
	public string _levelName;
	
	[Tooltip("Number of objectives unlocked by player in this level NE PAS EDIT")]
	[HideInInspector]
	public int _numberOfObjectivesUnlocked;
	
	public string _leaderboardID;

	public string _leaderboardIDIOS;
	
	private GameObject _GoldStar1;
	private GameObject _GoldStar2;
	private GameObject _GoldStar3;
	
	private UISprite _buttonSprite;
	private UILabel _buttonLabel;
	private MenuPrincipalManager _menuPrincipal;

	private GameObject _buttonNotifGift;

	/// <summary>
	/// A copy of _buttonLevelID taken in Start, used as the index into the collected-gifts array.
	/// </summary>
	private int ID;
	
	public LevelType _typeOfLevel;
	
	public int _buttonLevelID;

	private GameObject _easyStar2;
	private GameObject _easyStar3;

	// Use this for initialization
	void Start () 
	{
		_menuPrincipal = GameObject.Find ("MenuManager").GetComponent<MenuPrincipalManager>();		

		// The sprite lives on a child named the same as this object.
		_buttonSprite = this.transform.FindChild (this.transform.name).GetComponent<UISprite>();
		_buttonLabel  = GetComponentInChildren<UILabel>();
		
		_buttonLabel.text = ""+_buttonLevelID;
		
		// These are path lookups by this object's name, so level buttons need unique names for the
		// right button's stars and gift marker to be found.
		_GoldStar1 = GameObject.Find (this.gameObject.name + "/StarFilled1");
		_GoldStar2 = GameObject.Find (this.gameObject.name + "/StarFilled2");
		_GoldStar3 = GameObject.Find (this.gameObject.name + "/StarFilled3");
		
		_GoldStar1.SetActive (false);
		_GoldStar2.SetActive (false);
		_GoldStar3.SetActive (false);

		_buttonNotifGift = GameObject.Find (this.gameObject.name + "/InfoGift");

		//stars easy
		_easyStar2 = GameObject.Find (this.gameObject.name + "/StarEasy2");
		_easyStar3 = GameObject.Find (this.gameObject.name + "/StarEasy3");

		// DOScale with zero duration applies the scale at once. An unset (empty) mode also hides
		// the easy stars.
		if(SaveManager.singleton._gameMode == "hard" || SaveManager.singleton._gameMode == string.Empty)
		{
			_easyStar2.transform.DOScale (0f,0f);
			_easyStar3.transform.DOScale (0f,0f);
		}

		ID = _buttonLevelID;
		
		switch(_typeOfLevel)
		{
		case LevelType.City :
			
			_buttonSprite.spriteName = "button_map_city";
			
			// _levelID is built before _levelName gets its prefix. A City button with _levelName
			// "3" gets ID "M1N3" and then shows "City 3"; swapping the two lines would put "City
			// 3" into the ID.
			_levelID   = "M1N" + _levelName;
			
			_levelName = "City "+_levelName;
			
			break;
			
		case LevelType.School :
			
			_buttonSprite.spriteName = "button_map_school";
			
			_levelID   = "M3N" + _levelName;
			
			_levelName = "School "+_levelName;
			
			break;
			
		case LevelType.Park :
			
			_buttonSprite.spriteName = "button_map_park";
			
			_levelID   = "M2N" + _levelName;
			
			_levelName = "Park "+_levelName;
			
			break;
		case LevelType.Adventureland :
			
			_buttonSprite.spriteName = "button_map_adventureland";

			_levelID   = "M4N" + _levelName;
			
			_levelName = "Adventureland "+_levelName;
			
			break;
			
		}
		
		
		_GoldStar1.SetActive (false);
		_GoldStar2.SetActive (false);
		_GoldStar3.SetActive (false);
		
		// The ID must be a key in _levelObjectifs, whose value holds at least three flags, one per
		// gold star.
		if(SaveManager.singleton._levelObjectifs[_levelID][0])
		{
			_GoldStar1.SetActive (true);
		}
		
		if(SaveManager.singleton._levelObjectifs[_levelID][1])
		{
			_GoldStar2.SetActive (true);
		}
		
		if(SaveManager.singleton._levelObjectifs[_levelID][2])
		{
			_GoldStar3.SetActive (true);
		}



		CheckNotifGift();

		_menuPrincipal.ActivatePlayableLevels ();
		
	}

	public void CheckNotifGift()
	{
		Debug.Log ("IIIIDDDD : " + ID + "LVL IIIDDD : " + _levelID + "CAN HAVE GIFT : " +!SaveManager.singleton._giftParLevelCollected[ID]);
		
		// The gift marker shows only when all three objectives are met and the gift for ID has not
		// been collected.
		if(SaveManager.singleton._levelObjectifs[_levelID][0] && SaveManager.singleton._levelObjectifs[_levelID][1] && SaveManager.singleton._levelObjectifs[_levelID][2] && !SaveManager.singleton._giftParLevelCollected[ID])
		{
			_buttonNotifGift.transform.DOScale (1f,0f);
		}
		
		else
		{
			_buttonNotifGift.transform.DOScale (0f,0f);
		}

	}
	
	public void CheckMode()
	{		
		if(SaveManager.singleton._gameMode == "hard")
		{
			// Mode values other than "hard" and "easy" leave the easy stars as they are.
			_easyStar2.transform.DOScale (0f,0.15f).SetEase(Ease.InOutSine);
			_easyStar3.transform.DOScale (0f,0.15f).SetEase(Ease.InOutSine);
		}
		
		if(SaveManager.singleton._gameMode == "easy")
		{
			_easyStar2.transform.DOScale (1f,0.15f).SetEase(Ease.OutSine);
			_easyStar3.transform.DOScale (1f,0.15f).SetEase(Ease.OutSine);
		}
	}
	
}
