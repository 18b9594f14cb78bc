// Stand-in for the lab app host's RecordLabDataArrayList: the user's lab records, a list per kind.
using System.Collections.Generic;

public partial class RecordLabDataArrayList
{
    public List<RecordLabDataArray> recordLabDataArrays = new List<RecordLabDataArray>();
}
