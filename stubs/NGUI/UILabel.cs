// Stand-in for NGUI's UILabel and UIFont: a label holds its text, font size and bitmap font.
using UnityEngine;

public class UIFont : MonoBehaviour { }

public class UILabel : UIWidget
{
    string mText = "";
    int mFontSize = 16;
    UIFont mFont;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); } }
    public UIFont bitmapFont { get { return mFont; } set { mFont = value; } }
}
