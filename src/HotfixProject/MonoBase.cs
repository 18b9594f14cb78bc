/*
 * MonoBase<T> is a self-referencing generic MonoBehaviour base whose static AddComponent attaches
 * the concrete subclass T to a GameObject. CLRBindingPrefab holds four Transform-keyed
 * dictionaries for vectors, rotations and linked transforms.
 */
using UnityEngine;
using System.Collections.Generic;
namespace HotFixProject
{
    /// <summary>
    /// 解决热更界面挂空脚本问题
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MonoBase<T> : MonoBehaviour where T:MonoBase<T>
    {
        public static void AddComponent(GameObject go)
        {

            T _T = go.AddComponent<T>();
        }
    }
    /// <summary>
    /// 存储Prefab绑定Transform的信息
    /// </summary>
    public class CLRBindingPrefab
    {

        public Dictionary<Transform, Vector2> Trans_Vec2;
        public Dictionary<Transform, Vector3> Trans_Vec3;
        public Dictionary<Transform, Quaternion> Trans_Quat;
        public Dictionary<Transform, Transform> Trans_Trans;
        /// <summary>
        /// All four maps are created empty here, so callers can add entries without null checks.
        /// </summary>
        public CLRBindingPrefab()
        {
            Trans_Vec2=new Dictionary<Transform, Vector2>();
            Trans_Vec3 = new Dictionary<Transform, Vector3>();
            Trans_Quat = new Dictionary<Transform, Quaternion>();
            Trans_Trans = new Dictionary<Transform, Transform>();
        }

    }
}
