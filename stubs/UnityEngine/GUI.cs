// Stand-in for the Unity engine: immediate-mode GUI calls that keep their state and draw nothing.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            normal = new GUIStyleState();
        }

        public Font font { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; }
    }

    public class GUISkin
    {
        public GUISkin()
        {
            textField = new GUIStyle();
        }

        public GUIStyle textField { get; set; }
    }

    public static class GUI
    {
        private static GUISkin currentSkin;
        private static string nextControlName = "";
        private static string focusedControl = "";

        public static GUISkin skin
        {
            get { return currentSkin ?? (currentSkin = new GUISkin()); }
            set { currentSkin = value; }
        }

        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image) { }

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return text; }
        public static string TextField(Rect position, string text) { return text; }

        public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style)
        {
            return password;
        }

        public static void SetNextControlName(string name) { nextControlName = name ?? ""; }
        public static void FocusControl(string name) { focusedControl = name ?? ""; }
        public static string GetNameOfFocusedControl() { return focusedControl; }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
    }
}
