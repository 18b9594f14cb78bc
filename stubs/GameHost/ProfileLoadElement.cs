// Stand-in for the host's NortetiaClient.ProfileHandler.ProfileLoadElement: only the field HotFix.DoHotFix sets.
namespace NortetiaClient.ProfileHandler
{
    public class ProfileLoadElement
    {
        public int fame;
    }
}
