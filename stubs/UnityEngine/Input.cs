// Stands in for UnityEngine.Input, fed by EngineHost (SetKey, SetMouseButton, MousePosition).
// A key or button pressed (released) between frames reads as Down (Up) during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>();
        static readonly HashSet<int> pendingDown = new HashSet<int>(), pendingUp = new HashSet<int>();
        static readonly HashSet<int> down = new HashSet<int>(), up = new HashSet<int>();
        const int Mouse = 100000;   // mouse buttons share the sets, offset from the key codes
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

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }
}
