// Stand-in for the Unity engine (Time): not the engine itself, only what the project calls.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;

        internal static void Advance(float delta)
        {
            unscaledDeltaTime = delta;
            deltaTime = delta * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }
}
