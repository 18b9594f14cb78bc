/*
 * Three message identifiers with implicit values 0, 1 and 2.
 */
namespace ILRuntimeMain
{
    public enum DoubleUIMsg
    {
        showClubPage,
        showCrystal,
        UpdateNewPlayerGiftGroup,
    }
}
