// Stand-in for NGUI's UIButton: holds its state sprites and isEnabled, and shows them on its target's UISprite.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public GameObject tweenTarget;
    string mNormalSprite, mHoverSprite;
    bool mIsEnabled = true;

    UISprite sprite
    {
        get { GameObject go = tweenTarget != null ? tweenTarget : gameObject; return go.GetComponent<UISprite>(); }
    }

    // The normal state shows normalSprite; while enabled the target sprite's current name is the normal one.
    public string normalSprite
    {
        get { UISprite s = sprite; return (s != null && isEnabled && !string.IsNullOrEmpty(s.spriteName)) ? s.spriteName : mNormalSprite; }
        set { mNormalSprite = value; Show(); }
    }
    public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; } }

    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set { if (mIsEnabled == value) return; mIsEnabled = value; Show(); }
    }

    void Show()
    {
        UISprite s = sprite;
        if (s == null) return;
        if (string.IsNullOrEmpty(mNormalSprite) && mIsEnabled == false) mNormalSprite = s.spriteName;
        if (mIsEnabled && !string.IsNullOrEmpty(mNormalSprite)) s.spriteName = mNormalSprite;
    }
}
