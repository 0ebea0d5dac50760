/*
 * Draws yellow gizmos over the world-space bounds of each listed transform's BoxCollider, either
 * as wire outlines or as solid boxes depending on the toggle.
 */
using UnityEngine;
using System.Collections.Generic;

//this Scripts show analytically, wether you have selected wire frame or solid cube
[ExecuteInEditMode]
public class ShowBoxColliderBounds : MonoBehaviour {

	[Header("Gizmo type ---------------------")]
	[Tooltip ("True for wired debug and false for whole cube mesh debug")]
	public bool T_wired_F_whole_Cube;

	[Header("")]
	[Header("List of Transforms to debug ---------------------")]
	[Tooltip ("List of boxes to debug box collider bounds")]
	public List<Transform> _boxesToDebug = new List<Transform>();

	void OnDrawGizmos()
	{

		Gizmos.color = Color.yellow;

		if (T_wired_F_whole_Cube)
		{
			foreach (Transform t in _boxesToDebug)
			{
				// Empty or destroyed list slots are skipped, and every remaining entry must carry
				// a BoxCollider.
				if (t != null)
				{
					Gizmos.DrawWireCube(t.GetComponent <BoxCollider>().bounds.center, t.GetComponent <BoxCollider>().bounds.size);

				}
				
			}
		}

		// This is the exact opposite of the first test, so each pass uses only one drawing style.
		if (!T_wired_F_whole_Cube)
		{
			
			foreach (Transform t in _boxesToDebug)
			{
				if (t != null)
				{
					Gizmos.DrawCube(t.GetComponent <BoxCollider>().bounds.center, t.GetComponent <BoxCollider>().bounds.size);
				}


			}
		}




	}
}
