// Stand-in for the host's GALBENO.Core.CommonUtility: the CRC-32 of a text key, handed on to System.IO.Hashing.
using System.IO.Hashing;
using System.Text;

namespace GALBENO.Core
{
    public static class CommonUtility
    {
        public static class Crc32
        {
            public static uint Compute(string text)
            {
                return System.IO.Hashing.Crc32.HashToUInt32(Encoding.UTF8.GetBytes(text));
            }
        }
    }
}
