// Stand-in for UnityEngine.MonoBehaviour: Awake/OnEnable/Start/Update/OnDisable/OnDestroy (any visibility, found by name as
// Unity does) at the Unity moments, and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool enabledState;
        [NonSerialized] internal bool started;

        internal bool Live
        {
            get { return !destroyed && !dying && owner != null && owner.InScene && owner.activeInHierarchy; }
        }

        /// <summary>Runs the first step at once; later steps run on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            if (!Live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            Hierarchy.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in Hierarchy.coroutines)
                if (c.owner == this && c.routine == routine)
                    c.Stop();
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
                routine.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Hierarchy.coroutines)
                if (c.owner == this)
                    c.Stop();
        }

        internal override void OnEnabledChanged()
        {
            RefreshState();
        }

        /// <summary>Brings the callbacks up to date with the object's state: Awake once when first live, then OnEnable/OnDisable.</summary>
        internal void RefreshState()
        {
            if (destroyed)
                return;
            if (Live && !awoken)
            {
                awoken = true;
                Hierarchy.Call(this, "Awake");
            }
            bool on = Live && enabled && awoken;
            if (on && !enabledState)
            {
                enabledState = true;
                Hierarchy.Call(this, "OnEnable");
            }
            else if (!on && enabledState)
            {
                enabledState = false;
                Hierarchy.Call(this, "OnDisable");
            }
            if (!Live)
                StopAllCoroutines();
        }

        internal void OnDestroyed()
        {
            StopAllCoroutines();
            if (awoken)
                Hierarchy.Call(this, "OnDestroy");
        }
    }
}
