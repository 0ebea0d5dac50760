/*
 * An objective that is met once every listed item has been picked up or destroyed, with none still
 * active. Its text comes from the language table for the current level, first under the level
 * name, then under a zero-padded level key, and otherwise it is built as a "Get N items" phrase.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjGetXItem : Objective {

	public string _itemType;
	public List<GameObject> items = new List<GameObject>();

	public override void Init(int index)
	{
		_index = index;
		completed = false;
		string level = Application.loadedLevelName;
		// Example: level "M1N5" with index 2 tries "M1N5obj2", then "M1N05obj2", then builds "Get
		// 3 coins" when there are three items of type "Pieces".
		desc = LangOrNull(level + "obj" + index) ?? LangOrNull(level.Substring(0, 3) + level.Substring(3).PadLeft(2, '0') + "obj" + index)
			?? Join(Join(Lang.Get("Get"), items.Count), ItemName());
	}

	static string LangOrNull(string key)
	{
		try { return Lang.Get(key); }
		catch { return null; }
	}

	string ItemName()
	{
		switch (_itemType)
		{
		case "Piles": return "batteries";
		case "Pieces": return "coins";
		case "Casques": return "helmets";
		case "Clefs": return "keys";
		}
		return _itemType;
	}

	// The skater hides each item it picks up
	public override bool IsDone(bool atFinish)
	{
		if (_index > 1 && SaveManager.singleton._gameMode == "easy")
			return false;
		return items.Count > 0 && items.TrueForAll(i => i == null || !i.activeSelf);
	}
}
