// Stand-in for the lab app host's LogininfoArray: the logged-in account, kept for the session.
using UnityEngine;

public partial class LogininfoArray
{
    public static string loginId;
    public static string loginPsd;
    public static Logininfo CurrentLogininfo;

    static LogininfoArray()
    {
        Frames.Resetting += () =>
        {
            loginId = null;
            loginPsd = null;
            CurrentLogininfo = null;
        };
    }
}
