/*
 * Attribute that records a load path and an async-load flag, both fixed at construction; the flag
 * defaults to false.
 */
using System;
/// <summary>
/// 组件特性标签类
/// </summary>
namespace HotFixProject
{
    public class ComponentAttribute : Attribute
    {
        public string Path { get; private set; }
        public bool IsAsyncLoad { get; private set; }
        public ComponentAttribute(string path, bool isAsyncLoad = false)
        {
            Path = path;
            IsAsyncLoad = isAsyncLoad;
        }
    }
}
