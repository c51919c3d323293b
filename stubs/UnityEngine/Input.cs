// Stand-in for the Unity 4 engine (UnityEngine): touch, key, mouse and gyro input.
// The host sets the input for the next frame (Press, Touch, Click); it is cleared after that frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;

        public Touch(Vector2 position, TouchPhase phase, Vector2 deltaPosition)
        {
            this.position = position;
            this.phase = phase;
            this.deltaPosition = deltaPosition;
        }
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 userAcceleration;
    }

    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>();
        static Touch[] frameTouches = new Touch[0];
        static bool mousePressed;

        public static Touch[] touches { get { return frameTouches; } }
        public static int touchCount { get { return frameTouches.Length; } }
        public static Vector3 mousePosition { get; private set; }
        public static Gyroscope gyro { get; } = new Gyroscope();

        public static bool GetKey(string name) { return keys.Contains(name); }
        public static bool GetKeyDown(string name) { return keys.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mousePressed; }

        /// <summary>Host: a key pressed in the next frame, by its name ("t", "escape").</summary>
        public static void Press(string name) { keys.Add(name); }

        /// <summary>Host: the touches of the next frame.</summary>
        public static void Touch(params Touch[] touches)
        {
            frameTouches = touches;
        }

        /// <summary>Host: a press of the mouse button at a screen point in the next frame.</summary>
        public static void Click(Vector3 point)
        {
            mousePosition = point;
            mousePressed = true;
        }

        internal static bool Clicked { get { return mousePressed; } }

        internal static void EndFrame()
        {
            keys.Clear();
            frameTouches = new Touch[0];
            mousePressed = false;
        }
    }
}
