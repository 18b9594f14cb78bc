/*
 * Keeps one ComponentBase per host in a static dictionary. OnComponentCreate builds the component
 * by reflection from the host's ClassFullPath and calls Init, lookups and InvokeMethod read the
 * map, and OnComponentDestroy or Clear drop entries and detach each host's DestroyCallback.
 */
using ILRuntimeMain;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace HotfixProject.Component
{
    public class ComponentManager
    {
        /// <summary>
        /// Keyed by host instance and held in a static field, so entries stay until
        /// OnComponentDestroy or Clear removes them.
        /// </summary>
        private static Dictionary<ILRuntimeComponentInterface, ComponentBase> componentDic = new Dictionary<ILRuntimeComponentInterface, ComponentBase>();
        public static void Clear()
        {
            // Clear invokes every host's destroy callback before wiping the map, so handlers such
            // as the panels' listener removal still run; the callback is then nulled so this
            // manager never invokes it again.
            foreach (var kv in componentDic)
            {
                kv.Key.DestroyCallback?.Invoke();
                kv.Key.DestroyCallback = null;
            }
            componentDic.Clear();
        }

        public static bool TryGetComponent(ILRuntimeComponentInterface key, out ComponentBase ret)
        {
            return componentDic.TryGetValue(key, out ret);
        }
        
        public static void OnComponentCreate(ILRuntimeComponentInterface owner)
        {
            var fullPath = owner.ClassFullPath;
            if (string.IsNullOrEmpty(fullPath))
                return;
            // A host that already has an entry keeps it, and a repeated create call does nothing.
            if (!componentDic.TryGetValue(owner, out ComponentBase old))
            {
                var classType = Type.GetType(fullPath);
                if (classType == null)
                    UnityEngine.Debug.LogError("组件类型不存在:" + fullPath);
                else
                {
                    // Activator needs a public parameterless constructor. A type not derived from
                    // ComponentBase yields null through 'as' and is logged, not stored.
                    ComponentBase component = Activator.CreateInstance(classType) as ComponentBase;
                    if (component == null)
                        UnityEngine.Debug.LogError($"组件{fullPath}不是{nameof(ComponentBase)}类型:");
                    else
                    {
                        // Stored before Init, so code inside Init that calls TryGetComponent for
                        // this host already finds it.
                        componentDic[owner] = component;
                        component.Init(owner);
                    }
                }
            }
        }

        public static void OnComponentDestroy(ILRuntimeComponentInterface owner)
        {
            // Unlike Clear, this drops the callback without invoking it.
            owner.DestroyCallback = null;
            componentDic.Remove(owner);
        }

        public static object OnGetILComponent(ILRuntimeComponentInterface i)
        {
            if (TryGetComponent(i, out var component))
                return component;

            return null;
        }


        public static object InvokeMethod(ILRuntimeComponentInterface owner, string methodName, params object[] args)
        {
            if (componentDic.TryGetValue(owner, out ComponentBase component))
            {
                // GetMethod by name sees public methods only and throws AmbiguousMatchException
                // when the name is overloaded. A missing component or method returns null, which
                // callers can't tell apart from a method that returned null.
                var found = component.GetType().GetMethod(methodName);
                if (found != null)
                    return found.Invoke(component, args);
            }

            return null;
        }
    }
}
