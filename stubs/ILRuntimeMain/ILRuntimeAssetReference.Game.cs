// Stand-in for the host's ILRuntimeMain.ILRuntimeAssetReference, the members the game's screens call: a prefab's text
// parameters (set on the prefab by the host, SetParam), sprites, unit displays, object lists and sound events. On a
// placeholder a name missing below binds to the hotfix component of that name the enclosing window holds (a shared
// panel), else a blank part is made; a part the table ILRuntimeUtil.Parts names carries its hotfix class.
using System.Collections.Generic;
using QuaviNor.UI;
using UnityEngine;

namespace ILRuntimeMain
{
    public partial class ILRuntimeAssetReference
    {
        public List<string> paramKeys = new List<string>();
        public List<string> paramValues = new List<string>();

        /// <summary>Host side (prefab data): a text parameter of this prefab.</summary>
        public void SetParam(string key, string value)
        {
            int i = paramKeys.IndexOf(key);
            if (i < 0)
            {
                paramKeys.Add(key);
                paramValues.Add(value);
            }
            else
                paramValues[i] = value;
        }

        /// <summary>The parameter's text, or null when the prefab has none of that name.</summary>
        public string GetParam(string key)
        {
            int i = paramKeys.IndexOf(key);
            return i < 0 ? null : paramValues[i];
        }

        public Sprite GetSprite(string key)
        {
            return Resources.Load<Sprite>(key);
        }

        public PortraitUIMobileUnitDisplay GetUniyDisplay(string key)
        {
            return Get<PortraitUIMobileUnitDisplay>(key);
        }

        /// <summary>The objects the prefab lists under that name (SetGameObjList), or null when it lists none.</summary>
        public List<GameObject> GetGameObjList(string key)
        {
            var found = new List<GameObject>();
            for (int i = 0; i < objListKeys.Count; i++)
                if (objListKeys[i] == key)
                    found.Add(objListItems[i]);
            return found.Count == 0 ? null : found;
        }

        /// <summary>A sound event of the prefab; on a placeholder each name is an event of that name.</summary>
        public bool TryGetAudioEvent(string key, out PlayFmodSoundParam param)
        {
            param = gameObject.placeholder ? new PlayFmodSoundParam { eventName = key } : null;
            return param != null;
        }

        /// <summary>
        /// A hotfix component of the enclosing prefab that a nested part's references may name too (a window's shared
        /// panels): the nearest of that name below an ancestor, up to the window (within the placeholder prefab), leaving
        /// out what other components' parts hold.
        /// </summary>
        private Transform Shared(string key)
        {
            if (GetComponents<ILRuntimeWindow>().Length > 0)
                return null;
            for (var up = transform.parent; up != null && up.gameObject.placeholder; up = up.parent)
            {
                var found = FindShared(up, key);
                if (found != null || up.GetComponents<ILRuntimeWindow>().Length > 0)
                    return found;
            }
            return null;
        }

        private static Transform FindShared(Transform root, string key)
        {
            foreach (Transform child in root)
            {
                bool component = child.GetComponents<ILRuntimeComponent>().Length > 0;
                if (component && child.name == key)
                    return child;
                if (component)
                    continue;
                var found = FindShared(child, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>A blank part made under a placeholder; ILRuntimeUtil.Parts may name the hotfix class it carries.</summary>
        private Transform Part(string key)
        {
            var part = transform.Find(key);
            foreach (var owner in GetComponents<ILRuntimeComponent>())
            {
                string ownerClass = owner.ClassFullPath == null ? "" : owner.ClassFullPath.Split(',')[0];
                string partClass;
                if (ILRuntimeUtil.Parts.TryGetValue(ownerClass + "/" + key, out partClass))
                    part.gameObject.AddComponent(typeof(ILRuntimeComponent), c => ((ILRuntimeComponent)c).ClassFullPath = partClass);
            }
            return part;
        }
    }

    /// <summary>A sound event a prefab names (FmodPlayer plays it).</summary>
    public partial class PlayFmodSoundParam
    {
        public string eventName;

        public override string ToString()
        {
            return eventName;
        }
    }
}
