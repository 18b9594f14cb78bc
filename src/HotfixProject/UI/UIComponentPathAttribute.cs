/*
 * Attribute that holds a component path. The flag routes the argument into either path or
 * parentpath, and the other field keeps the literal string "null".
 */
using System;

namespace HotFixProject.UI
{
    /// <summary>
    /// 用于获取组件路径
    /// </summary>
    public class UIComponentPathAttribute : Attribute
    {
        public string path = "null";
        public string parentpath = "null";
        public UIComponentPathAttribute(string _path, bool isparent = false)
        {
            // HotUIPanelBase reads only path.
            if (!isparent)
            {
                path = _path;
            }
            else
                parentpath = _path;
        }
    }
}
