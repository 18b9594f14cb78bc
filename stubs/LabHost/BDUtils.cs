// Stand-in for the lab app host's BDUtils: the name of the platform the app runs on (Application.platform, which the
// example or a test sets).
using UnityEngine;

public static partial class BDUtils
{
    public static string GetPlatformPath()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
                return "OSX";
            default:
                return "Windows";
        }
    }
}
