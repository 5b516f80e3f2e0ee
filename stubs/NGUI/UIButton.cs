// Stand-in for NGUI: UIButton, the state of a button (enabled for input, the sprite it shows at rest and on
// hover). Clicks are delivered by whoever drives the input (the host calls the handlers).
using UnityEngine;

public class UIButton : MonoBehaviour
{
    bool mIsEnabled = true;
    string mNormalSprite, mHoverSprite;

    /// <summary>Whether the button takes input: false when the component is disabled or the button was switched off.</summary>
    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set { mIsEnabled = value; }
    }

    /// <summary>The sprite shown at rest: the object's own UISprite's until set; setting it also shows it.</summary>
    public string normalSprite
    {
        get
        {
            if (mNormalSprite != null) return mNormalSprite;
            UISprite sprite = GetComponent<UISprite>();
            return sprite != null ? sprite.spriteName : null;
        }
        set
        {
            mNormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }

    public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; } }
}
