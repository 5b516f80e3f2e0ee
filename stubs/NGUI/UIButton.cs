// Stand-in for NGUI: UIButton, a button's state (enabled for input, the sprite it shows at rest and on hover)
// and its onClick callbacks, which a click on its collider runs (NGUIEvents) or the host's "click" command.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    bool mIsEnabled = true;
    string mNormalSprite, mHoverSprite;

    static UIButton() { NGUIEvents.Hook(); }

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
