// Stands in for NGUI's UIDragScrollView (a marker here).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
}
