// Stand-in for the lab app host's RecordLabData: one lab record (RecordLabDataManager), naming the lab it is of, the time it was
// made on the host's clock (startTime; a fixed start date moved on by the frame clock) and, for a record that ends (an exam), its
// end; deleLabIs marks it for deletion in a record list's edit mode.
using System;
using UnityEngine;

public partial class RecordLabData
{
    private static readonly DateTime ClockStart = new DateTime(2024, 1, 1, 12, 0, 0);

    public string LabId;
    public string LabName;
    public string startTime;
    public string endTime;
    public bool deleLabIs;

    public RecordLabData(LabItem item)
    {
        LabId = item.scan;
        LabName = item.cName;
        startTime = ClockStart.AddSeconds(Time.time).ToString("yyyy-MM-dd HH:mm");
    }

    public void OnDeleteRecordLab(bool delete)
    {
        deleLabIs = delete;
    }

    /// <summary>Whether the record is marked for deletion.</summary>
    public bool GetRecordLabData()
    {
        return deleLabIs;
    }
}
