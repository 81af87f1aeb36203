// Stand-in for the Unity engine's runtime services (PlayerPrefs, Input, Application, SceneManager,
// Time, Debug, AudioListener): only the members the game's scripts call. PlayerPrefs keeps values in
// memory; OpenURL and Quit are kept in Host.Calls and printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// Save does nothing in this stub, so saved values last only while the process runs; Unity
        /// writes them to disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
        public static int touchCount => Host.Touches.Count;
        public static Touch GetTouch(int index) => new Touch { position = Host.Touches[index] };
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        public static void OpenURL(string url) => Host.Call("Application.OpenURL " + url);
        public static void Quit() => Host.Call("Application.Quit");
    }

    public static class Time
    {
        public static float time => (float)Host.now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Removes every object not kept by DontDestroyOnLoad; the driver then builds the new scene's objects.</summary>
        public static void LoadScene(string sceneName)
        {
            // Objects are removed at once here, in the middle of the current frame; Unity finishes
            // the load in the next frame.
            Host.Unload(g =>
            {
                while (g.transform.parent != null)
                    g = g.transform.parent.gameObject;
                return g.kept;
            });
            Application.loadedLevelName = sceneName;
            Host.Call("SceneManager.LoadScene " + sceneName);
        }
    }
}
