
/*
 * Turns one entry of ExploreDescKey into localized text through TableLocalization.
 */
namespace HotfixProject.Table
{
    public partial class ClubExplore
    {
        public string ExploreDesc(int index)
        {
            return TableLocalization.Get(ExploreDescKey[index]);
        }
    }
}
