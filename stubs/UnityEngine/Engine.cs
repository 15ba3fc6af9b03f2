// Stand-in for the Unity engine (not rebuilt): screen, input, saved preferences, log and scene loading.
using System.Globalization;

namespace UnityEngine
{
    public static class Screen
    {
        // Set by the start or a test; 1200 x 800 otherwise.
        public static int width = 1200;
        public static int height = 800;
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        static bool buttonDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;

        // Stand-in only: the start or a test presses (true) and releases (false) the left button.
        public static void SetMouseButtonDown(bool down) => buttonDown = down;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        // Stand-in only: names the file that keeps the values between launches and reads what it
        // holds, one "type key value" line each. Without it the values stay in memory.
        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : [])
            {
                var part = line.Split(' ', 3);
                values[Uri.UnescapeDataString(part[1])] = part[0] switch
                {
                    "int" => int.Parse(part[2], CultureInfo.InvariantCulture),
                    "float" => float.Parse(part[2], CultureInfo.InvariantCulture),
                    _ => Uri.UnescapeDataString(part[2]),
                };
            }
        }

        public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;
        public static float GetFloat(string key) => values.GetValueOrDefault(key) is float value ? value : 0;
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";

        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();

        // Writes the values to the named file, as Unity does when the game quits.
        public static void Save()
        {
            if (file == null)
            {
                return;
            }
            File.WriteAllLines(file, values.Select(pair => pair.Value switch
            {
                int i => $"int {Uri.EscapeDataString(pair.Key)} {i.ToString(CultureInfo.InvariantCulture)}",
                float f => $"float {Uri.EscapeDataString(pair.Key)} {f.ToString(CultureInfo.InvariantCulture)}",
                _ => $"string {Uri.EscapeDataString(pair.Key)} {Uri.EscapeDataString((string)pair.Value)}",
            }));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string loadedLevelName;

        // Scenes are not written: loading one unloads the objects of the current one.
        public static void LoadLevel(string name)
        {
            GameObject.scene.Clear();
            loadedLevelName = name;
        }
    }
}
