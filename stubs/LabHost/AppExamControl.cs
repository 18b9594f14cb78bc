// Stand-in for the lab app host's AppExamControl: the user's exam papers, loaded from the lab platform with the catalogue;
// a paper's labs are fetched when asked for, as the catalogue's labs of those scans. The paper the user is
// in is kept from IntoExamInfo to QuitExamInfo.
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;

public static partial class AppExamControl
{
    private static readonly Dictionary<string, ExamItem> exams = new Dictionary<string, ExamItem>();
    private static string currentPaperId;

    static AppExamControl()
    {
        Frames.Resetting += () =>
        {
            exams.Clear();
            currentPaperId = null;
        };
    }

    private class ExamList
    {
        public List<ExamItem> exams;
    }

    private class ExamLabs
    {
        public List<string> labs;
    }

    /// <summary>Loads the user's papers (a failed load keeps those it had).</summary>
    internal static IEnumerator ILoadExams()
    {
        var request = UnityWebRequest.Get(SchoolInfoArray.CurrentSchoolInfo.schoolDomain + LabPlatform.ExamListPath);
        yield return request.SendWebRequest();
        if (!string.IsNullOrEmpty(request.error))
        {
            BDebug.Log("exams: " + request.error);
            yield break;
        }
        exams.Clear();
        foreach (var exam in JsonMapper.ToObject<ExamList>(request.downloadHandler.text).exams)
            exams[exam.paperId] = exam;
    }

    public static void IntoExamInfo(string paperId)
    {
        currentPaperId = paperId;
    }

    public static void QuitExamInfo()
    {
        currentPaperId = null;
    }

    public static ExamItem GetExamItem(string paperId)
    {
        ExamItem exam;
        exams.TryGetValue(paperId, out exam);
        return exam;
    }

    /// <summary>Fetches the paper's labs into its ExamItem, then calls onEnd (a failed fetch leaves them as they were).</summary>
    public static IEnumerator IGetExamLabs(string paperId, Action onEnd)
    {
        var request = UnityWebRequest.Get(SchoolInfoArray.CurrentSchoolInfo.schoolDomain + LabPlatform.ExamLabsPath + "?paperId=" + UnityWebRequest.EscapeURL(paperId));
        yield return request.SendWebRequest();
        var exam = GetExamItem(paperId);
        if (string.IsNullOrEmpty(request.error) && exam != null)
        {
            exam.labs = new List<LabItem>();
            foreach (var scan in JsonMapper.ToObject<ExamLabs>(request.downloadHandler.text).labs)
            {
                var lab = LabItemControl.GetLabItem(scan);
                if (lab != null)
                    exam.labs.Add(lab);
            }
        }
        onEnd?.Invoke();
    }
}
