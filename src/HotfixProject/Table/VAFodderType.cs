/*
 * Three fodder kinds with implicit values 0, 1 and 2.
 */
namespace HotfixProject.Table
{
    public enum VAFodderType
    {
        VAFodderTypeNormal,
        VAFodderTypeExp,
        VAFodderTypeAscend,
    }
}
