/*
 * Holds the game's catalog of unlockable characters, skates, hats and tricks, together with the
 * player's unlocked names and the locked names derived from them. Init rebuilds all four catalogs
 * with fixed prices and positions. It also resets the unlocked lists to one starter entry per
 * category, or two for tricks. DoUnlockCheck, run from Start, walks each catalog, sets every
 * entry's flag from membership in the matching unlocked list and gathers the rest into the locked
 * lists. Init does not call DoUnlockCheck, so after Init every flag stays false and the locked
 * lists are stale until DoUnlockCheck runs again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AllUnlockableElements : MonoBehaviour
{
	/// <summary>
	/// Unlocked character names are matched against _itemPathName. The list is hidden in the
	/// Inspector yet public, and additions only change the flags once DoUnlockCheck runs.
	/// </summary>
	[HideInInspector]
	public List<string> _unlockedCharacters;

	[HideInInspector]
	public List<string> _unlockedSkates;
	
	[HideInInspector]
	public List<string> _unlockedHats;
	
	/// <summary>
	/// Tricks are keyed by _trickName, not by either animation string, both here and in
	/// _lockedTricks.
	/// </summary>
	[HideInInspector]
	public List<string> _unlockedTricks;

	/// <summary>
	/// DoUnlockCheck rebuilds the four locked lists from scratch on every call. They list names in
	/// catalog order, not in _position order.
	/// </summary>
	[HideInInspector]
	public List<string> _lockedCharacters;
	
	[HideInInspector]
	public List<string> _lockedSkates;
	
	[HideInInspector]
	public List<string> _lockedHats;
	
	[HideInInspector]
	public List<string> _lockedTricks;

	/// <summary>
	/// Init fills these catalogs; if Init never runs they keep their serialized contents, and
	/// DoUnlockCheck reads whatever they hold at call time.
	/// </summary>
	public List<ItemUnlockable> _listOfCharacters = new List<ItemUnlockable>();
	
	public List<ItemUnlockable> _listOfSkates =  new List<ItemUnlockable>();
	
	public List<ItemUnlockable> _listOfHats = new List<ItemUnlockable>();
	
	public List<Trick> _listOfTricks = new List<Trick>();
		
	/// <summary>
	/// One catalog entry for a character, skate or hat. _itemPathName is the key used by the
	/// unlocked and locked lists, and _itemName can differ from it (skate path "hotDog" has name
	/// "HotDog"), so lookups must use the path name.
	/// </summary>
	[Serializable]
	public class ItemUnlockable{
		public string _itemPathName;
		public bool _itemUnlocked;
		public string _itemName;
		public int _itemPrice;
		public float _itemRarity;
		/// <summary>
		/// An ordering value independent of list order. Characters are added with positions 16 down
		/// to 1 and then 17 to 21, so each catalog still covers 1 to its count exactly once.
		/// </summary>
		public int _position;
		
		/// <summary>
		/// New entries always start locked; only DoUnlockCheck sets _itemUnlocked to true.
		/// </summary>
		public ItemUnlockable(string itemPathName, string itemName, int itemPrice, float itemRarity, int position)
		{
			_itemPathName = itemPathName;
			_itemName = itemName;
			_itemUnlocked = false;
			_itemPrice = itemPrice;
			_itemRarity = itemRarity;
			_position = position;
		}
	}
	
	/// <summary>
	/// A trick entry whose _characterTrick and _skateTrick come from the constructor's
	/// animCharacter and animSkate arguments, and whose _loops flag comes from its loop argument.
	/// </summary>
	[Serializable]
	public class Trick{
		public string _characterTrick;
		public string _skateTrick;
		public bool _trickUnlocked;
		public string _trickName;
		public bool _loops;
		public int _itemPrice;
		public float _itemRarity;
		public int _position;
		
		/// <summary>
		/// The argument order differs from the field order: the two animation strings come first
		/// and the name third. A call with these swapped still compiles but files the name as an
		/// animation.
		/// </summary>
		public Trick(string animCharacter, string animSkate, string trickName, bool loop, int itemPrice, float itemRarity, int position)
		{
			_trickName = trickName;
			_characterTrick = animCharacter;
			_skateTrick = animSkate;
			_trickUnlocked = false;
			_loops = loop;
			_itemPrice = itemPrice;
			_itemRarity = itemRarity;
			_position = position;
		}
	}
	
	/// <summary>
	/// Replaces every catalog and unlocked list with new instances, discarding any unlocks this
	/// component held before. Progress restored before Init is lost, so it has to be applied
	/// afterwards, followed by DoUnlockCheck.
	/// </summary>
	public void Init()
	{
		//CHARACTERS LIST
		_listOfCharacters = new List<ItemUnlockable>();
		_listOfCharacters.Add(new ItemUnlockable("Gilbert", "Gilbert", 500, 0.5f, 16) );
		_listOfCharacters.Add(new ItemUnlockable("Tracy", "Tracy", 500, 0.5f, 15) );
		_listOfCharacters.Add(new ItemUnlockable("Brandy", "Brandy", 500, 0.5f, 14) );
		_listOfCharacters.Add(new ItemUnlockable("Candy", "Candy", 500, 0.5f, 13) );
		_listOfCharacters.Add(new ItemUnlockable("Gigi", "Gigi", 500, 0.5f, 12) );
		_listOfCharacters.Add(new ItemUnlockable("Manetti", "Manetti", 500, 0.5f, 11) );
		_listOfCharacters.Add(new ItemUnlockable("Eddy", "Eddy", 500, 0.5f, 10) );
		_listOfCharacters.Add(new ItemUnlockable("Axel", "Axel", 500, 0.5f, 9) );
		_listOfCharacters.Add(new ItemUnlockable("Monica", "Monica", 500, 0.5f, 8) );
		_listOfCharacters.Add(new ItemUnlockable("Dad", "Dad", 500, 0.5f, 7) );
		_listOfCharacters.Add(new ItemUnlockable("Victor", "Victor", 500, 0.5f, 6) );
		_listOfCharacters.Add(new ItemUnlockable("Peter", "Peter", 500, 0.5f, 5) );
		_listOfCharacters.Add(new ItemUnlockable("Alvina", "Alvina", 500, 0.5f, 4) );
		_listOfCharacters.Add(new ItemUnlockable("Mom", "Mom", 500, 0.5f, 3) );
		// This entry has price 0, like christmas_hat below, while the starter character, skate and
		// hat each carry their catalog's highest price, 2000.
		_listOfCharacters.Add(new ItemUnlockable("Lola", "Lola", 0, 0.5f, 2) );
		_listOfCharacters.Add(new ItemUnlockable("Angelo", "Angelo", 2000, 0.5f, 1) );
		_listOfCharacters.Add(new ItemUnlockable("Butterfinger", "Butterfinger", 500, 0.5f, 17) );
		_listOfCharacters.Add(new ItemUnlockable("DarkAngelo", "DarkAngelo", 1000, 0.5f, 18) );
		_listOfCharacters.Add(new ItemUnlockable("MissPerla", "MissPerla", 500, 0.5f, 19) );
		_listOfCharacters.Add(new ItemUnlockable("Grandma", "Grandma", 500, 0.5f, 20) );
		_listOfCharacters.Add(new ItemUnlockable("Coach", "Coach", 1000, 0.5f, 21) );
		//SKATES LIST
		_listOfSkates = new List<ItemUnlockable>();
		// Positions count down from 23 to 1 across the first 23 skates; the later additions
		// continue from 24 to 33.
		_listOfSkates.Add(new ItemUnlockable("silver_surf", "silver_surf", 1000, 0.5f, 23) );
		_listOfSkates.Add(new ItemUnlockable("hotDog", "HotDog", 250, 0.5f, 22) );
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_blue", "MiniCruiserBlue", 100, 0.5f, 21) );
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_red", "MiniCruiserRed", 100, 0.5f, 20) );
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_yellow", "MiniCruiserYellow", 100, 0.5f, 19) );
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_orange", "MiniCruiserOrange", 100, 0.5f, 18) );
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_purple", "MiniCruiserPurple", 100, 0.5f, 17) );
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_green", "MiniCruiserGreen", 100, 0.5f, 16) );
		_listOfSkates.Add(new ItemUnlockable("skate_fire", "Inferno", 150, 0.5f, 15) );
		_listOfSkates.Add(new ItemUnlockable("skate_king", "TheKing", 200, 0.5f, 14) );
		_listOfSkates.Add(new ItemUnlockable("skate_pink", "BackToPink", 150, 0.5f, 13) );
		_listOfSkates.Add(new ItemUnlockable("skate_rainbow", "Rainbow", 150, 0.5f, 12) );
		_listOfSkates.Add(new ItemUnlockable("skate_yellow", "GoldenSkate", 1000, 0.5f, 11) );
		_listOfSkates.Add(new ItemUnlockable("skate_red", "RedSkate", 150, 0.5f, 10) );
		_listOfSkates.Add(new ItemUnlockable("surfBoard_blue", "BlueSurf", 150, 0.5f, 9) );
		_listOfSkates.Add(new ItemUnlockable("surfBoard_orange", "OrangeSurf", 150, 0.5f, 8) );
		_listOfSkates.Add(new ItemUnlockable("woodboard", "Woodboard", 25, 0.5f, 7) );
		_listOfSkates.Add(new ItemUnlockable("branchSkate", "Treeboard", 25, 0.5f, 6) );
		_listOfSkates.Add(new ItemUnlockable("skate_turbo_9000", "TurboSkate", 1000, 0.5f, 5) );
		_listOfSkates.Add(new ItemUnlockable("hoverboard", "Hoverboard", 1000, 0.5f, 4) );
		_listOfSkates.Add(new ItemUnlockable("skate_blue", "BlueSkate", 150, 0.5f, 3) );
		_listOfSkates.Add(new ItemUnlockable("skate_painted", "PaintedSkate", 150, 0.5f, 2) );
		_listOfSkates.Add(new ItemUnlockable("skate", "ClassicSkate", 2000, 0.5f, 1) );
		_listOfSkates.Add(new ItemUnlockable("Candy_Skate", "Candy", 1000, 0.5f, 24) );

		_listOfSkates.Add(new ItemUnlockable("crossBoard_A", "crossBoard_A", 1000, 0.5f, 25) );
		_listOfSkates.Add(new ItemUnlockable("crossBoard_B", "crossBoard_B", 1000, 0.5f, 26) );
		_listOfSkates.Add(new ItemUnlockable("crossBoard_C", "crossBoard_C", 1000, 0.5f, 27) );
		_listOfSkates.Add(new ItemUnlockable("longboard_A", "longboard_A", 1000, 0.5f, 28) );
		_listOfSkates.Add(new ItemUnlockable("longboard_B", "longboard_B", 1000, 0.5f, 29) );
		_listOfSkates.Add(new ItemUnlockable("madMAx", "madMAx", 1000, 0.5f, 30) );
		_listOfSkates.Add(new ItemUnlockable("skate_banana", "skate_banana", 1000, 0.5f, 31) );
		_listOfSkates.Add(new ItemUnlockable("skateChar_A", "skateChar_A", 1000, 0.5f, 32) );
		_listOfSkates.Add(new ItemUnlockable("skateChar_B", "skateChar_B", 1000, 0.5f, 33) );
		
		
		//HATS LIST
		_listOfHats = new List<ItemUnlockable>();
		_listOfHats.Add(new ItemUnlockable("Casserole_hat", "PanItUp", 200, 0.5f, 34) );
		_listOfHats.Add(new ItemUnlockable("Construction_hat", "WorkWorkWork", 200, 0.5f, 33) );
		_listOfHats.Add(new ItemUnlockable("Cool_hat", "BeCool", 200, 0.5f, 32) );
		_listOfHats.Add(new ItemUnlockable("DavyCrocket_hat", "DavyCrockett", 500, 0.5f, 31) );
		_listOfHats.Add(new ItemUnlockable("Drinking_hat", "Thirsty", 500, 0.5f, 30) );
		_listOfHats.Add(new ItemUnlockable("Ethan_hat", "EthanHelmet", 50, 0.5f, 29) );
		_listOfHats.Add(new ItemUnlockable("Feather_hat", "ClassyLady", 200, 0.5f, 28) );
		_listOfHats.Add(new ItemUnlockable("Fedora1_hat", "BrownFedora", 200, 0.5f, 27) );
		_listOfHats.Add(new ItemUnlockable("Fedora2_hat", "RedFedora", 200, 0.5f, 26) );
		_listOfHats.Add(new ItemUnlockable("Fez1_hat", "GreenFez", 200, 0.5f, 25) );
		_listOfHats.Add(new ItemUnlockable("Fez2_hat", "PurpleFez", 200, 0.5f, 24) );
		_listOfHats.Add(new ItemUnlockable("Fez3_hat", "RedFez", 200, 0.5f, 23) );
		_listOfHats.Add(new ItemUnlockable("Girl_hat", "OnTheBeach", 200, 0.5f, 22) );
		_listOfHats.Add(new ItemUnlockable("Girl1_hat", "Milady", 200, 0.5f, 21) );
		_listOfHats.Add(new ItemUnlockable("hautDeForme_hat", "HighRainbow", 200, 0.5f, 20) );
		_listOfHats.Add(new ItemUnlockable("HautDeForme1_hat", "Leprechaun", 200, 0.5f, 19) );
		_listOfHats.Add(new ItemUnlockable("Helice_hat", "FlyAway", 500, 0.5f, 18) );
		_listOfHats.Add(new ItemUnlockable("Indiana1_hat", "GreenCowboy", 200, 0.5f, 17) );
		_listOfHats.Add(new ItemUnlockable("Indiana2_hat", "PurpleCowboy", 200, 0.5f, 16) );
		_listOfHats.Add(new ItemUnlockable("Lola_hat", "LolaHelmet", 200, 0.5f, 15) );
		_listOfHats.Add(new ItemUnlockable("Magic_hat", "RabbitHole", 500, 0.5f, 14) );
		_listOfHats.Add(new ItemUnlockable("Melon_hat", "Derby", 200, 0.5f, 13) );
		_listOfHats.Add(new ItemUnlockable("Ridiculous_hat", "RidiculousHat", 500, 0.5f, 12) );
		_listOfHats.Add(new ItemUnlockable("Sheerwood_hat", "SheerwoodHelmet", 50, 0.5f, 11) );
		_listOfHats.Add(new ItemUnlockable("Sombrero_hat", "Sombrero", 200, 0.5f, 10) );
		_listOfHats.Add(new ItemUnlockable("Teacy_hat", "TracyHelmet", 50, 0.5f, 9) );
		_listOfHats.Add(new ItemUnlockable("Viking_hat", "ForThor", 500, 0.5f, 8) );
		_listOfHats.Add(new ItemUnlockable("Wings_hat", "Hermes", 500, 0.5f, 7) );
		_listOfHats.Add(new ItemUnlockable("Alonzo_hat", "AlonzoHelmet", 50, 0.5f, 6) );
		_listOfHats.Add(new ItemUnlockable("Angelo_hat", "AngeloHelmet", 50, 0.5f, 5) );
		_listOfHats.Add(new ItemUnlockable("Bombe_hat", "LookAtMyHorse", 100, 0.5f, 4) );
		_listOfHats.Add(new ItemUnlockable("Bonnet_hat", "Winter", 50, 0.5f, 3) );
		_listOfHats.Add(new ItemUnlockable("Cap_hat", "Cap", 50, 0.5f, 2) );
		_listOfHats.Add(new ItemUnlockable("No_hat", "NoHat", 2000, 0.5f, 1) );
		_listOfHats.Add(new ItemUnlockable("christmas_hat", "ChristmasHat", 0, 0.5f, 35) );
		
		//TRICKS LIST
		_listOfTricks = new List<Trick>();
		// The first two strings are passed through as _characterTrick and _skateTrick. Several
		// tricks share the same values, so neither string identifies a trick on its own.
		_listOfTricks.Add(new Trick("12", "2", "PopShoveIt", false, 150, 0.5f, 2) );
		_listOfTricks.Add(new Trick("12", "3", "FreakOllie", false, 150, 0.5f, 15) );
		_listOfTricks.Add(new Trick("12", "4", "360Flip", false, 150, 0.5f, 14) );
		_listOfTricks.Add(new Trick("1", "5", "Superman", true, 200, 0.5f, 13) );
		_listOfTricks.Add(new Trick("2", "7", "Bicycle", true, 200, 0.5f, 12) );
		_listOfTricks.Add(new Trick("3", "6", "Spin", true, 200, 0.5f, 11) );
		_listOfTricks.Add(new Trick("4", "5", "Star", true, 200, 0.5f, 10) );
		_listOfTricks.Add(new Trick("5", "6", "360Star", true, 200, 0.5f, 9) );
		_listOfTricks.Add(new Trick("6", "6", "Bomb", true, 200, 0.5f, 8) );
		_listOfTricks.Add(new Trick("7", "5", "SkatyBird", true, 500, 0.5f, 7) );
		_listOfTricks.Add(new Trick("8", "6", "Yoga", true, 150, 0.5f, 6) );
		_listOfTricks.Add(new Trick("10", "6", "Chill", true, 150, 0.5f, 5) );
		_listOfTricks.Add(new Trick("9", "5", "Angel", true, 500, 0.5f, 4) );
		_listOfTricks.Add(new Trick("11", "5", "Torpedo", true, 150, 0.5f, 3) );
		_listOfTricks.Add(new Trick("12", "1", "Kickflip", false, 150, 0.5f, 1) );
		_listOfTricks.Add(new Trick("13", "6", "ReverseSalto", false, 150, 0.5f, 16) );
		_listOfTricks.Add(new Trick("14", "6", "Shoryuken", false, 150, 0.5f, 17) );
	    _listOfTricks.Add(new Trick("15", "5", "Swim", false, 150, 0.5f, 18) );
        _listOfTricks.Add(new Trick("16", "6", "BreakDance", false, 150, 0.5f, 19) );
        _listOfTricks.Add(new Trick("17", "5", "PushUp", false, 150, 0.5f, 20) );
        _listOfTricks.Add(new Trick("18", "5", "Boxe", false, 150, 0.5f, 21) );
        _listOfTricks.Add(new Trick("19", "6", "Dab", false, 150, 0.5f, 22) );
        _listOfTricks.Add(new Trick("20", "6", "Bolt", false, 150, 0.5f, 23) );
        _listOfTricks.Add(new Trick("21", "5", "Fever", false, 150, 0.5f, 24) );
		_listOfTricks.Add(new Trick("22", "6", "Salto", false, 150, 0.5f, 25) );
		
		// Starter unlocks: each name is the key of the position-1 entry in its catalog, plus
		// PopShoveIt at position 2 next to Kickflip's 1.
		_unlockedCharacters = new List<string>{"Angelo"};
		_unlockedSkates = new List<string>{"skate"};
		_unlockedHats = new List<string>{"No_hat"};
		_unlockedTricks = new List<string>{"Kickflip","PopShoveIt"};
	}
	
	// Use this for initialization
	void Start () {
		// Only DoUnlockCheck runs on start; Init is not called here, so it works on whatever Init
		// or serialization left in place.
		DoUnlockCheck();
	}
	
	/// <summary>
	/// Recomputes every flag and locked list from the unlocked lists, and calling it twice gives
	/// the same result because the locked lists are recreated each time. Contains is a
	/// case-sensitive linear scan, so names must match exactly; duplicates and names with no
	/// catalog entry have no effect. Example: with _unlockedSkates {"skate"}, that entry is flagged
	/// true and the other 32 skate path names land in _lockedSkates.
	/// </summary>
	public void DoUnlockCheck(){
		
		// These are new list instances rather than cleared ones, so any reference to an earlier
		// locked list keeps its old contents.
		_lockedCharacters = new List<string>();
		_lockedSkates = new List<string>();
		_lockedHats = new List<string>();
		_lockedTricks = new List<string>();
		
		for(int i = 0; i<_listOfCharacters.Count; i++){
			if(_unlockedCharacters.Contains(_listOfCharacters[i]._itemPathName)){
				_listOfCharacters[i]._itemUnlocked = true;
			}
			else{
				_lockedCharacters.Add(_listOfCharacters[i]._itemPathName);
				// Flags are written in both branches, so an entry removed from the unlocked list
				// becomes locked again.
				_listOfCharacters[i]._itemUnlocked = false;
			}
		}
		for(int i = 0; i<_listOfSkates.Count; i++){
			if(_unlockedSkates.Contains(_listOfSkates[i]._itemPathName)){
				_listOfSkates[i]._itemUnlocked = true;
			}
			else{
				_lockedSkates.Add(_listOfSkates[i]._itemPathName);
				_listOfSkates[i]._itemUnlocked = false;
			}
		}
		for(int i = 0; i<_listOfHats.Count; i++){
			if(_unlockedHats.Contains(_listOfHats[i]._itemPathName)){
				_listOfHats[i]._itemUnlocked = true;
			}
			else{
				_lockedHats.Add(_listOfHats[i]._itemPathName);
				_listOfHats[i]._itemUnlocked = false;
			}
		}
		// Tricks match on _trickName and set _trickUnlocked, unlike the other three loops, which
		// use _itemPathName and _itemUnlocked.
		for(int i = 0; i<_listOfTricks.Count; i++){
			if(_unlockedTricks.Contains(_listOfTricks[i]._trickName)){
				_listOfTricks[i]._trickUnlocked = true;
			}
			else{
				_lockedTricks.Add(_listOfTricks[i]._trickName);
				_listOfTricks[i]._trickUnlocked = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
