// Stand-in for the lab app host's RecordLabData: one lab record (RecordLabDataManager), naming the lab it is of.
public partial class RecordLabData
{
    public string LabId;
    public string LabName;

    public RecordLabData(LabItem item)
    {
        LabId = item.scan;
        LabName = item.cName;
    }
}
