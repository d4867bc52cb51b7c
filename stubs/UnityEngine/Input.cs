// Stand-in for Unity's engine (UnityEngine): Input is state that the host sets; a press lasts one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds input state that the host sets, where presses and button edges last until EndFrame
    /// clears them.
    /// </summary>
    public enum KeyCode { None, Backspace, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        static readonly HashSet<string> keysDown = new HashSet<string>();
        static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];

        public static Vector3 mousePosition;
        public static Vector3 acceleration;

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(Name(key)); }
        /// <summary>
        /// An unknown key name just gives false here, while Unity throws an ArgumentException.
        /// </summary>
        public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
        public static bool GetMouseButtonUp(int button) { return buttonsUp[button]; }

        // Set by the host.
        public static void PressKey(string name) { keysDown.Add(System.Enum.TryParse(name, true, out KeyCode k) ? Name(k) : name); }
        public static void SetMouseButton(int button, bool held)
        {
            if (held && !buttons[button]) buttonsDown[button] = true;
            if (!held && buttons[button]) buttonsUp[button] = true;
            buttons[button] = held;
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            System.Array.Clear(buttonsDown, 0, 3);
            System.Array.Clear(buttonsUp, 0, 3);
        }

        static string Name(KeyCode key)
        {
            switch (key)
            {
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.LeftArrow: return "left";
                case KeyCode.RightArrow: return "right";
                default: return key.ToString().ToLowerInvariant();
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes stay fixed unless the host changes them, whereas Unity reports the real
        /// screen.
        /// </summary>
        public static int width = 800, height = 480;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
