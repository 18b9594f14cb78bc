// Stand-in for the host's ILRuntimeMain.ILRuntimeNotDisplay attribute: marks a hotfix base class the host's editor does not list.
using System;

namespace ILRuntimeMain
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ILRuntimeNotDisplayAttribute : Attribute
    {
    }
}
