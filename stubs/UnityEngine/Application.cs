// Stand-in for Unity's engine (UnityEngine): application settings, URL opening, quitting and the log event.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        public static int targetFrameRate { get; set; } = -1;

        public static bool isPlaying => true;

        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;

        /// <summary>
        /// Only logs the address, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>
        /// Raises quitting but leaves the host running, unlike Unity, which then closes the player.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }
}
