using SilentOrbit.ProtocolBuffers;

namespace HotfixProject.Table
{
    /// <summary>
    /// 数据表格的年月日
    /// </summary>
    public partial class Date
    {
        /// <summary>
        /// 年，
        /// </summary>
        public int Year { get; private set; }
        /// <summary>
        /// 月，是 月实际数值
        /// </summary>
        public int Month { get; private set; }
        /// <summary>
        /// 日，是 日数
        /// </summary>
        public int Day { get; private set; }
    }
}
