// Stand-in for ILRuntime's component redirect on a placeholder: a hotfix class asked of a placeholder
// with GetComponent is added as the host component that carries it, an ILRuntimeComponent naming that class.
using System;
using ILRuntimeMain;

namespace UnityEngine
{
    public sealed partial class GameObject
    {
        /// <summary>The hotfix object of that class, carried by a new ILRuntimeComponent (null for a type no component can carry).</summary>
        internal object AddHosted(Type type)
        {
            if (type.IsAbstract || type.IsInterface || type.IsValueType || type.Assembly == typeof(GameObject).Assembly || type.GetConstructor(Type.EmptyTypes) == null)
                return null;
            var host = (ILRuntimeComponent)AddComponent(typeof(ILRuntimeComponent), c => ((ILRuntimeComponent)c).ClassFullPath = type.AssemblyQualifiedName);
            var hosted = ILRuntimeComponent.getILComponent == null ? null : ILRuntimeComponent.getILComponent(host);
            return type.IsInstanceOfType(hosted) ? hosted : null;
        }

        /// <summary>AddComponent with the component's prefab fields set before it wakes.</summary>
        internal Component AddComponent(Type type, Action<Component> setup)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            setup(component);
            components.Add(component);
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
                behaviour.RefreshState();
            return component;
        }
    }
}
