// Stand-in for the Unity engine, not the engine: time, input, saved preferences, JSON, scenes and the
// application, with the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Game time: it advances by a fixed step each frame, times timeScale.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>There is no renderer: the lines are not drawn.</summary>
    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    /// <summary>The host supplies the touches.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    /// <summary>Kept in a file beside the program, so that progress survives a restart.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
            : new Dictionary<string, string>();

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        public static string GetString(string key) => Values.TryGetValue(key, out string value) ? value : "";

        public static void DeleteAll()
        {
            Values.Clear();
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }

    /// <summary>Handed on to System.Text.Json, with public fields included.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Application
    {
        /// <summary>Ends the host's run.</summary>
        public static void Quit() => Engine.quit = true;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scene is loaded at the end of the frame, from what the host registered.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = Engine.names[sceneBuildIndex];
    }
}
