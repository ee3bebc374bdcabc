// Stand-in for Unity's static services: Time, Random, PlayerPrefs (in memory), Input, Debug
// (to standard error) and SceneManager (scenes the host builds by name).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        // The int form leaves out max.
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        // The float form includes max.
        public static float Range(float min, float max) { return min + (max - min) * generator.Next(0, 16777217) / 16777216f; }
    }

    // Kept in memory; nothing here sets "paid".
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.Error.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // A load replaces the scene at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = Host.buildList[sceneBuildIndex]; }
        public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
    }
}
