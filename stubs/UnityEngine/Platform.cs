// A plain stand-in for the Unity engine, not the engine itself: input, screen, application, saved
// prefs, logging and coroutine waits. Own code. Saved data goes to the folder that the environment
// variable UNITY_PERSISTENT_DATA_PATH names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Space, D, U, Alpha9 }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The caller presses, holds and releases keys and makes touches; the next frame reads them.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static void Press(KeyCode key)
        {
            down.Add(key);
            held.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        public static void Touch(float x, float y, TouchPhase phase)
        {
            touches = touches.Append(new Touch { position = new Vector2(x, y), phase = phase }).ToArray();
        }

        internal static void EndFrame()
        {
            down.Clear();
            touches = new Touch[0];
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// The program's own folder, whereas Unity gives the game's data folder.
        /// </summary>
        public static string dataPath => AppContext.BaseDirectory;
        public static string persistentDataPath => Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KiteGame");

        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void CaptureScreenshot(string filename)
        {
            // Writes the file at once from a new screen-sized texture, whereas Unity captures the
            // rendered frame at the end of the frame.
            File.WriteAllBytes(filename, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
        }
    }

    /// <summary>Kept in a file in persistentDataPath, written at each change.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (path != file)
                {
                    file = path;
                    values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Runs on every Set and DeleteAll, whereas Unity writes prefs to disk only on
            // PlayerPrefs.Save or when the application quits.
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        static void Set(string key, IFormattable value)
        {
            Values[key] = value.ToString(null, CultureInfo.InvariantCulture);
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && float.TryParse(v, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
