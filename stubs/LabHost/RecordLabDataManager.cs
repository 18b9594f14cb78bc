// Stand-in for the lab app host's RecordLabDataManager: the user's lab records, in memory, a list per kind (RecordLabType),
// at most one record of a lab in each; a lab recorded again moves to the end (the newest). Loading them at login is
// recorded in HostCalls. PostJosn sends them all to the lab platform for the logged-in user. A record
// list's delete (the form with the bool) raises OnDeleRecodData with the lab and the kind.
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;

public partial class RecordLabDataManager
{
    public static RecordLabDataArrayList recordLabDataArrayList = new RecordLabDataArrayList();

    static RecordLabDataManager()
    {
        Frames.Resetting += () =>
        {
            recordLabDataArrayList = new RecordLabDataArrayList();
            OnDeleRecodData = null;
        };
    }

    /// <summary>A record deleted from a record list: the lab and the kind (as a number).</summary>
    public static event Action<string, int> OnDeleRecodData;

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

    /// <summary>A record list's delete: removes the lab's record of that kind and raises OnDeleRecodData; posts the records at
    /// once when post is true. False if the lab had no record of that kind.</summary>
    public static bool RemoveRecordLabs(RecordLabData record, RecordLabType type, bool post)
    {
        var records = Records(type);
        if (records == null || records.RemoveAll(r => r.LabId == record.LabId) == 0)
            return false;
        OnDeleRecodData?.Invoke(record.LabId, (int)type);
        if (post)
            PostJosn();
        return true;
    }

    /// <summary>Clears the delete marks of the records of that kind.</summary>
    public static void RestRecordDeleSign(RecordLabType type)
    {
        var records = Records(type);
        if (records != null)
            foreach (var record in records)
                record.OnDeleteRecordLab(false);
    }

    /// <summary>Sends every record to the lab platform for the logged-in user (form fields id and records, the records as JSON).</summary>
    public static void PostJosn()
    {
        var form = new WWWForm();
        form.AddField("id", LogininfoArray.CurrentLogininfo.user.id);
        form.AddField("records", JsonMapper.ToJson(recordLabDataArrayList));
        IEnumeratorTool.StartCoroutine(IPost(UnityWebRequest.Post(SchoolInfoArray.CurrentSchoolInfo.schoolDomain + LabPlatform.RecordsPath, form)));
    }

    private static IEnumerator IPost(UnityWebRequest request)
    {
        yield return request.SendWebRequest();
        if (!string.IsNullOrEmpty(request.error))
            BDebug.Log("records: " + request.error);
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

    public static bool GetDataIsNull(int type)
    {
        return GetDataIsNull((RecordLabType)type);
    }

    public static List<RecordLabData> GetRecordLabDatas(int type)
    {
        return GetRecordLabDatas((RecordLabType)type);
    }

    private static List<RecordLabData> Records(RecordLabType type)
    {
        foreach (var array in recordLabDataArrayList.recordLabDataArrays)
            if (array.recordLabType == type)
                return array.recordLabDatas;
        return null;
    }
}
