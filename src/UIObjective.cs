/*
 * Only links an objective's label to its yes and no check sprites.
 */
using UnityEngine;

public class UIObjective : MonoBehaviour {
	public UILabel labelObjective;
	public UISprite checkYes;
	public UISprite checkNo;
}
