// Stand-in for NGUI's UIPanel: a panel holds the alpha of the widgets below it.
using UnityEngine;

public class UIPanel : UIRect
{
    float mAlpha = 1f;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}
