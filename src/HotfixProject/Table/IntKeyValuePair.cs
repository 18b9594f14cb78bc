using SilentOrbit.ProtocolBuffers;

namespace HotfixProject.Table
{
    /// <summary>
    /// KV键值对
    /// </summary>
    public partial class IntKeyValuePair
    {
        /// <summary>
        /// key
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// value
        /// </summary>
        public int Num { get; private set; }
    }
}
