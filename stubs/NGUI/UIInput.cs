// Stands in for NGUI's UIInput.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    [SerializeField] protected string mValue = "";

    /// <summary>
    /// Stored only; NGUI also runs its change handlers.
    /// </summary>
    public string value { get { return mValue; } set { mValue = value ?? ""; } }
}
