// Stand-in for the Unity engine (namespace UnityEngine): the player's input, fed by the host a
// frame at a time (SetKey, SetTouch, acceleration). A touch also moves the mouse, as on a device.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, Escape, Space, A, C, H, M, LeftArrow, RightArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position; // origin at the bottom left
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static Touch? touch;
        public static Vector3 acceleration;

        internal static void Reset()
        {
            held.Clear();
            released.Clear();
            touch = null;
            acceleration = Vector3.zero;
        }

        // Host: a key goes down, or comes up in the next frame.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else { held.Remove(key); released.Add(key); }
        }

        // Host: the one touch of the next frame.
        public static void SetTouch(TouchPhase phase, Vector2 position, Vector2 delta)
        {
            touch = new Touch { phase = phase, position = position, deltaPosition = delta };
        }

        internal static bool touchHeld { get { return touch != null && touch.Value.phase != TouchPhase.Ended; } }

        // A touch that began or moved is stationary in the next frame; one that ended is gone.
        internal static void EndFrame()
        {
            released.Clear();
            if (touch == null) return;
            Touch t = touch.Value;
            if (t.phase == TouchPhase.Ended) touch = null;
            else touch = new Touch { phase = TouchPhase.Stationary, position = t.position };
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }

        public static int touchCount { get { return touch == null ? 0 : 1; } }
        public static Touch GetTouch(int index) { return touch.Value; }
        public static Touch[] touches { get { return touch == null ? new Touch[0] : new[] { touch.Value }; } }

        public static bool GetMouseButtonDown(int button) { return touch != null && touch.Value.phase == TouchPhase.Began; }
        public static bool GetMouseButtonUp(int button) { return touch != null && touch.Value.phase == TouchPhase.Ended; }
        public static bool GetMouseButton(int button) { return touchHeld; }
        public static Vector3 mousePosition { get { return touch == null ? Vector3.zero : (Vector3)touch.Value.position; } }
    }
}
