// Stand-in for Unity's Application, Time, Debug, Screen, SystemInfo and Input: values the host sets
// (paths, version, network state, keys) and a console for Debug.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum KeyCode { None = 0, Escape = 27 }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Fixed at LinuxPlayer here, and isEditor above is always false, whereas Unity reports the
        /// platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string dataPath { get; set; }
        static string _streaming;
        public static string streamingAssetsPath { get { return _streaming ?? dataPath + "/StreamingAssets"; } set { _streaming = value; } }
        public static string persistentDataPath { get; set; }
        public static string temporaryCachePath { get; set; }
        public static string version { get; set; } = "1.0";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>Where the host records the URLs the app opens.</summary>
        public static event Action<string> URLOpened;

        /// <summary>
        /// Only logs and sets Engine.QuitRequested, which the host has to act on; Unity closes the
        /// player itself and ignores the call in the Editor.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
        /// <summary>
        /// Only logs and raises URLOpened; Unity hands the URL to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); URLOpened?.Invoke(url); }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt) { deltaTime = dt; time += dt; frameCount++; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = Environment.MachineName;
    }

    public static class Input
    {
        static KeyCode _down, _next;
        /// <summary>The host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) { _next = key; }
        public static bool GetKeyDown(KeyCode key) { return _down == key && key != KeyCode.None; }
        internal static void BeginFrame() { _down = _next; _next = KeyCode.None; }
        internal static void EndFrame() { _down = KeyCode.None; }
    }

    public static class Debug
    {
        /// <summary>Where the lines go; the host writes them to its console.</summary>
        public static Action<string> Sink = Console.WriteLine;
        public static void Log(object message) { Sink(message?.ToString() ?? "Null"); }
        public static void LogError(object message) { Sink("Error: " + message); }
        public static void LogException(Exception e) { Sink("Exception: " + e); }
    }
}
