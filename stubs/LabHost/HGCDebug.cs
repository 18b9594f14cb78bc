// Stand-in for the lab app host's HGCDebug: a log line.
public static partial class HGCDebug
{
    public static void Log(string message)
    {
        UnityEngine.Debug.Log(message);
    }
}
