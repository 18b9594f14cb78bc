// Stand-in for the lab app host's SchoolInfoArray: the platform's school list as the client reads it (JsonMapper), and the
// school chosen for the session.
using System.Collections.Generic;
using UnityEngine;

public partial class SchoolInfoArray
{
    public List<SchoolInfo> schoolInfos;

    public static SchoolInfo CurrentSchoolInfo;

    static SchoolInfoArray()
    {
        Frames.Resetting += () => CurrentSchoolInfo = null;
    }
}
