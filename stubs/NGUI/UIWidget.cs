// Stands in for NGUI's UIWidget.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    /// <summary>
    /// Setting width or height here never resizes a BoxCollider. NGUI does that when this flag is
    /// set.
    /// </summary>
    public bool autoResizeBoxCollider = false;

    public Color color { get { return mColor; } set { mColor = value; } }

    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

    public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
    public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }
    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot == value) return;
            Vector2 before = PivotOffset(mPivot);
            Vector2 after = PivotOffset(value);
            mPivot = value;
            // NGUI keeps the corners in place.
            Transform t = transform;
            Vector3 shift = new Vector3((after.x - before.x) * mWidth, (after.y - before.y) * mHeight, 0f);
            t.localPosition += t.localRotation * Vector3.Scale(t.localScale, shift);
        }
    }

    public static Vector2 PivotOffset(Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == Pivot.Top || pv == Pivot.Center || pv == Pivot.Bottom) v.x = 0.5f;
        else if (pv == Pivot.TopRight || pv == Pivot.Right || pv == Pivot.BottomRight) v.x = 1f;
        if (pv == Pivot.Left || pv == Pivot.Center || pv == Pivot.Right) v.y = 0.5f;
        else if (pv == Pivot.TopLeft || pv == Pivot.Top || pv == Pivot.TopRight) v.y = 1f;
        return v;
    }

    // as NGUI does
    public virtual void MakePixelPerfect()
    {
        Transform t = transform;
        Vector3 pos = t.localPosition;
        t.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
        Vector3 ls = t.localScale;
        t.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
    }
}
