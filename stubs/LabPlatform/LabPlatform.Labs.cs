// Stand-in for the lab platform's lab catalogue, lab packages and exams: served over the labs and exams
// the example or a test gives (read at each request, so a change to them shows on the next one), in JSON.
using System.Collections.Generic;
using LitJson;

public static partial class LabPlatform
{
    public const string LabListPath = "/appLabController/queryAppLabInfo";
    public const string LabStatePath = "/appLabController/queryLabState";
    public const string LabPackagePath = "/appLabController/downloadLab";
    public const string ExamListPath = "/appExamController/queryMyExam";
    public const string ExamLabsPath = "/appExamController/queryExamLabs";

    /// <summary>
    /// A lab as the platform lists it: its category (type1) and sub-type (type2), whether the hall recommends it or shows it
    /// as an exam lab, and its package: version (0: none published), length in bytes, and the URL it is fetched from
    /// (null: this platform's package path).
    /// </summary>
    public class Lab
    {
        public string scan;
        public string cName;
        public string cjd;
        public string cNote;
        public int labStatus;
        public string type1;
        public string type2;
        public bool recommend;
        public bool exam;
        public int version = 1;
        public long length;
        public string package;
    }

    /// <summary>An exam paper of the user: status "1" not started, "2" under way, "3" ended; labs by scan.</summary>
    public class Exam
    {
        public string paperId;
        public string c_name;
        public string c_summary;
        public int experMaxTimes;
        public string status;
        public string[] labs = new string[0];
    }

    private class LabList
    {
        public Lab[] labs;
    }

    private class Package
    {
        public int version;
        public long length;
    }

    private class ExamEntry
    {
        public string paperId;
        public string c_name;
        public string c_summary;
        public int lab_Num;
        public int experMaxTimes;
        public string status;
    }

    private class ExamList
    {
        public List<ExamEntry> exams = new List<ExamEntry>();
    }

    private class ExamLabs
    {
        public string[] labs;
    }

    /// <summary>Serves the catalogue, each lab's listing (query scan; {} for a lab not listed) and each lab's package head
    /// (query scan; version 0 for a lab not listed).</summary>
    public static void ServeLabs(params Lab[] labs)
    {
        Handle(LabListPath, request => JsonMapper.ToJson(new LabList { labs = labs }));
        Handle(LabStatePath, request =>
        {
            var lab = Find(labs, request);
            return lab == null ? "{}" : JsonMapper.ToJson(lab);
        });
        Handle(LabPackagePath, request =>
        {
            var lab = Find(labs, request);
            return JsonMapper.ToJson(lab == null ? new Package() : new Package { version = lab.version, length = lab.length });
        });
    }

    /// <summary>Serves the user's exam papers and each paper's labs (query paperId).</summary>
    public static void ServeExams(params Exam[] exams)
    {
        Handle(ExamListPath, request =>
        {
            var list = new ExamList();
            foreach (var exam in exams)
                list.exams.Add(new ExamEntry { paperId = exam.paperId, c_name = exam.c_name, c_summary = exam.c_summary, lab_Num = exam.labs.Length, experMaxTimes = exam.experMaxTimes, status = exam.status });
            return JsonMapper.ToJson(list);
        });
        Handle(ExamLabsPath, request =>
        {
            string id;
            request.query.TryGetValue("paperId", out id);
            foreach (var exam in exams)
                if (exam.paperId == id)
                    return JsonMapper.ToJson(new ExamLabs { labs = exam.labs });
            return JsonMapper.ToJson(new ExamLabs { labs = new string[0] });
        });
    }

    private static Lab Find(Lab[] labs, Request request)
    {
        string scan;
        request.query.TryGetValue("scan", out scan);
        foreach (var lab in labs)
            if (lab.scan == scan)
                return lab;
        return null;
    }
}
