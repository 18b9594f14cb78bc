/*
 * Three int properties, set only inside the class, as by its deserializers.
 */
using SilentOrbit.ProtocolBuffers;

namespace HotfixProject.Table
{
    public partial class IntKVWPair
    {
        public int ID { get; private set; }
        public int Num { get; private set; }
        public int Weight { get; private set; } = 0;
    }
}
