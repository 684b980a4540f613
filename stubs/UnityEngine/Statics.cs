// Stand-in for the game engine (not the engine): Time, Input, Application, PlayerPrefs and Debug,
// read from and written to the state that Host keeps.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        // Host.Step x timeScale, set at the start of each frame.
        public static float deltaTime { get; internal set; }

        public static float time => (float)Host.time;

        public static float timeScale { get; set; } = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    // Touches and released keys last one frame; axes and buttons stay until the host changes them.
    public static class Input
    {
        public static Touch[] touches => Host.touches.ToArray();

        public static int touchCount => Host.touches.Count;

        public static Touch GetTouch(int index) => Host.touches[index];

        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var value) ? value : 0;

        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;

        public static bool GetKeyUp(string name) => Host.keysUp.Contains(name);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static string loadedLevelName { get; internal set; }

        // The load takes effect at the end of the frame.
        public static void LoadLevel(int index) => Host.LoadLevel(index);

        public static void LoadLevel(string name)
        {
            int index = Host.BuildList.FindIndex(s => s.name == name);
            if (index < 0) Host.Error($"Scene '{name}' is not in the build list");
            else Host.LoadLevel(index);
        }

        public static void Quit()
        {
            Host.Print("Quit");
            Host.HasQuit = true;
        }

        public static void OpenURL(string url) => Host.Print("Open URL: " + url);
    }

    // Kept in memory while the program runs.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString() ?? "Null");
    }
}
