// Stand-in for the lab app host's SoundControl: each sound played is recorded in HostCalls.
public partial class SoundControl
{
    public static SoundControl instance { get; } = new SoundControl();

    public void PlayAudio(string name)
    {
        HostCalls.Record("SoundControl.PlayAudio", name);
    }
}
