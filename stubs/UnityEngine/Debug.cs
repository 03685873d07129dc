// Stands in for UnityEngine.Debug.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Lines are added to EngineHost.Log, not to Unity's console or log file.
        /// </summary>
        static void Write(string line) { EngineHost.Log.Add(line); }
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(Text(message)); }
        public static void LogWarning(object message) { Write("Warning: " + Text(message)); }
        public static void LogError(object message) { Write("Error: " + Text(message)); }
        public static void LogException(Exception exception) { Write("Exception: " + exception); }
    }
}
