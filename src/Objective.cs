/*
 * Base objective. Init builds the text from type and target, IsDone tests the run's values read
 * through R.get, and Check latches completed once IsDone holds at the finish. ObjGetXItem
 * overrides Init and IsDone for item pickups.
 */
using UnityEngine;

public class Objective : MonoBehaviour {

	public string type;
	public int target;
	public string desc;
	public bool completed;
	protected int _index;

	public virtual void Init(int index)
	{
		_index = index;
		completed = false;
		if (type == "GetCupcakes")
			desc = Join(Join(Lang.Get("Get"), target), Lang.Get("Cupcakes"));
		else if (type == "DoItInLessThan")
			desc = Join(Lang.Get(type), target) + "s";
		else
			desc = Join(Lang.Get(type), target);
	}

	// Objectives 2 and 3 are for the normal mode only (EndGameUI's "OnlyNormal" stars)
	public virtual bool IsDone(bool atFinish)
	{
		if (_index > 1 && SaveManager.singleton._gameMode == "easy")
			return false;
		switch (type)
		{
		case "GetScore": return R.get.main.hiddenScore >= target;
		case "GetCombo": return R.get.player.bestCombo >= target;
		case "GetCupcakes": return R.get.main.totalCupcake >= target;
		// The time objective can only pass at the finish, since ObjectiveManager checks during
		// play with atFinish false.
		case "DoItInLessThan": return atFinish && R.get.main.finalTimerLevel < target;
		}
		return false;
	}

	public void Check()
	{
		if (!completed)
			completed = IsDone(true);
	}

	protected static string Join(string text, object value)
	{
		// A space is added unless the text already ends with a space or "x". For example, "Get"
		// and 3 give "Get 3".
		return (text.EndsWith(" ") || text.EndsWith("x")) ? text + value : text + " " + value;
	}
}
