/*
 * Four energy kinds numbered 0 to 3 in declaration order.
 */
namespace HotfixProject.Table
{
    public enum VoidArtifactEnergyType
    {
        ArtifactEnergyArms,
        ArtifactEnergyProtect,
        ArtifactEnergyExplore,
        ArtifactEnergyCommon,
    }
}
