// Stand-in record of the host screens and calls that leave this DLL: each call is kept with its arguments for a test or the example to read.
using System.Collections.Generic;

public class HostCall
{
    public string Name;
    public object[] Args;

    public override string ToString()
    {
        return Name + "(" + string.Join(", ", Args) + ")";
    }
}

public static class HostCalls
{
    public static readonly List<HostCall> Calls = new List<HostCall>();

    static HostCalls()
    {
        UnityEngine.Frames.Resetting += Calls.Clear;
    }

    public static void Record(string name, params object[] args)
    {
        Calls.Add(new HostCall { Name = name, Args = args });
    }

    /// <summary>The arguments of each recorded call of that name, oldest first.</summary>
    public static List<object[]> Of(string name)
    {
        var found = new List<object[]>();
        foreach (var call in Calls)
            if (call.Name == name)
                found.Add(call.Args);
        return found;
    }
}
