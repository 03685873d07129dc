// Stands in for NGUI's UIPanel.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    /// <summary>
    /// Always the stored clip range's w (200 by default); NGUI works the height out from the
    /// panel's clipping or the screen size.
    /// </summary>
    public float height { get { return mClipRange.w; } }
}
