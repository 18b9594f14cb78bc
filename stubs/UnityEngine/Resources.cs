// Stand-in for UnityEngine.TextAsset / Resources: an in-memory resource store that the example or a test fills; a prefab,
// sprite or texture it does not hold is a blank placeholder named as asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset(byte[] bytes)
        {
            data = bytes;
        }

        public byte[] bytes { get { return data; } }
    }

    public static partial class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host side: puts an asset under a Resources path (what the built player would ship).</summary>
        public static void Add(string path, Object asset)
        {
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (!assets.TryGetValue(path, out asset))
            {
                asset = Blank<T>(path.Substring(path.LastIndexOf('/') + 1));
                if (asset != null)
                    assets[path] = asset;
            }
            return asset as T;
        }

        /// <summary>The blank stand-in for art or a prefab: a placeholder GameObject (an asset, outside the scene), a sprite or a texture.</summary>
        internal static Object Blank<T>(string name) where T : Object
        {
            Object blank = null;
            if (typeof(T) == typeof(GameObject))
                blank = GameObject.Placeholder(name, false);
            else if (typeof(Sprite).IsAssignableFrom(typeof(T)) || typeof(Texture).IsAssignableFrom(typeof(T)))
                blank = (Object)Activator.CreateInstance(typeof(T) == typeof(Texture) ? typeof(Texture2D) : typeof(T), true);
            if (blank != null)
                blank.name = name;
            return blank;
        }
    }
}
