// Stand-in for UnityEngine.Object: names, Instantiate (a deep clone of the tree with its components) and Destroy (at once:
// the object is detached and compares equal to null from then on, as a destroyed Unity object does).
using System;

namespace UnityEngine
{
    public partial class Object
    {
        [NonSerialized] private string objectName;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool dying;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, false);
        }

        /// <summary>Clones the original's whole tree (a component clones its GameObject and gives the clone's counterpart).</summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var component = original as Component;
            var source = component != null ? component.gameObject : original as GameObject;
            if (source == null)
                throw new ArgumentException("Only GameObjects and components are cloned here: " + original);
            var map = GameObject.CloneTree(source, parent, worldPositionStays);
            return (T)map[original];
        }

        /// <summary>
        /// Destroy acts at once in this stub, unlike Unity, which delays the destruction until
        /// after the current frame's Update loop, so here Destroy and DestroyImmediate do the same.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            var go = obj as GameObject;
            var component = obj as Component;
            if (go != null)
                go.DestroyTree();
            else if (component != null)
                component.gameObject.DestroyComponent(component);
            else
                obj.destroyed = true;
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj);
        }
    }
}
