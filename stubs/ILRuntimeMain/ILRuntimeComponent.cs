// Stand-in for the host's ILRuntimeMain.ILRuntimeComponent: a MonoBehaviour that carries a hotfix object named by
// ClassFullPath. Awake asks the DLL to create it (onComponentCreate), then each Unity moment calls the hook the hotfix
// object set; OnDestroy calls DestroyCallback, then onComponentDestroy.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace ILRuntimeMain
{
    public partial class ILRuntimeComponent : MonoBehaviour, ILRuntimeComponentInterface
    {
        public static Action<ILRuntimeComponentInterface> onComponentCreate;
        public static Action<ILRuntimeComponentInterface> onComponentDestroy;
        public static Func<ILRuntimeComponentInterface, object> getILComponent;

        /// <summary>Set on the prefab (a test sets it while the object is inactive, before Awake).</summary>
        public string ClassFullPath { get; set; }

        public Action AwakeCallback { get; set; }
        public Action StartCallback { get; set; }
        public Action EnableCallback { get; set; }
        public Action DestroyCallback { get; set; }
        public Action<float> UpdateCallback { get; set; }

        /// <summary>The named references of this object's prefab (on a placeholder, made when first asked for).</summary>
        public ILRuntimeAssetReference AssetReference
        {
            get { return GetComponent<ILRuntimeAssetReference>(); }
        }

        public MonoBehaviour GetMono()
        {
            return this;
        }

        internal override object Hosted
        {
            get { return getILComponent == null ? null : getILComponent(this); }
        }

        /// <summary>
        /// Calls the hotfix object's method of that name and argument count, private ones too, as ILRuntime does;
        /// with no hotfix object or no such method it logs an error and gives null.
        /// </summary>
        public object InvokeMethod(string methodName, params object[] args)
        {
            object target = Hosted;
            for (var type = target == null ? null : target.GetType(); type != null; type = type.BaseType)
                foreach (var method in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (method.Name == methodName && method.GetParameters().Length == args.Length)
                    {
                        try
                        {
                            return method.Invoke(target, args);
                        }
                        catch (TargetInvocationException e)
                        {
                            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                        }
                    }
            Debug.LogError("InvokeMethod: no method " + methodName + " with " + args.Length + " arguments on " + name + " (" + ClassFullPath + ")");
            return null;
        }

        protected virtual void Awake()
        {
            onComponentCreate?.Invoke(this);
            AwakeCallback?.Invoke();
        }

        protected virtual void OnEnable()
        {
            EnableCallback?.Invoke();
        }

        protected virtual void Start()
        {
            StartCallback?.Invoke();
        }

        protected virtual void Update()
        {
            UpdateCallback?.Invoke(Time.deltaTime);
        }

        protected virtual void OnDestroy()
        {
            DestroyCallback?.Invoke();
            onComponentDestroy?.Invoke(this);
        }
    }
}
