// Stand-in for the Unity engine (namespace UnityEngine): Application, Time, Screen, Resources,
// PlayerPrefs, Random, Mathf and Handheld, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Always false here; Unity gives true when running in the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isLoadingLevel { get { return Engine.pendingLevel != null || Engine.pendingAdditive.Count > 0; } }

        // Every object not kept by DontDestroyOnLoad goes at the end of the frame, then the scene is built.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void LoadLevelAdditive(string name) { Engine.pendingAdditive.Add(name); }

        public static void Quit()
        {
            Engine.quit = true;
            // Only sets a flag and logs here; Unity closes the running application.
            Engine.log("quit");
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        /// <summary>
        /// A fixed frame length, and read-only here; Unity lets fixedDeltaTime be set.
        /// </summary>
        public static float fixedDeltaTime { get { return Engine.FRAME; } }
        public static float timeScale = 1;

        internal static void Reset()
        {
            time = deltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0;
            timeScale = 1;
        }

        internal static void Advance()
        {
            deltaTime = Engine.FRAME * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            // Advances by one frame length here, not by wall-clock time as in Unity.
            realtimeSinceStartup += Engine.FRAME;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static int sleepTimeout;

        /// <summary>
        /// fullscreen is ignored here; Unity applies it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    // The game's art is missing: every path gives a blank placeholder, kept per path like an asset.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static Object Load(string path)
        {
            if (!cache.TryGetValue(path, out Object asset))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                asset = path.StartsWith("Prefabs/") ? Placeholder(name, path.StartsWith("Prefabs/Cars/")) : new Texture { name = name };
                cache[path] = asset;
            }
            return asset;
        }

        // A prefab with the built-in parts the scripts ask for; cars also get a Rigidbody and the
        // child parts looked up by name.
        static GameObject Placeholder(string name, bool car)
        {
            GameObject prefab = new GameObject(name, true);
            prefab.Attach(new MeshRenderer());
            prefab.Attach(new AudioSource());
            prefab.Attach(new BoxCollider());
            if (car)
            {
                prefab.Attach(new Rigidbody());
                foreach (string part in new[] { "Plane002", "guong", "guong001" })
                {
                    GameObject child = new GameObject(part, true);
                    child.Attach(new MeshRenderer());
                    child.transform.SetParent(prefab.transform);
                }
            }
            return prefab;
        }
    }

    // Kept in a plain text file, one key=value a line.
    public static class PlayerPrefs
    {
        static string path;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal static void Open(string file)
        {
            path = file;
            values.Clear();
            if (file != null && File.Exists(file))
                foreach (string line in File.ReadAllLines(file).Where(l => l.Contains('=')))
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

        public static void Save()
        {
            if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Random
    {
        static int currentSeed = Environment.TickCount;
        static System.Random random = new System.Random(currentSeed);

        public static int seed
        {
            get { return currentSeed; }
            set { currentSeed = value; random = new System.Random(value); }
        }

        // max excluded
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        // max included
        public static float Range(float min, float max) { return min + random.Next(0, 1 << 24) / (float)((1 << 24) - 1) * (max - min); }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }

    public static class Handheld
    {
        /// <summary>
        /// Logs here instead of vibrating the device as Unity does.
        /// </summary>
        public static void Vibrate() { Engine.log("vibrate"); }
    }
}
