// Stand-in for the host's ILRuntimeMain.ILRuntimeComponentInterface: what a hotfix component sees of the host object that carries it.
using System;
using UnityEngine;

namespace ILRuntimeMain
{
    public interface ILRuntimeComponentInterface
    {
        /// <summary>Full name of the hotfix class the host creates for this object.</summary>
        string ClassFullPath { get; }

        Action AwakeCallback { get; set; }
        Action StartCallback { get; set; }
        Action EnableCallback { get; set; }
        Action DestroyCallback { get; set; }
        Action<float> UpdateCallback { get; set; }

        ILRuntimeAssetReference AssetReference { get; }

        MonoBehaviour GetMono();
    }
}
