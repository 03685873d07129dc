// Stands in for UnityEngine.Time (fixed frame step).
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.deltaTime; } }
        public static float unscaledDeltaTime { get { return Engine.unscaledDeltaTime; } }
        public static float time { get { return Engine.time; } }
        public static float unscaledTime { get { return Engine.unscaledTime; } }
        /// <summary>
        /// Unscaled frame time here; Unity's measures wall-clock time.
        /// </summary>
        public static float realtimeSinceStartup { get { return Engine.unscaledTime; } }
        public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
    }
}
