// Stand-in for the lab app host's RecordLabDataArray: the records of one kind, oldest first.
using System.Collections.Generic;

public partial class RecordLabDataArray
{
    public RecordLabType recordLabType;
    public List<RecordLabData> recordLabDatas = new List<RecordLabData>();
}
