// Stand-in for NGUI's UIButton (with its UIButtonColor part): colours and sprites for the normal, hover and pressed states
// (the disabled ones are kept only: NGUI shows them when the button's collider is off, which nothing here does),
// applied to the widget/sprite on the same object when the state changes (at once; NGUI fades the colour over 0.2 s).
// The state follows the OnHover/OnPress messages NGUI's UICamera sends; disabling the button takes it back to normal.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    enum State { Normal, Hover, Pressed }

    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    [System.NonSerialized] bool mInitDone;
    [System.NonSerialized] UIWidget mWidget;
    [System.NonSerialized] Color mDefaultColor;
    [System.NonSerialized] string mNormalSprite;
    [System.NonSerialized] State mState = State.Normal;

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
        set { Init(); mDefaultColor = value; SetState(mState); }
    }

    public string normalSprite
    {
        get { Init(); return mNormalSprite; }
        set { Init(); mNormalSprite = value; SetState(mState); }
    }

    void SetState(State state)
    {
        mState = state;
        if (mWidget == null) return;
        string sp = mNormalSprite;
        switch (state)
        {
            case State.Normal: mWidget.color = mDefaultColor; break;
            case State.Hover: mWidget.color = hover; if (!string.IsNullOrEmpty(hoverSprite)) sp = hoverSprite; break;
            case State.Pressed: mWidget.color = pressed; if (!string.IsNullOrEmpty(pressedSprite)) sp = pressedSprite; break;
        }
        UISprite sprite = mWidget as UISprite;
        if (sprite != null && !string.IsNullOrEmpty(sp)) sprite.spriteName = sp;
    }

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        Init();
        SetState(isOver ? State.Hover : State.Normal);
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        Init();
        SetState(isPressed ? State.Pressed : State.Normal);
    }

    void OnDisable()
    {
        if (mInitDone) SetState(State.Normal);
    }
}
