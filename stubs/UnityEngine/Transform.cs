// Stand-in for UnityEngine.Transform: parent, children in sibling order, Find by "a/b/c" path, local and world position
// and scale (nothing in the DLL rotates).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentNode;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPos;
        private Vector3 localScl = Vector3.one;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Transform parent
        {
            get { return parentNode; }
            set { SetParent(value, true); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
                throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public Vector3 lossyScale
        {
            get { return parentNode == null ? localScl : Vector3.Scale(parentNode.lossyScale, localScl); }
        }

        public Vector3 position
        {
            get { return parentNode == null ? localPos : parentNode.TransformPoint(localPos); }
            set { localPos = parentNode == null ? value : parentNode.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var scale = lossyScale;
            var d = point - position;
            return new Vector3(Divide(d.x, scale.x), Divide(d.y, scale.y), Divide(d.z, scale.z));
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentNode)
                return;
            for (var t = newParent; t != null; t = t.parentNode)
                if (t == this)
                {
                    Debug.LogError("Cannot set the parent of '" + name + "' to one of its own children.");
                    return;
                }
            var world = position;
            var worldScale = lossyScale;
            bool inScene = owner.InScene;
            Detach();
            parentNode = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            else if (inScene)
                Hierarchy.AddRoot(owner);
            // Only position and scale are kept here, since this stub has no rotation, while Unity
            // also keeps the world rotation when worldPositionStays is true.
            if (worldPositionStays)
            {
                position = world;
                var parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                localScl = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
            Hierarchy.Refresh(owner);
        }

        /// <summary>Takes this node out of its parent's children (or the scene's roots).</summary>
        internal void Detach()
        {
            if (parentNode != null)
                parentNode.children.Remove(this);
            else
                Hierarchy.RemoveRoot(owner);
            parentNode = null;
        }

        /// <summary>The child at a "a/b/c" path (inactive ones too); on a placeholder a missing step is created blank.</summary>
        public Transform Find(string path)
        {
            var t = this;
            foreach (var step in path.Split('/'))
            {
                var next = t.Child(step);
                if (next == null)
                {
                    // A missing step on an object that is not a placeholder gives null, as in
                    // Unity; on a placeholder the step is created instead, which Unity never does.
                    if (!t.owner.placeholder)
                        return null;
                    next = GameObject.Placeholder(step, false).transform;
                    next.SetParent(t, false);
                }
                t = next;
            }
            return t;
        }

        /// <summary>Find without the placeholder rule (GameObject.Find looks, it never makes).</summary>
        internal Transform FindStrict(string path)
        {
            var t = this;
            foreach (var step in path.Split('/'))
            {
                t = t.Child(step);
                if (t == null)
                    return null;
            }
            return t;
        }

        private Transform Child(string childName)
        {
            foreach (var child in children)
                if (child.name == childName)
                    return child;
            return null;
        }

        public int GetSiblingIndex()
        {
            return parentNode == null ? Hierarchy.roots.IndexOf(owner) : parentNode.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // A scene root keeps its place here, unlike Unity, which reorders the scene's root
            // objects when SetSiblingIndex is called on one.
            if (parentNode == null)
                return;
            parentNode.children.Remove(this);
            parentNode.children.Insert(Math.Max(0, Math.Min(index, parentNode.children.Count)), this);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
