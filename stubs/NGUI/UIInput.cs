// Stand-in for NGUI's UIInput: keeps the typed text.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    [SerializeField] protected string mValue = "";

    public string value { get { return mValue; } set { mValue = value ?? ""; } }
}
