// Stand-in for NGUI's UIDragScrollView: lets a drag on its object scroll the scroll view; no dragging here, so it only marks the item.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
}
