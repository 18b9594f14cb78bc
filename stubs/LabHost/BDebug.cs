// Stand-in for the lab app host's BDebug: a log line.
public static partial class BDebug
{
    public static void Log(string message)
    {
        UnityEngine.Debug.Log(message);
    }
}
