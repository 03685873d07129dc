// Stand-in for NGUI's UIButton (with its UIButtonColor part): colours and sprites for the normal, hover, pressed and disabled
// states. The hover, pressed and disabled ones are kept only: NGUI shows them on the OnHover/OnPress messages its UICamera
// sends or when the button's collider is off, and neither happens here. The normal colour and sprite are applied to the
// widget/sprite on the same object when set and when the button is disabled (at once; NGUI fades the colour over 0.2 s).
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.gray;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    [System.NonSerialized] bool mInitDone;
    [System.NonSerialized] UIWidget mWidget;
    [System.NonSerialized] Color mDefaultColor;
    [System.NonSerialized] string mNormalSprite;

    void Awake() { Init(); }

    // The widget's own colour and sprite (at Awake) are the normal ones until set otherwise.
    void Init()
    {
        if (mInitDone) return;
        mInitDone = true;
        mWidget = GetComponent<UIWidget>();
        mDefaultColor = mWidget != null ? mWidget.color : Color.white;
        UISprite sprite = mWidget as UISprite;
        if (sprite != null) mNormalSprite = sprite.spriteName;
    }

    public Color defaultColor
    {
        get { Init(); return mDefaultColor; }
        set { Init(); mDefaultColor = value; SetNormal(); }
    }

    public string normalSprite
    {
        get { Init(); return mNormalSprite; }
        set { Init(); mNormalSprite = value; SetNormal(); }
    }

    void SetNormal()
    {
        if (mWidget == null) return;
        mWidget.color = mDefaultColor;
        UISprite sprite = mWidget as UISprite;
        if (sprite != null && !string.IsNullOrEmpty(mNormalSprite)) sprite.spriteName = mNormalSprite;
    }

    void OnDisable()
    {
        if (mInitDone) SetNormal();
    }
}
