// Stands in for NGUI's UILabel.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] protected string mText = "";

    public string text { get { return mText; } set { mText = value ?? ""; } }
}
