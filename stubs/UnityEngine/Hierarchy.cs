// Stand-in for the Unity scene and player loop internals: the scene's root objects, running coroutines, and each frame's
// Start, Update and coroutine steps.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Hierarchy
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> callbacks = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal static void AddRoot(GameObject go)
        {
            if (go.isSceneRoot)
                return;
            go.isSceneRoot = true;
            roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            if (!go.isSceneRoot)
                return;
            go.isSceneRoot = false;
            roots.Remove(go);
        }

        /// <summary>After a change that may wake, enable or disable the behaviours of a tree.</summary>
        internal static void Refresh(GameObject go)
        {
            var behaviours = new List<MonoBehaviour>();
            Collect(go, behaviours, true);
            foreach (var b in behaviours)
                b.RefreshState();
        }

        private static void Collect(GameObject go, List<MonoBehaviour> behaviours, bool includeInactive)
        {
            if (!includeInactive && !go.activeSelf)
                return;
            foreach (var c in go.components)
            {
                var b = c as MonoBehaviour;
                if (b != null)
                    behaviours.Add(b);
            }
            foreach (var child in go.transform.children.ToArray())
                Collect(child.owner, behaviours, includeInactive);
        }

        /// <summary>One frame: Start for the behaviours not yet started, Update for all, then the coroutines due.</summary>
        internal static void Step(float delta)
        {
            var behaviours = new List<MonoBehaviour>();
            foreach (var root in roots.ToArray())
                Collect(root, behaviours, false);
            foreach (var b in behaviours)
                if (!b.started && b.enabledState && b.Live)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in behaviours)
                if (b.started && b.enabledState && b.Live)
                    Call(b, "Update");
            // This frame calls no FixedUpdate or LateUpdate, unlike Unity's player loop, which
            // calls them for each live, enabled behaviour that has them.
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.lastFrame != Time.frameCount && c.Ready(delta))
                    c.Step();
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Reset()
        {
            foreach (var root in roots)
                root.isSceneRoot = false;
            roots.Clear();
            foreach (var c in coroutines)
                c.Stop();
            coroutines.Clear();
        }

        /// <summary>Calls a behaviour's message method (Awake, Update...) if its class has one; an exception is logged, as Unity does.</summary>
        internal static void Call(MonoBehaviour behaviour, string message)
        {
            var key = new KeyValuePair<Type, string>(behaviour.GetType(), message);
            MethodInfo method;
            if (!callbacks.TryGetValue(key, out method))
            {
                for (var type = key.Key; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                callbacks[key] = method;
            }
            if (method == null)
                return;
            try
            {
                // A message method that returns IEnumerator, such as a coroutine Start, is only
                // invoked here and the iterator it returns is dropped, unlike Unity, which runs
                // such a Start as a coroutine.
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
