// Stand-in for the Unity engine: the log, written to the console while Debug.enabled is true.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool enabled = true;

        public static void Log(object message) { Write("[Log] ", message); }
        /// <summary>
        /// The context object is ignored here; Unity uses it to highlight that object when the
        /// message is selected in the Editor console.
        /// </summary>
        public static void Log(object message, Object context) { Write("[Log] ", message); }
        public static void LogWarning(object message) { Write("[Warning] ", message); }
        public static void LogWarning(object message, Object context) { Write("[Warning] ", message); }
        public static void LogError(object message) { Write("[Error] ", message); }
        public static void LogError(object message, Object context) { Write("[Error] ", message); }

        private static void Write(string prefix, object message)
        {
            if (!enabled) return;
            Console.Out.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }
    }
}
