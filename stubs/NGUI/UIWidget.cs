// Stand-in for NGUI: the widgets (UIWidget, UILabel, UISprite) and UIFont, as plain state: color, alpha,
// size, text, font size, font and sprite name. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    Color mColor = Color.white;
    int mWidth = 100, mHeight = 100;

    public Color color { get { return mColor; } set { mColor = value; } }
    public float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
    public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }
}

public class UILabel : UIWidget
{
    string mText = "";
    int mFontSize = 16;
    UIFont mFont;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); } }
    public UIFont bitmapFont { get { return mFont; } set { mFont = value; } }
}

public class UISprite : UIWidget
{
    string mSpriteName = "";

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
}

/// <summary>A bitmap font asset; only its identity matters here.</summary>
public class UIFont : MonoBehaviour
{
}
