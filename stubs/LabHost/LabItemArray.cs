// Stand-in for the lab app host's lab catalogue lists (LabItemControl.LabItemArray): every lab by scan in the platform's
// order, the exam and recommended labs, each category's sub-types and each sub-type's labs.
using System.Collections.Generic;

public partial class LabItemArray
{
    public Dictionary<string, LabItem> Dic_LabItem = new Dictionary<string, LabItem>();
    public List<LabItem> ExamLabArray = new List<LabItem>();
    public List<LabItem> RecommendLabArray = new List<LabItem>();
    public Dictionary<string, List<string>> LabTypes = new Dictionary<string, List<string>>();
    public Dictionary<string, List<LabItem>> LabItemsOfType2 = new Dictionary<string, List<LabItem>>();

    /// <summary>The number of labs under a category's sub-types.</summary>
    public int GetLabCountOfLevel1(string level1)
    {
        int count = 0;
        List<string> level2s;
        if (LabTypes.TryGetValue(level1, out level2s))
            foreach (var level2 in level2s)
                count += LabItemsOfType2[level2].Count;
        return count;
    }

    internal void Add(LabItem item, string level1, string level2, bool recommend, bool exam)
    {
        Dic_LabItem[item.scan] = item;
        if (exam)
            ExamLabArray.Add(item);
        if (recommend)
            RecommendLabArray.Add(item);
        if (string.IsNullOrEmpty(level1) || string.IsNullOrEmpty(level2))
            return;
        if (!LabTypes.ContainsKey(level1))
            LabTypes[level1] = new List<string>();
        if (!LabTypes[level1].Contains(level2))
            LabTypes[level1].Add(level2);
        if (!LabItemsOfType2.ContainsKey(level2))
            LabItemsOfType2[level2] = new List<LabItem>();
        LabItemsOfType2[level2].Add(item);
    }
}
