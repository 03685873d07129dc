// Stands in for UnityEngine.Input, fed by EngineHost.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>();
        static readonly HashSet<int> pendingDown = new HashSet<int>(), pendingUp = new HashSet<int>();
        static readonly HashSet<int> down = new HashSet<int>(), up = new HashSet<int>();
        const int Mouse = 100000;
        internal static Vector3 mouse;

        internal static void Set(int code, bool isDown)
        {
            if (isDown == held.Contains(code)) return;
            if (isDown) { held.Add(code); pendingDown.Add(code); }
            else { held.Remove(code); pendingUp.Add(code); }
        }
        internal static void SetKey(KeyCode key, bool isDown) { Set((int)key, isDown); }
        internal static void SetMouseButton(int button, bool isDown) { Set(Mouse + button, isDown); }

        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            down.UnionWith(pendingDown); up.UnionWith(pendingUp);
            pendingDown.Clear(); pendingUp.Clear();
        }
        internal static void Clear()
        {
            held.Clear(); pendingDown.Clear(); pendingUp.Clear(); down.Clear(); up.Clear();
            mouse = Vector3.zero;
        }

        public static bool GetKey(KeyCode key) { return held.Contains((int)key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains((int)key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains((int)key); }
        public static bool GetMouseButton(int button) { return held.Contains(Mouse + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(Mouse + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(Mouse + button); }
        public static Vector3 mousePosition { get { return mouse; } }
    }

    /// <summary>
    /// Only three keys are defined here, while Unity's KeyCode has a value for every key, mouse
    /// button and joystick button.
    /// </summary>
    public enum KeyCode { Escape = 27, Space = 32, LeftAlt = 308 }
}
