// Stand-in for the host's ILRuntimeMain.ILRuntimeMessager: named messages with a data dictionary, handed to each listener
// of that name at once, in the order added.
using System;
using System.Collections.Generic;

namespace ILRuntimeMain
{
    public static partial class ILRuntimeMessager
    {
        private static readonly Dictionary<string, Action<Dictionary<string, object>>> listeners = new Dictionary<string, Action<Dictionary<string, object>>>();

        static ILRuntimeMessager()
        {
            UnityEngine.Frames.Resetting += listeners.Clear;
        }

        public static void AddListener(string name, Action<Dictionary<string, object>> listener)
        {
            Action<Dictionary<string, object>> current;
            listeners.TryGetValue(name, out current);
            listeners[name] = current + listener;
        }

        public static void RemoveListener(string name, Action<Dictionary<string, object>> listener)
        {
            Action<Dictionary<string, object>> current;
            if (listeners.TryGetValue(name, out current))
                listeners[name] = current - listener;
        }

        public static void Broadcast(string name)
        {
            Broadcast(name, null);
        }

        /// <summary>The callers pass a flag whose meaning they do not show; delivery is the same either way.</summary>
        public static void Broadcast(string name, Dictionary<string, object> data, bool flag)
        {
            Broadcast(name, data);
        }

        public static void Broadcast(string name, Dictionary<string, object> data)
        {
            Action<Dictionary<string, object>> current;
            if (listeners.TryGetValue(name, out current) && current != null)
                current(data);
        }
    }
}
