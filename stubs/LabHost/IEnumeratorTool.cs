// Stand-in for the lab app host's IEnumeratorTool: runs (and stops) coroutines on a host object, on the frame loop.
using System.Collections;
using UnityEngine;

public partial class IEnumeratorTool
{
    private static MonoBehaviour runner;

    static IEnumeratorTool()
    {
        Frames.Resetting += () => runner = null;
    }

    public static Coroutine StartCoroutine(IEnumerator routine)
    {
        if (runner == null)
            runner = new GameObject("IEnumeratorTool").AddComponent<Runner>();
        return runner.StartCoroutine(routine);
    }

    public static void StopCoroutine(Coroutine routine)
    {
        if (runner != null)
            runner.StopCoroutine(routine);
    }

    /// <summary>Stops every coroutine run through this tool.</summary>
    public static void StopAllCroutine()
    {
        if (runner != null)
            runner.StopAllCoroutines();
    }

    private class Runner : MonoBehaviour
    {
    }
}
