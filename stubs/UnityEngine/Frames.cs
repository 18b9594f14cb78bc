// Stand-in for the Unity player loop and UnityEngine.Time: the example or a test runs frames with a given delta (DESIGN.md item 1).
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float time { get; internal set; }
        public static float unscaledTime { get { return time; } }
        public static float realtimeSinceStartup { get { return time; } }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>
    /// The host loop. Each frame advances the clock, then runs the stand-ins' steps in order:
    /// Clock (host clocks such as server time), Update (components and coroutines), Late (tweens, timers, server replies).
    /// </summary>
    public static class Frames
    {
        public static event Action<float> Clock;
        public static event Action<float> Update;
        public static event Action<float> Late;

        public static void Run(float delta = 1f / 30f)
        {
            Time.deltaTime = delta;
            Time.time += delta;
            Time.frameCount++;
            Clock?.Invoke(delta);
            Update?.Invoke(delta);
            Late?.Invoke(delta);
        }

        public static void Run(int count, float delta = 1f / 30f)
        {
            for (int i = 0; i < count; i++)
                Run(delta);
        }
    }
}
