// Stand-in for the Unity engine: Input, answering what the host (the Player) sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly HashSet<int> nextButtonsDown = new HashSet<int>(), nextButtonsUp = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // ---- host API ----
        /// Presses or releases a key; GetKeyDown/GetKeyUp report it during the next frame.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed == held.Contains(key)) return;
            if (pressed) { held.Add(key); nextDown.Add(key); } else { held.Remove(key); nextUp.Add(key); }
        }
        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed == buttons.Contains(button)) return;
            if (pressed) { buttons.Add(button); nextButtonsDown.Add(button); } else { buttons.Remove(button); nextButtonsUp.Add(button); }
        }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetMousePosition(Vector3 position) { mousePosition = position; }
        public static void SetAcceleration(Vector3 value) { acceleration = value; }

        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            down.UnionWith(nextDown); up.UnionWith(nextUp);
            nextDown.Clear(); nextUp.Clear();
            buttonsDown.Clear(); buttonsUp.Clear();
            buttonsDown.UnionWith(nextButtonsDown); buttonsUp.UnionWith(nextButtonsUp);
            nextButtonsDown.Clear(); nextButtonsUp.Clear();
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        /// <summary>
        /// An axis that was never set gives 0 here, where Unity throws for an axis not set up in
        /// the Input Manager; values are also returned exactly as set, with no smoothing.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; private set; }
        /// <summary>
        /// Settable here, while Unity's Input.deviceOrientation is read-only.
        /// </summary>
        public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.Unknown;
        public static bool multiTouchEnabled { get; set; } = true;
    }
}
