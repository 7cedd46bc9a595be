// Stand-in for the Unity engine (namespace UnityEngine): the immediate-mode GUI. Nothing is
// rendered: each pass keeps a list of what it drew, on the screen in pixels, for the host to print.
// A touch that ends is a click, taken back through the matrix, windows, groups and scroll views.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;

        public GUIStyle() { }
        public GUIStyle(string styleName) : this(styleName == "button" ? GUI.skin.button : GUI.skin.label) { }
        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            fontSize = other.fontSize;
        }
    }

    public class GUISkin
    {
        public Font font;
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle { alignment = TextAnchor.MiddleCenter };
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            Vector3 pivot = GUI.Unclip(pivotPoint);
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }

    public class Event
    {
        public static Event current { get; } = new Event();

        // The pointer in the coordinates of what is being drawn.
        public Vector2 mousePosition { get { return GUI.Local(); } }
    }

    // One item a GUI pass drew: its kind, texture name or text, and rectangle on the screen.
    public class GuiItem
    {
        public string kind, text;
        public int x, y, width, height;
        public float alpha;

        public override string ToString()
        {
            return kind + (text == null ? "" : " " + text) + " " + x + "," + y + " " + width + "x" + height + (alpha < 1 ? " alpha " + alpha.ToString("0.##") : "");
        }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();
        // What the last GUI pass drew, in order.
        public static List<GuiItem> drawn { get; private set; } = new List<GuiItem>();

        static readonly Rect everywhere = new Rect(-1e6f, -1e6f, 2e6f, 2e6f);
        static readonly Stack<(Vector2, Rect)> stack = new Stack<(Vector2, Rect)>();
        static Vector2 offset;
        static Rect clip = everywhere;
        static bool clickUsed;

        internal static void Reset()
        {
            skin = new GUISkin();
            drawn = new List<GuiItem>();
        }

        internal static void BeginPass()
        {
            drawn = new List<GuiItem>();
            clickUsed = false;
        }

        // Each script's OnGUI starts with a plain matrix and colour.
        internal static void BeginScript()
        {
            matrix = Matrix4x4.identity;
            color = Color.white;
            stack.Clear();
            offset = Vector2.zero;
            clip = everywhere;
        }

        internal static Vector2 Unclip(Vector2 p) { return p + offset; }

        static Rect Shift(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }

        static Vector2 Pointer()
        {
            Vector2 screen = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            return matrix.inverse.MultiplyPoint3x4(screen);
        }

        internal static Vector2 Local() { return Pointer() - offset; }

        static void Record(string kind, string text, Rect r)
        {
            Rect visible = Rect.Intersect(clip, Shift(r));
            if (visible.width <= 0 || visible.height <= 0) return;
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (Vector2 corner in new[] { new Vector2(visible.x, visible.y), new Vector2(visible.xMax, visible.y), new Vector2(visible.x, visible.yMax), new Vector2(visible.xMax, visible.yMax) })
            {
                Vector3 p = matrix.MultiplyPoint3x4(corner);
                minX = Math.Min(minX, p.x); minY = Math.Min(minY, p.y); maxX = Math.Max(maxX, p.x); maxY = Math.Max(maxY, p.y);
            }
            drawn.Add(new GuiItem { kind = kind, text = text, x = (int)MathF.Round(minX), y = (int)MathF.Round(minY), width = (int)MathF.Round(maxX - minX), height = (int)MathF.Round(maxY - minY), alpha = color.a });
        }

        // True once a frame, for the first button under the point where a touch ended.
        static bool Clicked(Rect r)
        {
            if (clickUsed || !Input.GetMouseButtonUp(0)) return false;
            Vector2 p = Pointer();
            clickUsed = clip.Contains(p) && Shift(r).Contains(p);
            return clickUsed;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null) Record("texture", image.name, position);
        }

        public static void Label(Rect position, string text) { Record("label", "\"" + text + "\"", position); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Record("button", image == null ? "" : image.name, position);
            return Clicked(position);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Record("button", "\"" + text + "\"", position);
            return Clicked(position);
        }

        // The function draws inside the window's rectangle, in its coordinates.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Record("window", null, clientRect);
            Push(clientRect, Vector2.zero);
            func(id);
            End();
            return clientRect;
        }

        public static void FocusWindow(int windowID) { }

        public static void BeginGroup(Rect position) { Push(position, Vector2.zero); }
        public static void EndGroup() { End(); }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
        {
            scrollPosition.x = Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
            scrollPosition.y = Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
            Push(position, scrollPosition);
            return scrollPosition;
        }

        public static void EndScrollView() { End(); }

        // Moves what is drawn next to the rectangle, less the scroll, and clips it to the rectangle.
        static void Push(Rect position, Vector2 scroll)
        {
            stack.Push((offset, clip));
            Rect area = Shift(position);
            clip = Rect.Intersect(clip, area);
            offset = new Vector2(area.x - scroll.x, area.y - scroll.y);
        }

        static void End() { (offset, clip) = stack.Pop(); }
    }
}
