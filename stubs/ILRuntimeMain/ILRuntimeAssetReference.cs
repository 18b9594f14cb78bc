// Stand-in for the host's ILRuntimeMain.ILRuntimeAssetReference: a prefab's named references. A name binds to the object of
// that name under this one; on a placeholder a missing one is made blank with the component asked for.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ILRuntimeMain
{
    public partial class ILRuntimeAssetReference : MonoBehaviour
    {
        public GameObject GetGameObj(string key)
        {
            var found = FindNamed(transform, key);
            if (found == null && gameObject.placeholder)
                found = Shared(key) ?? Part(key);
            return found == null ? null : found.gameObject;
        }

        public Button GetButton(string key) { return Get<Button>(key); }
        public TextMeshProUGUI GetTMP(string key) { return Get<TextMeshProUGUI>(key); }
        public Text GetText(string key) { return Get<Text>(key); }
        public Image GetImage(string key) { return Get<Image>(key); }

        protected T Get<T>(string key) where T : Component
        {
            var go = GetGameObj(key);
            return go == null ? null : go.GetComponent<T>();
        }

        /// <summary>The first object of that name below root, breadth first.</summary>
        private static Transform FindNamed(Transform root, string key)
        {
            var level = new System.Collections.Generic.List<Transform> { root };
            while (level.Count > 0)
            {
                var next = new System.Collections.Generic.List<Transform>();
                foreach (var t in level)
                    foreach (Transform child in t)
                    {
                        if (child.name == key)
                            return child;
                        next.Add(child);
                    }
                level = next;
            }
            return null;
        }
    }
}
