// Stand-in for NGUI's UISprite: a widget showing a sprite of the atlas, known by its name.
using UnityEngine;

public class UISprite : UIWidget
{
    string mSpriteName;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}
