// Stand-in for the Unity engine: Time, Input (with setters for the host), PlayerPrefs (kept in a
// file), Debug, Application, WaitForSeconds, KeyCode and the Inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        const double frameLength = 1.0 / 60.0;
        static double scaledTime, realTime, fixedBacklog;
        internal static bool inFixedStep;

        public static float timeScale = 1f;
        public static float time { get { return (float)scaledTime; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : (float)(frameLength * timeScale); } }
        /// <summary>
        /// This is fixed at one frame, 1/60 s, and cannot be set. Unity defaults to 0.02 s and lets
        /// it be changed.
        /// </summary>
        public static float fixedDeltaTime { get { return (float)frameLength; } }
        public static float realtimeSinceStartup { get { return (float)realTime; } }

        internal static void Advance()
        {
            realTime += frameLength;
            scaledTime += frameLength * timeScale;
            fixedBacklog += frameLength * timeScale;
        }

        internal static bool TakeFixedStep()
        {
            if (fixedBacklog < frameLength - 1e-9) return false;
            fixedBacklog -= frameLength;
            return true;
        }

        internal static void Reset()
        {
            scaledTime = realTime = fixedBacklog = 0;
            timeScale = 1f;
        }
    }

    public enum KeyCode { None, Space, Escape }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static HashSet<string> thisFrame = new HashSet<string>(), lastFrame = new HashSet<string>();
        static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetButton(string buttonName) { return thisFrame.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return thisFrame.Contains(buttonName) && !lastFrame.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return !thisFrame.Contains(buttonName) && lastFrame.Contains(buttonName); }
        /// <summary>
        /// The value the host set comes back at once, without the smoothing that Unity applies to
        /// keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key); }

        /// <summary>The host holds or releases a button; it counts from the next frame.</summary>
        public static void SetButton(string buttonName, bool down)
        {
            if (down) held.Add(buttonName); else held.Remove(buttonName);
        }

        /// <summary>The host sets an axis; it stays until changed.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        /// <summary>The host presses a key, down for the next frame only.</summary>
        public static void PressKey(KeyCode key) { keysNext.Add(key); }

        internal static void BeginFrame()
        {
            lastFrame = thisFrame;
            thisFrame = new HashSet<string>(held);
            keysNow = keysNext;
            keysNext = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            held.Clear();
            thisFrame.Clear();
            lastFrame.Clear();
            keysNext.Clear();
            keysNow.Clear();
            axes.Clear();
            mousePosition = new Vector3();
        }
    }

    /// <summary>
    /// Kept in the file that the environment variable PLAYERPREFS_FILE names (playerprefs.txt in the
    /// working directory when unset), one key=value a line, and written when the program ends.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string loadedPath;

        static PlayerPrefs()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
        }

        static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

        static Dictionary<string, int> Values()
        {
            if (loadedPath == path) return values;
            loadedPath = path;
            values.Clear();
            if (File.Exists(loadedPath))
            {
                foreach (string line in File.ReadAllLines(loadedPath))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                }
            }
            return values;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            return Values().TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Values()[key] = value; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> entry in Values()) lines.Add(entry.Key + "=" + entry.Value);
            File.WriteAllLines(loadedPath, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>Raised by Quit; the host ends the run on it.</summary>
        public static event Action quitting;

        public static void Quit()
        {
            if (quitting != null) quitting();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped here. Unity keeps them in the attribute's min and max fields for
        /// the Inspector.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
