// Stand-in for the Unity engine: the input device. The host sets the mouse, touches, keys and typed text
// before a frame; presses and releases are told from the previous frame's state.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

    public struct Touch
    {
        public Touch(Vector2 position, Vector2 deltaPosition, TouchPhase phase) : this()
        {
            this.position = position; this.deltaPosition = deltaPosition; this.phase = phase;
        }
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], wasHeld = new bool[3];
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>The touches of the coming frame; cleared after it.</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition { get; set; }
        public static string inputString { get; set; } = "";

        public static void SetMouseButton(int button, bool down) { held[button] = down; }
        /// <summary>Presses a key for the coming frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return held[button] && !wasHeld[button]; }
        public static bool GetMouseButtonUp(int button) { return !held[button] && wasHeld[button]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void EndFrame()
        {
            held.CopyTo(wasHeld, 0);
            touches.Clear(); keysDown.Clear(); inputString = "";
        }
        internal static void Reset()
        {
            EndFrame();
            for (int i = 0; i < held.Length; i++) held[i] = wasHeld[i] = false;
            mousePosition = Vector3.zero;
        }
    }
}
