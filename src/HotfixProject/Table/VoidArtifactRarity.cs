/*
 * Three rarity levels numbered upward: Rare 0, Epic 1, Legend 2.
 */
namespace HotfixProject.Table
{
    public enum VoidArtifactRarity
    {
        Rare,
        Epic,
        Legend,
    }
}
