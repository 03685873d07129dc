// Stands in for NGUI's TweenAlpha.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    [System.NonSerialized] UIRect mRect;

    UIRect rect
    {
        get
        {
            if (mRect == null) mRect = GetComponent<UIRect>();
            if (mRect == null) mRect = GetComponentInChildren<UIRect>();
            return mRect;
        }
    }

    protected override void OnUpdate(float factor) { if (rect != null) rect.alpha = Mathf.Lerp(from, to, factor); }

    public void SetEndToCurrentValue() { to = rect != null ? rect.alpha : 1f; }
}
