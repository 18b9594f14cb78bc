/*
 * Slot states numbered from zero, with Lock as the default value.
 */
namespace HotfixProject.UI
{
    public enum ResonanceCrystalSlotState
    {
        Lock,
        Empty,
        Artifact,
        CD,
        /// <summary>
        /// Explicitly 3, the same value as CD, so the two compare equal.
        /// </summary>
        Unlock = 3,
    }
}
