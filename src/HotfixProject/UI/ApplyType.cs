/*
 * Three states; None is zero, so it is the default value.
 */
namespace HotfixProject.UI
{
    public enum ApplyType
    {
        None,
        Refuse,
        Apply,
    }
}
