// Stands in for NGUI's UIButton; only the normal state is shown.
using UnityEngine;

/// <summary>
/// Hover, pressed and disabled settings are kept but never applied here, unlike NGUI's button.
/// </summary>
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
