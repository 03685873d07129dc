// Stand-in for NGUI's RealTime: time that ignores Time.timeScale (Unity's unscaled time).
using UnityEngine;

public class RealTime : MonoBehaviour
{
    public static float time { get { return Time.unscaledTime; } }
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
