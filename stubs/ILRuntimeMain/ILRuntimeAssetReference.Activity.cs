// Stand-in for the host's ILRuntimeMain.ILRuntimeAssetReference: the object lists a prefab names (prefab data the host
// sets with SetGameObjList, read with GetGameObjList); a clone's lists point at the clone's own objects.
using System.Collections.Generic;
using UnityEngine;

namespace ILRuntimeMain
{
    public partial class ILRuntimeAssetReference
    {
        public List<string> objListKeys = new List<string>();
        public List<GameObject> objListItems = new List<GameObject>();

        /// <summary>Host side (prefab data): adds the objects, in order, to the list of that name.</summary>
        public void SetGameObjList(string key, params GameObject[] items)
        {
            foreach (var item in items)
            {
                objListKeys.Add(key);
                objListItems.Add(item);
            }
        }
    }
}
