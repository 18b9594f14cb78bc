// Stand-in for the lab app host's Config: the platform's base URL is a setting pointing at this machine (the example or a
// test may change it), and the UI bundle gives a blank placeholder prefab for each panel asked of it (DESIGN.md item 5).
using UnityEngine;

public partial class Config
{
    public static string severip = "http://localhost";

    public static AssetBundle UIassetBundle = new AssetBundle();

    static Config()
    {
        Frames.Resetting += () =>
        {
            severip = "http://localhost";
            UIassetBundle = new AssetBundle();
        };
    }
}
