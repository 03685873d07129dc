// Stands in for NGUI's TweenColor.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    [System.NonSerialized] UIWidget mWidget;

    protected override void OnUpdate(float factor)
    {
        if (mWidget == null) mWidget = GetComponent<UIWidget>();
        if (mWidget == null) mWidget = GetComponentInChildren<UIWidget>();
        if (mWidget != null) mWidget.color = Color.Lerp(from, to, factor);
    }
}
