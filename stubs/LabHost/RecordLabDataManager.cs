// Stand-in for the lab app host's RecordLabDataManager: the user's lab records. Loading them at login is recorded in
// HostCalls (DESIGN.md item 7); the record store comes with the lab screens that read it.
public partial class RecordLabDataManager
{
    public static void InitRecodLabData()
    {
        HostCalls.Record("RecordLabDataManager.InitRecodLabData");
    }
}
