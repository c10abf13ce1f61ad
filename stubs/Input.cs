// Stand-in for the Unity engine: input, time, screen, cursor, quality settings, application, log and
// immediate-mode GUI. The host (StandIn.Engine) feeds the input each frame.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Pause, Escape, Space, Delete, BackQuote,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static Vector3 pointer = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        internal static Vector3 pointerDelta;
        internal static string typed = "";

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// A name that matches no key turns into KeyCode.None and so gives false in this stub,
        /// unlike Unity, which throws an ArgumentException for an unknown key name.
        /// </summary>
        public static bool GetKeyDown(string name) { return down.Contains(KeyFromName(name)); }

        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

        public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && GetMouseButtonDown(0); }

        public static bool anyKeyDown { get { return down.Count > 0 || typed.Length > 0; } }
        public static string inputString { get { return typed; } }

        // Read once a frame, at its start: the screen centre while the cursor is locked.
        public static Vector3 mousePosition { get; private set; }

        internal static void NewFrame()
        {
            mousePosition = Cursor.lockState == CursorLockMode.Locked ? new Vector3(Screen.width / 2, Screen.height / 2, 0) : pointer;
        }

        /// <summary>
        /// Horizontal and Vertical jump straight to -1, 0 or 1 from the held keys in this stub,
        /// with none of the smoothing Unity applies. An axis name not listed gives 0, unlike Unity,
        /// which throws.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X": return pointerDelta.x * 0.1f;
                case "Mouse Y": return pointerDelta.y * 0.1f;
                case "Horizontal": return Pair(KeyCode.D, KeyCode.RightArrow) - Pair(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Pair(KeyCode.W, KeyCode.UpArrow) - Pair(KeyCode.S, KeyCode.DownArrow);
                default: return 0;
            }
        }

        static float Pair(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b) ? 1 : 0; }

        // Unity's key names: "a", "1", "`", "space", "left shift", "up"…
        internal static KeyCode KeyFromName(string name)
        {
            if (name == "`") return KeyCode.BackQuote;
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            string plain = name.Replace(" ", "");
            if (plain == "up" || plain == "down" || plain == "left" || plain == "right") plain += "Arrow";
            if (plain.StartsWith("left") || plain.StartsWith("right")) plain = plain.Replace("ctrl", "control");
            return Enum.TryParse(plain, true, out KeyCode key) ? key : KeyCode.None;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 of a second in this stub, unlike Unity, where it is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class QualitySettings
    {
        public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        internal static int level = 5;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = Math.Max(0, Math.Min(names.Length - 1, index)); }
    }

    public static class Application
    {
        internal static string data;
        internal static bool quitRequested;
        public static string dataPath { get { return data ?? System.IO.Path.Combine(Environment.CurrentDirectory, "Assets"); } }
        public static void Quit() { quitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message?.ToString() ?? "Null"); }
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        public static GUISkin skin { get; set; }
        public static bool enabled { get; set; } = true;
        /// <summary>
        /// Returns the text unchanged and draws nothing, so the field can never be edited in this
        /// stub, unlike Unity's GUI.TextField.
        /// </summary>
        public static string TextField(Rect position, string text) { return text; }
    }

    public static class GUILayout
    {
        public static void BeginVertical(params object[] options) { }
        public static void EndVertical() { }
        public static bool Button(string text, params object[] options) { return Engine.ButtonClicked(text); }
    }
}
