// Stand-in for UnityEngine.GameObject: a named node of the scene tree with an active flag and components.
// A placeholder (a prefab or art the repo does not hold) makes what is asked of it: a missing child path
// looked up is created blank, a missing component asked for is added blank. Objects made with `new GameObject` are strict.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool isSceneRoot;
        [NonSerialized] internal bool placeholder;
        [NonSerialized] private bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)), true)
        {
            foreach (var type in components)
                if (!typeof(Transform).IsAssignableFrom(type))
                    AddComponent(type);
        }

        private GameObject(string name, bool rect, bool inScene)
        {
            this.name = name;
            var t = rect ? new RectTransform() : new Transform();
            t.owner = this;
            components.Add(t);
            if (inScene)
                Hierarchy.AddRoot(this);
        }

        /// <summary>A blank placeholder (a UI node, so with a RectTransform); an asset stays out of the scene.</summary>
        internal static GameObject Placeholder(string name, bool inScene)
        {
            return new GameObject(name, true, inScene) { placeholder = true };
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parentNode == null || transform.parentNode.owner.activeInHierarchy); }
        }

        /// <summary>In the scene (not an asset, not destroyed): only there do behaviours wake, update and run coroutines.</summary>
        internal bool InScene
        {
            get
            {
                var t = transform;
                while (t.parentNode != null)
                    t = t.parentNode;
                return !destroyed && !dying && t.owner.isSceneRoot;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            Hierarchy.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
                return type.IsInstanceOfType(transform) ? null : ReplaceTransform(type);
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
                behaviour.RefreshState();
            return component;
        }

        private Transform ReplaceTransform(Type type)
        {
            var old = transform;
            var t = (Transform)Activator.CreateInstance(type, true);
            t.owner = this;
            t.localPosition = old.localPosition;
            t.localScale = old.localScale;
            t.parentNode = old.parentNode;
            if (t.parentNode != null)
                t.parentNode.children[t.parentNode.children.IndexOf(old)] = t;
            foreach (var child in old.children)
            {
                child.parentNode = t;
                t.children.Add(child);
            }
            components[0] = t;
            return t;
        }

        /// <summary>The first component of type T; on a placeholder a missing one is added blank.</summary>
        public T GetComponent<T>()
        {
            T found;
            if (TryGet(out found) || !placeholder)
                return found;
            return (T)AddBlank(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return placeholder ? AddBlank(type) as Component : null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        /// <summary>Searches this object and then its children, depth first; on a placeholder a missing one is added here.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = GetComponentsInChildren<T>(includeInactive);
            if (found.Length > 0 || !placeholder)
                return found.FirstOrDefault();
            return (T)AddBlank(typeof(T));
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        /// <summary>An active scene object by name, or by a path from a root such as "Canvas/NormalNode".</summary>
        public static GameObject Find(string name)
        {
            // A path's first name must be a root here, while Unity also matches a path whose first
            // name sits below a root and reads a leading "/" as marking a root; here a leading "/"
            // leaves the first name empty, so only a root named "" can match.
            if (name.Contains("/"))
            {
                string first = name.Substring(0, name.IndexOf('/'));
                foreach (var root in Hierarchy.roots.ToArray())
                {
                    if (root.name != first)
                        continue;
                    var t = root.transform.FindStrict(name.Substring(first.Length + 1));
                    if (t != null && t.owner.activeInHierarchy)
                        return t.owner;
                }
                return null;
            }
            foreach (var root in Hierarchy.roots.ToArray())
            {
                var found = root.FindActive(name);
                if (found != null)
                    return found;
            }
            return null;
        }

        private GameObject FindActive(string objectName)
        {
            if (!activeInHierarchy)
                return null;
            if (name == objectName)
                return this;
            foreach (var child in transform.children)
            {
                var found = child.owner.FindActive(objectName);
                if (found != null)
                    return found;
            }
            return null;
        }

        private bool TryGet<T>(out T found)
        {
            foreach (var c in components)
                if (Matches(c, out found))
                    return true;
            found = default(T);
            return false;
        }

        private void Collect<T>(List<T> found)
        {
            foreach (var c in components)
            {
                T one;
                if (Matches(c, out one))
                    found.Add(one);
            }
        }

        private void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            Collect(found);
            foreach (var child in transform.children)
                child.owner.CollectInChildren(found, includeInactive);
        }

        /// <summary>A component of type T, or (ILRuntime's redirect) the hotfix object of type T it hosts.</summary>
        private static bool Matches<T>(Component c, out T found)
        {
            if (c is T)
            {
                found = (T)(object)c;
                return true;
            }
            var hosted = c.Hosted;
            if (hosted is T)
            {
                found = (T)hosted;
                return true;
            }
            found = default(T);
            return false;
        }

        /// <summary>
        /// A placeholder adds what is asked of it: the type itself, or for an abstract host type its first concrete one;
        /// for a hotfix class, the host component that carries it (AddHosted).
        /// </summary>
        private object AddBlank(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type))
                return AddHosted(type);
            if (type.IsAbstract)
                type = type.Assembly.GetTypes().Where(t => type.IsAssignableFrom(t) && !t.IsAbstract)
                    .OrderBy(t => t.FullName, StringComparer.Ordinal).FirstOrDefault();
            return type == null ? null : AddComponent(type);
        }

        internal static Dictionary<Object, Object> CloneTree(GameObject source, Transform parent, bool worldPositionStays)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneNode(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component)
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (parent != null)
                copy.transform.SetParent(parent, worldPositionStays);
            else
                Hierarchy.AddRoot(copy);
            Hierarchy.Refresh(copy);
            return map;
        }

        private static GameObject CloneNode(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform, false);
            copy.active = source.active;
            copy.placeholder = source.placeholder;
            map[source] = copy;
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.components.Count; i++)
            {
                var c = (Component)Activator.CreateInstance(source.components[i].GetType(), true);
                c.owner = copy;
                copy.components.Add(c);
                map[source.components[i]] = c;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneNode(child.owner, map);
                childCopy.transform.parentNode = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Copies what Unity serializes: values, strings, object references (pointed into the clone where they point into
        /// the source tree) and lists or arrays of them. Delegates, listeners added at run time, dictionaries and the
        /// stand-ins' own bookkeeping ([NonSerialized]) keep the fresh component's values.
        /// </summary>
        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (var type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field without [NonSerialized] is copied, private ones included, and so
                    // are readonly value-type fields; Unity copies only public or [SerializeField]
                    // fields that are not readonly, and leaves the rest at the clone's own initial
                    // values.
                    if ((field.Attributes & FieldAttributes.NotSerialized) != 0 || field.IsInitOnly && !field.FieldType.IsValueType)
                        continue;
                    object value = field.GetValue(source);
                    var ft = field.FieldType;
                    // A plain class reference other than a string, array or List keeps the fresh
                    // component's value, and arrays and Lists share their plain class elements
                    // with the source; Unity gives the clone its own copies of [Serializable]
                    // class values.
                    if (ft.IsValueType || ft == typeof(string))
                        field.SetValue(copy, value);
                    else if (typeof(Object).IsAssignableFrom(ft))
                        field.SetValue(copy, MapTo(value, map));
                    else if (ft.IsArray && value != null)
                    {
                        var array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                            array.SetValue(MapTo(array.GetValue(i), map), i);
                        field.SetValue(copy, array);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && value != null)
                    {
                        var list = (IList)Activator.CreateInstance(ft);
                        foreach (var item in (IList)value)
                            list.Add(MapTo(item, map));
                        field.SetValue(copy, list);
                    }
                }
            }
        }

        private static object MapTo(object value, Dictionary<Object, Object> map)
        {
            var obj = value as Object;
            Object mapped;
            return obj != null && map.TryGetValue(obj, out mapped) ? mapped : value;
        }

        /// <summary>Destroy: OnDisable and OnDestroy run for the tree's behaviours, then it is detached and counts as null.</summary>
        internal void DestroyTree()
        {
            if (destroyed || dying)
                return;
            var all = new List<GameObject>();
            CollectTree(all);
            var behaviours = new List<MonoBehaviour>();
            foreach (var go in all)
            {
                go.dying = true;
                behaviours.AddRange(go.components.OfType<MonoBehaviour>());
            }
            foreach (var b in behaviours)
                b.RefreshState();
            foreach (var b in behaviours)
                b.OnDestroyed();
            foreach (var go in all)
            {
                go.destroyed = true;
                foreach (var c in go.components)
                    c.destroyed = true;
            }
            transform.Detach();
        }

        private void CollectTree(List<GameObject> all)
        {
            all.Add(this);
            foreach (var child in transform.children)
                child.owner.CollectTree(all);
        }

        internal void DestroyComponent(Component component)
        {
            if (component is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + name + "'.");
                return;
            }
            if (component.destroyed || component.dying)
                return;
            component.dying = true;
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.RefreshState();
                behaviour.OnDestroyed();
            }
            component.destroyed = true;
            components.Remove(component);
        }
    }
}
