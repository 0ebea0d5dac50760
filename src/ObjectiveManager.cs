/*
 * Finds the children Obj1 to Obj3 and initialises each with its 1-based index. During play it
 * marks newly met objectives and shows a mini popup for each one, using its 0-based position in
 * the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectiveManager : MonoBehaviour {

	public List<Objective> objectives = new List<Objective>();

	public void Init()
	{
		objectives.Clear();
		for (int i = 1; i <= 3; i++)
		{
			Objective obj = transform.Find("Obj" + i).GetComponent<Objective>();
			obj.Init(i);
			objectives.Add(obj);
		}
	}

	public void CheckObjectives()
	{
		for (int i = 0; i < objectives.Count; i++)
		{
			if (!objectives[i].completed && objectives[i].IsDone(false))
			{
				objectives[i].completed = true;
				R.get.menu.ShowMiniObj(i);
			}
		}
	}
}
