// Stands in for NGUI's UIProgressBar.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    [SerializeField] protected float mValue = 1f;

    /// <summary>
    /// Setting value here only stores it clamped; NGUI also redraws the bar and raises onChange.
    /// </summary>
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }

    public float alpha
    {
        get
        {
            if (foregroundWidget != null) return foregroundWidget.alpha;
            if (backgroundWidget != null) return backgroundWidget.alpha;
            return 1f;
        }
        set
        {
            if (foregroundWidget != null) foregroundWidget.alpha = value;
            if (backgroundWidget != null) backgroundWidget.alpha = value;
        }
    }
}
