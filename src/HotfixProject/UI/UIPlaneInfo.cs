/*
 * Serializable record of one panel's enum, class, parent node, existing node path and load path,
 * as registered by UIAttribute.
 */
using System;

namespace HotFixProject.UI
{
    [Serializable]
    public class UIPlaneInfo
    {
        public HotUIPanelNameEnum UIEnum;
        public System.Type type;
        public string path_Node;
        public string parent_Node;
        public string path_Load;
        public UIPlaneInfo(HotUIPanelNameEnum _UIEnum, Type _type, string _parent_Node = null, string _path_Node = null, string _path_Load = null)
        {
            UIEnum = _UIEnum;
            type = _type;
            parent_Node = _parent_Node;
            path_Node = _path_Node;
            path_Load =_path_Load;

        }
        /// <summary>
        /// The three-argument form leaves path_Node and path_Load null, the same values the first
        /// constructor gets from its defaults.
        /// </summary>
        public UIPlaneInfo(HotUIPanelNameEnum _UIEnum, Type _type, string _parent_Node)
        {
            UIEnum = _UIEnum;
            type = _type;
            parent_Node = _parent_Node;
        }


    }
}
