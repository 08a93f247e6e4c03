// Stand-in for the Unity engine: time, input, log, application, scenes, JSON and resources.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        None,
        Space,
        C,
        M,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);

        // The arrow keys, -1, 0 or 1.
        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? Axis(KeyCode.LeftArrow, KeyCode.RightArrow)
            : axisName == "Vertical" ? Axis(KeyCode.DownArrow, KeyCode.UpArrow) : 0;

        /// <summary>
        /// Returns the new value at once, while Unity's default axes ease toward it over a few
        /// frames.
        /// </summary>
        private static float Axis(KeyCode negative, KeyCode positive) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        private static string dataPath;

        public static string loadedLevelName => Engine.sceneName;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        /// <summary>
        /// Only raises a flag, where Unity's Quit closes the player.
        /// </summary>
        public static void Quit() => Engine.QuitCalled = true;

        // Settable here, so that tests can use a temporary folder.
        public static string persistentDataPath
        {
            get
            {
                dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorvoNia");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Also writes public properties, which Unity's JsonUtility leaves out.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        // Malformed text throws ArgumentException, as in Unity.
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }

    // Finds a file by name under Resources/ beside the program.
    public static class Resources
    {
        /// <summary>
        /// Gives an empty T that carries only the name, not the file's content as Unity would load
        /// it.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0;
            return found ? new T { name = path } : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // LoadScene replaces the scene at the end of this frame, LoadSceneAsync a frame later.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadLater(sceneName, 0);
        public static void LoadSceneAsync(string sceneName) => Engine.LoadLater(sceneName, 1);
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
