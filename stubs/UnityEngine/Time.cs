// Stand-in for Unity's engine (UnityEngine): frame time, simulated by EngineHost.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        // Summed in double, so that 30 frames of 1/30 s make a full second, as in Unity.
        internal static double scaledTime, realTime;

        public static float time => (float)scaledTime;

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;

        public static float realtimeSinceStartup => (float)realTime;

        public static int frameCount { get; internal set; }
    }
}
