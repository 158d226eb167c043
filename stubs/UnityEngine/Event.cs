// Stand-in for the Unity engine: the IMGUI event that OnGUI reads, made by the engine from the mouse.
using System;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseDrag = 3, Repaint = 7,
        [Obsolete("Use MouseDown instead.")] mouseDown = 0,
    }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type { get; internal set; }
        public int button { get; internal set; }
        public Vector2 mousePosition { get; internal set; }
    }
}
