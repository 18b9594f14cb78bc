using SilentOrbit.ProtocolBuffers;

namespace HotfixProject.Table
{
    /// <summary>
    /// 物品+数量 对
    /// </summary>
    public partial class ItemNumPair
    {
        /// <summary>
        /// 物品ID
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// 数量
        /// </summary>
        public long Num { get; private set; }
    }
}
