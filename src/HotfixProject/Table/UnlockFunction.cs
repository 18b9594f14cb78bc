/*
 * Declares unlockable function identifiers numbered implicitly from zero in declaration order, so
 * UF_FirstPay is 0 and UF_Guild is 20; inserting a member shifts every later value.
 */
namespace HotfixProject.Table
{
    public enum UnlockFunction
    {
        UF_FirstPay,
        UF_Tasks,
        UF_NewPlayerGift,
        UF_AFK,
        UF_RapidAFK,
        UF_Tower,
        UF_Research,
        UF_Shop,
        UF_Gacha,
        UF_Hard,
        UF_Bounty,
        UF_ConsumableItem,
        UF_Exclusive,
        UF_ExclusiveShop,
        UF_Online,
        UF_ChipBox,
        UF_Chat,
        UF_CurrencyShop,
        UF_Club,
        UF_ResonanceCrystal,
        UF_Guild,
    }
}
