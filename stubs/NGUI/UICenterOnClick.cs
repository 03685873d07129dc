// Stands in for NGUI's UICenterOnClick (a marker here).
using UnityEngine;

public class UICenterOnClick : MonoBehaviour
{
}
