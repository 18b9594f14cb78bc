/*
 * Three entries numbered 0 to 2, with Max equal to 3, their count.
 */
namespace HotfixProject.UI
{
    public enum ItemInUI
    {
        Main,
        Manage_Apply,
        Manage_Mag,
        Max,
    }
}
