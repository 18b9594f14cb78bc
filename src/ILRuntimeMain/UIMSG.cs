/*
 * Five message identifiers numbered 0 to 4, with Max equal to 5, their count.
 */
namespace ILRuntimeMain
{
    public enum UIMSG
    {
        UpdateClubData,
        UpdateNotice,
        UpdateMember,
        UpdateMemberNoNet,
        OperMember ,
        Max,
    }
}
