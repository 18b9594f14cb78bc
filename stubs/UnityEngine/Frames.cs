// Stand-in for the Unity player loop and UnityEngine.Time: the example or a test runs frames with a given delta.
using System;

namespace UnityEngine
{
    public static partial class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// The host loop. Each frame advances the clock, then runs the stand-ins' steps in order:
    /// Clock (host clocks such as server time), Update (Start and Update of active behaviours, then coroutines,
    /// then the Update event), Late (tweens, timers, server replies).
    /// </summary>
    public static class Frames
    {
        public static event Action<float> Clock;
        public static event Action<float> Update;
        public static event Action<float> Late;

        /// <summary>Raised by Reset: each stand-in that keeps state clears it.</summary>
        public static event Action Resetting;

        public static void Run(float delta = 1f / 30f)
        {
            Time.deltaTime = delta;
            Time.time += delta;
            Time.frameCount++;
            Clock?.Invoke(delta);
            Hierarchy.Step(delta);
            Update?.Invoke(delta);
            Late?.Invoke(delta);
        }

        public static void Run(int count, float delta = 1f / 30f)
        {
            for (int i = 0; i < count; i++)
                Run(delta);
        }

        /// <summary>
        /// A clean host, as at player start: no scene objects or coroutines, clock at zero, empty PlayerPrefs, and
        /// every stand-in's own state (windows, messages, recorded calls, host data...) cleared. Resources (the
        /// shipped assets and table bytes) and the hooks the DLL set stay.
        /// </summary>
        public static void Reset()
        {
            Hierarchy.Reset();
            PlayerPrefs.DeleteAll();
            Time.deltaTime = 0f;
            Time.time = 0f;
            Time.frameCount = 0;
            Resetting?.Invoke();
        }
    }
}
