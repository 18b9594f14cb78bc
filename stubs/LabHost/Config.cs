// Stand-in for the lab app host's Config: the platform's base URL is a setting pointing at this machine (the example or a
// test may change it), and the UI bundle gives a blank placeholder prefab for each panel asked of it. Lab
// packages are kept on the device under a folder per library kind (OperatingMode).
using UnityEngine;

public partial class Config
{
    public static string severip = "http://localhost";

    public static AssetBundle UIassetBundle = new AssetBundle();

    public static Config instance { get; } = new Config();

    /// <summary>The kinds of lab library on the device.</summary>
    public enum OperatingMode
    {
        变式库,
    }

    private const string DeviceLabRoot = "/device/LabItems/";

    /// <summary>The device folder holding the lab packages of that library.</summary>
    public string GetLocalLabItemParentPath(OperatingMode mode)
    {
        return DeviceLabRoot + mode;
    }

    static Config()
    {
        Frames.Resetting += () =>
        {
            severip = "http://localhost";
            UIassetBundle = new AssetBundle();
        };
    }
}
