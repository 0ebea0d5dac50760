// Stand-in for NGUI's UIButton: holds its state sprites and isEnabled, shows them on its UISprite, and switches its collider with isEnabled.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    string mNormalSprite, mHoverSprite;
    bool mIsEnabled = true;

    UISprite sprite { get { return GetComponent<UISprite>(); } }

    // The normal state shows normalSprite; while enabled its sprite's current name is the normal one.
    public string normalSprite
    {
        get { UISprite s = sprite; return (s != null && isEnabled && !string.IsNullOrEmpty(s.spriteName)) ? s.spriteName : mNormalSprite; }
        set { mNormalSprite = value; Show(); }
    }
    public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; } }

    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set
        {
            if (mIsEnabled == value) return;
            mIsEnabled = value;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            Show();
        }
    }

    void Show()
    {
        UISprite s = sprite;
        if (s == null) return;
        if (string.IsNullOrEmpty(mNormalSprite) && mIsEnabled == false) mNormalSprite = s.spriteName;
        if (mIsEnabled && !string.IsNullOrEmpty(mNormalSprite)) s.spriteName = mNormalSprite;
    }
}
