// Stand-in for the lab app host's RecordLabDataManager: the user's lab records, in memory, a list per kind (RecordLabType),
// at most one record of a lab in each; a lab recorded again moves to the end (the newest). Loading them at login is
// recorded in HostCalls (DESIGN.md item 7).
using System.Collections.Generic;
using UnityEngine;

public partial class RecordLabDataManager
{
    public static RecordLabDataArrayList recordLabDataArrayList = new RecordLabDataArrayList();

    static RecordLabDataManager()
    {
        Frames.Resetting += () => recordLabDataArrayList = new RecordLabDataArrayList();
    }

    public static void InitRecodLabData()
    {
        HostCalls.Record("RecordLabDataManager.InitRecodLabData");
    }

    public static void AddRecordLabs(RecordLabData record, RecordLabType type)
    {
        var records = Records(type);
        if (records == null)
        {
            var array = new RecordLabDataArray { recordLabType = type };
            recordLabDataArrayList.recordLabDataArrays.Add(array);
            records = array.recordLabDatas;
        }
        records.RemoveAll(r => r.LabId == record.LabId);
        records.Add(record);
    }

    public static void RemoveRecordLabs(RecordLabData record, RecordLabType type)
    {
        Records(type)?.RemoveAll(r => r.LabId == record.LabId);
    }

    public static void RemoveRecordLabs(LabItem item, RecordLabType type)
    {
        Records(type)?.RemoveAll(r => r.LabId == item.scan);
    }

    public static bool MatchRecordLabType(LabItem item, RecordLabType type)
    {
        var records = Records(type);
        return records != null && records.Exists(r => r.LabId == item.scan);
    }

    /// <summary>True when there is a list of that kind (despite the name).</summary>
    public static bool GetDataIsNull(RecordLabType type)
    {
        return Records(type) != null;
    }

    /// <summary>The list of that kind, oldest first (the store's own list), or null.</summary>
    public static List<RecordLabData> GetRecordLabDatas(RecordLabType type)
    {
        return Records(type);
    }

    private static List<RecordLabData> Records(RecordLabType type)
    {
        foreach (var array in recordLabDataArrayList.recordLabDataArrays)
            if (array.recordLabType == type)
                return array.recordLabDatas;
        return null;
    }
}
