/*
 * Attribute whose constructors register panel layout data in static tables as a side effect, so
 * the tables fill only when reflection constructs the attribute, as AttributeManager does. The
 * (Type, enum) constructor fills the two type/enum dictionaries. The other two constructors add a
 * UIPlaneInfo to a private list, which HotUIPanelBase.Init and HotUIPanelManager.GetPanel search
 * by class or by enum.
 */
using System;
using System.Collections.Generic;


namespace HotFixProject.UI
{
    /// <summary>
    /// 界面属性
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class UIAttribute : Attribute
    {
        public string nodePath;

        public string parent_Node;
        public string path_Node;
        public string path_Load;
        public Type type;
        /// <summary>
        /// UI预制体名
        /// </summary>
        public HotUIPanelNameEnum UIEnum;
        public static Dictionary<HotUIPanelNameEnum, string> nodePathList;

        /// <summary>
        /// 绑定脚本确保 预制体名与枚举名一致
        /// </summary>
        /// <param name="_type">脚本</param>
        /// <param name="_UIEnum"></param>
        public UIAttribute(Type _type, HotUIPanelNameEnum _UIEnum)
        {
            type = _type;
            UIEnum = _UIEnum;

            
            // An existing key keeps its first mapping, and later duplicates are skipped rather
            // than throwing.
            if (!UIEnumArray.ContainsKey(type))
            {
                UIEnumArray.Add(type, UIEnum);
            }
            if (!UITypeArray.ContainsKey(UIEnum))
            {
                UITypeArray.Add(UIEnum, type);
            }
        }
        /// <summary>
        /// 相对Canvas根目录给值，当为""时表示为Canvas
        /// </summary>
        /// <param name="_path_Node"></param>
        public UIAttribute(HotUIPanelNameEnum _UIEnum, Type _type, string _parent_Node = null, string _path_Node = null, string _path_Load = null)
        {
            UIPlaneInfo uiPlaneInfo = new UIPlaneInfo(_UIEnum, _type, _parent_Node, _path_Node, _path_Load);
            // There is no duplicate check, so constructing the attribute again appends another
            // entry; the lookups below return the first match.
            uIPlaneInfos.Add(uiPlaneInfo);
        }
        /// <summary>
        /// 相对Canvas根目录给值，当为""时表示为Canvas
        /// </summary>
        /// <param name="_parent_Node"></param>
        public UIAttribute(HotUIPanelNameEnum _UIEnum,Type _type, string _parent_Node)
        {
            // A three-argument usage binds to this constructor, since C# prefers the overload that
            // needs no default values. path_Node and path_Load stay null.
            UIPlaneInfo uiPlaneInfo = new UIPlaneInfo(_UIEnum, _type, _parent_Node);
            uIPlaneInfos.Add(uiPlaneInfo);
        }
        /// <summary>
        /// UI面板的信息数组
        /// </summary>
        private static List<UIPlaneInfo> uIPlaneInfos = new List<UIPlaneInfo>();
        public static Dictionary<Type, HotUIPanelNameEnum> UIEnumArray = new Dictionary<Type, HotUIPanelNameEnum>();
        public static Dictionary<HotUIPanelNameEnum, Type> UITypeArray = new Dictionary<HotUIPanelNameEnum, Type>();

        public static UIPlaneInfo GetUIPlaneInfoOfType(Type type)
        {

            if (uIPlaneInfos == null || uIPlaneInfos.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (UIPlaneInfo uIPlaneInfo in uIPlaneInfos)
                {
                    // Matches on a full name built from the HotFixProject.UI namespace and the
                    // type's simple name, so classes in other namespaces are not found. For
                    // ScenesTransitionPanel the key is "HotFixProject.UI.ScenesTransitionPanel".
                    // An empty list or no match gives null.
                    if (uIPlaneInfo.type.ToString() == "HotFixProject.UI." + type.Name)
                    {
                        return uIPlaneInfo;
                    }
                }
                return null;
            }

        }

        public static UIPlaneInfo GetUIPlaneInfoOfUIEnum(HotUIPanelNameEnum _UIEnum)
        {
            if (uIPlaneInfos == null || uIPlaneInfos.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (UIPlaneInfo uIPlaneInfo in uIPlaneInfos)
                {
                    if (uIPlaneInfo.UIEnum == _UIEnum)
                    {
                        return uIPlaneInfo;
                    }
                }
                return null;
            }
        }

    }
}
