// Stand-in for the Unity engine's player services (UnityEngine): time, scenes, saved settings,
// Resources, the screen, the log and the input, with only the members that the game's scripts call.
// Input.held is the host's: it says whether the pointer's button is down.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float timeSinceLevelLoad { get { return time - Engine.levelStart; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>The scene switches at the next frame.</summary>
        public static void LoadLevelAsync(string levelName) { Engine.nextScene = levelName; }

        public static void Quit() { Engine.quit = true; }
    }

    /// <summary>Values last for the run.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key) { return Engine.prefs.GetValueOrDefault(key); }

        public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.assets.GetValueOrDefault(path); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public enum ScreenOrientation { Portrait = 1, AutoRotation = 5 }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Debug
    {
        /// <summary>Writes to the player's log, standard error.</summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool held;
        internal static bool wasHeld;

        /// <summary>True only in the frame the button goes down.</summary>
        public static bool GetMouseButtonDown(int button) { return held && !wasHeld; }

        public static bool GetMouseButton(int button) { return held; }
    }
}
