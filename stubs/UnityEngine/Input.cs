// Stands in for the Unity engine: input, as the host sets it for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
        P,
        Space
    }

    public class Compass
    {
        public Vector3 rawVector;
    }

    /// <summary>
    /// The host names the keys and mouse buttons held in this frame by Unity's names ("m", "space",
    /// "mouse 0", "joystick 1 button 1"); down and up follow from this frame and the last.
    /// </summary>
    public static class Input
    {
        static HashSet<string> _next = new HashSet<string>(), _held = new HashSet<string>(), _last = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration;
        public static Compass compass = new Compass();

        /// <summary>The keys held from the next frame on.</summary>
        public static void SetHeld(params string[] names)
        {
            _next = new HashSet<string>(names);
        }

        internal static void BeginFrame()
        {
            _last = _held;
            _held = new HashSet<string>(_next);
        }

        public static bool GetKey(string name) { return _held.Contains(name); }

        public static bool GetKeyDown(string name) { return _held.Contains(name) && !_last.Contains(name); }

        public static bool GetKeyUp(string name) { return !_held.Contains(name) && _last.Contains(name); }

        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLower()); }

        public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }

        public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }

        public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse " + button); }

        public static float GetAxisRaw(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }
}
