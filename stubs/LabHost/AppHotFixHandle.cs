// Stand-in for the lab app host's AppHotFixHandle: the full names of the classes of the loaded hotfix assembly that derive
// from the named base class (optionally only those whose full name starts with the given namespace).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public partial class AppHotFixHandle
{
    private const string HotfixAssemblyName = "HotfixProject";

    public static AppHotFixHandle Instance { get; } = new AppHotFixHandle();

    public List<string> GetTypes(string baseTypeName)
    {
        return GetTypes(baseTypeName, "");
    }

    public List<string> GetTypes(string baseTypeName, string nameSpace)
    {
        var hotfix = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == HotfixAssemblyName);
        var names = new List<string>();
        foreach (var type in hotfix.GetTypes())
        {
            if (!type.FullName.StartsWith(nameSpace, StringComparison.Ordinal))
                continue;
            for (var b = type.BaseType; b != null; b = b.BaseType)
                if (b.Name == baseTypeName)
                {
                    names.Add(type.FullName);
                    break;
                }
        }
        return names;
    }
}
