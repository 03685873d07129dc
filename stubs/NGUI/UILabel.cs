// Stand-in for NGUI's UILabel: a widget that keeps its text (draws nothing).
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] protected string mText = "";

    public string text { get { return mText; } set { mText = value ?? ""; } }
}
