// Stand-in for Unity's engine: the player log, time, input, the screen, the application,
// PlayerPrefs and JsonUtility.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Time
    {
        public static float deltaTime => PlayerLoop.frameTime;
        public static float time => PlayerLoop.frame * PlayerLoop.frameTime;
        public static float timeSinceLevelLoad => (PlayerLoop.frame - PlayerLoop.loadFrame) * PlayerLoop.frameTime;
    }

    public enum KeyCode
    {
        Space, W, P, Alpha0, Alpha1, Alpha2, Alpha3, Alpha8, Alpha9, LeftArrow, RightArrow
    }

    /// <summary>
    /// The devices; the host sets them. A key, button or mouse "down" lasts one frame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool mouseDown;
        static bool fireDown;
        static float axis;
        static string[] joysticks = new string[0];

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKey(KeyCode key) => held.Contains(key) || down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? axis : 0f;
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && fireDown;
        public static string[] GetJoystickNames() => joysticks;

        public static void PressKey(KeyCode key) => down.Add(key);
        public static void HoldKey(KeyCode key) => held.Add(key);
        public static void ReleaseKey(KeyCode key) => held.Remove(key);
        public static void MoveMouse(float x) => mousePosition = new Vector3(x, 0f, 0f);
        public static void Click() => mouseDown = true;
        public static void SetAxis(float value) => axis = value;
        public static void Fire() => fireDown = true;
        public static void SetJoystickNames(string[] names) => joysticks = names;

        internal static void EndFrame()
        {
            down.Clear();
            mouseDown = false;
            fireDown = false;
        }

        internal static void Reset()
        {
            EndFrame();
            held.Clear();
            axis = 0f;
            joysticks = new string[0];
            mousePosition = new Vector3(0f, 0f, 0f);
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 800;
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "DefaultCompany", "Game");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(string name)
        {
            int index = PlayerLoop.SceneIndex(name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' is not in the build list");
                return;
            }
            PlayerLoop.RequestLoad(index);
        }

        public static void Quit()
        {
            PlayerLoop.quit = true;
        }
    }

    /// <summary>
    /// Settings kept as lines of "kind key value" in a file under persistentDataPath.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, (string kind, string value)> prefs;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, (string kind, string value)> Prefs()
        {
            // The folder is looked up once a call, as the environment may point it elsewhere.
            string path = FilePath;
            if (prefs == null || loadedFrom != path)
            {
                prefs = new Dictionary<string, (string, string)>();
                loadedFrom = path;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] parts = line.Split(' ');
                        prefs[parts[1]] = (parts[0], parts[2]);
                    }
                }
            }
            return prefs;
        }

        internal static void Unload()
        {
            prefs = null;
        }

        static void Set(string kind, string key, string value)
        {
            Prefs()[key] = (kind, value);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, (string kind, string value)> pref in prefs)
            {
                lines.Add(pref.Value.kind + " " + pref.Key + " " + pref.Value.value);
            }
            File.WriteAllLines(loadedFrom, lines);
        }

        static string Get(string kind, string key)
        {
            return Prefs().TryGetValue(key, out (string kind, string value) pref) && pref.kind == kind ? pref.value : "0";
        }

        public static int GetInt(string key) => int.Parse(Get("int", key), CultureInfo.InvariantCulture);
        public static float GetFloat(string key) => float.Parse(Get("float", key), CultureInfo.InvariantCulture);
        public static void SetInt(string key, int value) => Set("int", key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set("float", key, value.ToString("R", CultureInfo.InvariantCulture));
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
