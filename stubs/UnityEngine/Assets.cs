// Stand-in for UnityEngine.Sprite / Texture / Texture2D / AssetBundle: art is not in this repo, so each is a blank object
// with the asked name, and a bundle gives a blank placeholder for each asset asked of it.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Texture : Object
    {
    }

    public partial class Texture2D : Texture
    {
    }

    public partial class Sprite : Object
    {
    }

    public partial class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public T LoadAsset<T>(string assetName) where T : Object
        {
            Object asset;
            if (!loaded.TryGetValue(assetName, out asset))
                loaded[assetName] = asset = Resources.Blank<T>(assetName);
            return asset as T;
        }
    }
}
