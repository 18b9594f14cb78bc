using System.Collections;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;
using UnityEngine;

namespace ExampleHost
{
    /// <summary>
    /// Writes config tables the way the host ships them under Resources/ILTableData: plain bytes in
    /// the tables' own protobuf layout (field 1 keys, field 2 rows, field 3 the table hash).
    /// </summary>
    public static class TableBytes
    {
        /// <summary>A row or nested message: the values of fields 1, 2, 3... in order; null skips a field.</summary>
        public static byte[] Row(params object[] fields)
        {
            var ms = new MemoryStream();
            for (int i = 0; i < fields.Length; i++)
                WriteField(ms, (uint)(i + 1), fields[i]);
            return ms.ToArray();
        }

        /// <summary>A whole table: rows given as key, row pairs.</summary>
        public static byte[] Table(string hash, params object[] keyRowPairs)
        {
            var ms = new MemoryStream();
            for (int i = 0; i < keyRowPairs.Length; i += 2)
            {
                WriteField(ms, 1, keyRowPairs[i]);
                WriteField(ms, 2, keyRowPairs[i + 1]);
            }
            WriteField(ms, 3, hash);
            return ms.ToArray();
        }

        /// <summary>Puts a table where its manager loads it.</summary>
        public static void Install(string name, byte[] bytes)
        {
            Resources.Add("ILTableData/" + name, new TextAsset(bytes));
        }

        private static void WriteField(Stream s, uint field, object value)
        {
            switch (value)
            {
                case null:
                    return;
                case string text:
                    WriteField(s, field, Encoding.UTF8.GetBytes(text));
                    return;
                case byte[] bytes:
                    ProtocolParser.WriteUInt32(s, field << 3 | (uint)Wire.LengthDelimited);
                    ProtocolParser.WriteBytes(s, bytes);
                    return;
                case float f:
                    ProtocolParser.WriteUInt32(s, field << 3 | (uint)Wire.Fixed32);
                    new BinaryWriter(s).Write(f);
                    return;
                case bool b:
                    ProtocolParser.WriteUInt32(s, field << 3);
                    ProtocolParser.WriteBool(s, b);
                    return;
                case IEnumerable repeated:
                    foreach (var item in repeated)
                        WriteField(s, field, item);
                    return;
                default:
                    ProtocolParser.WriteUInt32(s, field << 3);
                    ProtocolParser.WriteUInt64(s, (ulong)System.Convert.ToInt64(value));
                    return;
            }
        }
    }
}
