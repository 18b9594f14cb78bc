// Stand-in for the lab app host's AppDataUrl: the platform URLs the client calls, on the chosen school's domain.
using UnityEngine.Networking;

public static partial class AppDataUrl
{
    /// <summary>The login of an account (tpa: "" for a platform account, or the third party that holds it).</summary>
    public static string Url_Login(string id, string psd, string tpa)
    {
        return SchoolInfoArray.CurrentSchoolInfo.schoolDomain + LabPlatform.LoginPath + "?loginId=" + UnityWebRequest.EscapeURL(id)
            + "&password=" + UnityWebRequest.EscapeURL(psd) + "&thirdParty=" + UnityWebRequest.EscapeURL(tpa ?? "");
    }
}
