// Stands in for NGUI's UIScrollView (no content bounds or dragging).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }

    public Movement movement = Movement.Horizontal;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        // Unlike NGUI, no content moves here; only the bars change.
        if (!updateScrollbars) return;
        if (horizontalScrollBar != null) horizontalScrollBar.value = x;
        if (verticalScrollBar != null) verticalScrollBar.value = y;
    }

    // NGUI's default content pivot is the top left.
    public void ResetPosition()
    {
        if (!isActiveAndEnabled) return;
        SetDragAmount(0f, 0f, true);
    }
}
