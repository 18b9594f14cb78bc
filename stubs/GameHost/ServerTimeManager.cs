// Stand-in for the game's QuaviNor.ServerTimeManager: the server clock, in local time. The host (a test or the example) sets
// it; each frame moves it on by the frame's delta.
using System;
using UnityEngine;

namespace QuaviNor
{
    public partial class ServerTimeManager
    {
        public static ServerTimeManager Instance { get; private set; } = new ServerTimeManager();

        static ServerTimeManager()
        {
            Frames.Clock += delta => Instance.CurrentServerTime = Instance.CurrentServerTime.AddSeconds(delta);
            Frames.Resetting += () => Instance = new ServerTimeManager();
        }

        public DateTime CurrentServerTime = new DateTime(2024, 1, 1, 12, 0, 0, DateTimeKind.Local);
    }
}
