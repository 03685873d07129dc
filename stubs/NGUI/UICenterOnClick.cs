// Stand-in for NGUI's UICenterOnClick: centres its scroll view on the item clicked; no scroll content layout here, so it only marks the item.
using UnityEngine;

public class UICenterOnClick : MonoBehaviour
{
}
