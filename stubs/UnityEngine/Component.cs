// Stand-in for UnityEngine.Component / Behaviour: a part of one GameObject; lookups go through its GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        /// <summary>A component is named after its GameObject.</summary>
        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        /// <summary>What a GetComponent of a type outside the host finds here (ILRuntime's redirect: the hotfix object).</summary>
        internal virtual object Hosted { get { return null; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }

    public partial class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                OnEnabledChanged();
            }
        }

        internal virtual void OnEnabledChanged() { }
    }
}
