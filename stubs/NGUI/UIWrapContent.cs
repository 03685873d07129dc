// Stands in for NGUI's UIWrapContent (the game lays its items out).
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public int maxIndex = 0;
}
