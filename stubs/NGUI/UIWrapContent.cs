// Stand-in for NGUI's UIWrapContent: keeps its item size and index range (the game lays its items out itself).
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public int maxIndex = 0;
}
