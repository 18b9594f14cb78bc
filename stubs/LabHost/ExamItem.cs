// Stand-in for the lab app host's ExamItem: one exam paper of the user (AppExamControl), with its labs once fetched.
using System.Collections.Generic;

public partial class ExamItem
{
    public string paperId;
    public string c_name;
    public string c_summary;
    public int lab_Num;
    public int experMaxTimes;

    /// <summary>"1" not started, "2" under way, "3" ended.</summary>
    public string status;

    public List<LabItem> labs = new List<LabItem>();
}
