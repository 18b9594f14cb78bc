/*
 * Attribute that carries one node path string, stored unchanged in its public path field.
 */
using System;
/// <summary>
/// 组件标签
/// </summary>
namespace HotFixProject
{
    public class TransformNodePath : Attribute
    {
        public string path;
        public TransformNodePath(string _path)
        {
            path = _path;
        }
    }
}
