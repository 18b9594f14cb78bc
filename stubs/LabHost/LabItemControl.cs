// Stand-in for the lab app host's LabItemControl: the lab catalogue. Loading it after login is recorded in HostCalls
// (DESIGN.md item 7); the catalogue comes with the lab screens that read it.
public partial class LabItemControl
{
    public static LabItemControl instance { get; } = new LabItemControl();

    public void LoadLabItem()
    {
        HostCalls.Record("LabItemControl.LoadLabItem");
    }
}
