/*
 * Forces the UI attribute constructors to run so that panels register their layout data.
 * Reflection builds a new attribute instance on every GetCustomAttributes call, and UIAttribute's
 * constructors add entries to static lookup lists, so the returned arrays are discarded and only
 * that side effect matters. Child type names come from AppHotFixHandle.Instance.GetTypes and are
 * resolved with Type.GetType. Registration has to happen before HotUIPanelManager requests a
 * panel, because GetPanel and panel Init both search those lists.
 */
using System;
using System.Collections.Generic;
using HotFixProject.UI;


namespace HotFixProject
{
    public class AttributeManager: MonoBase<AttributeManager>
    {

        void Awake()
        {
            
        }
     
    

        /// <summary>
        /// 实例化UI特性
        /// </summary>
        public static void InstanceUIPlaneAttribute()
        {
            Debug.Log("实例化UI特性");
            // Scans HotUIPanelBase subclasses in the HotFixProject.UI namespace. A second call
            // constructs the attributes again and appends duplicate entries, but the lookups
            // return the first match.
            InstanceAttributeInChildType(typeof(HotUIPanelBase), "HotFixProject.UI.", typeof(UIAttribute));
        }
        /// <summary>
        /// 实例化类的特性
        /// </summary>
        /// <param name="scriptType"></param>
        /// <param name="AttributeType"></param>
        public static void InstanceAttribute(Type scriptType, Type AttributeType)
        {
            Attribute.GetCustomAttribute(scriptType, AttributeType);
        }
        /// <summary>
        /// 实例化父类的特性
        /// </summary>
        /// <param name="parentType"></param>
        /// <param name="AttributeType"></param>
        public static void InstanceAttributeInChildType(Type parentType, Type AttributeType)
        {
            Type[] ChildTypes = GetChildTypes(parentType);
            foreach (Type ChildType in ChildTypes)
            {
                // The inherit argument is false, so attributes declared only on a base class are
                // not constructed for the child.
                ChildType.GetCustomAttributes(AttributeType, false);
            }
        }
        /// <summary>
        /// 实例化父类的特性
        /// </summary>
        /// <param name="parentType"></param>
        /// <param name="_namespace">子类的命名空间</param>
        /// <param name="AttributeType"></param>
        public static void InstanceAttributeInChildType(Type parentType, string _namespace, Type AttributeType)
        {
            Type[] ChildTypes = GetChildTypes(parentType, _namespace);
            foreach (Type ChildType in ChildTypes)
            {
                ChildType.GetCustomAttributes(AttributeType, false);
            }
        }

        /// <summary>
        /// 获取父类的子类
        /// </summary>
        /// <param name="parentType"></param>
        /// <returns></returns>
        static Type[] GetChildTypes(Type parentType)
        {
            List<Type> types = new List<Type>();
            List<string> str = AppHotFixHandle.Instance.GetTypes(parentType.Name);
            for (int i = 0; i < str.Count; i++)
            {
                types.Add(Type.GetType(str[i]));
            }
            return types.ToArray();
        }
        static Type[] GetChildTypes(Type parentType, string _namespace)
        {
            
            List<Type> types = new List<Type>();
            List<string> str = AppHotFixHandle.Instance.GetTypes(parentType.Name, _namespace);
            for (int i = 0; i < str.Count; i++)
            {
                types.Add(Type.GetType(str[i]));
            }
          
            return types.ToArray();
        }
    }
}
