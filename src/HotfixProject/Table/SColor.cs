/*
 * Reads and writes a protocol buffers message of four integer channel values, each a varint under
 * fields 1 to 4. Every reader zeroes all four properties, then decodes tags until the end of the
 * stream, a varint-prefixed limit, or a caller-given length, so absent fields read as 0. Serialize
 * writes all four fields in field order whatever their values. The byte-array and length-delimited
 * helpers wrap it.
 */
namespace HotfixProject.Table
{

    public class SColor
    {
        /// <summary>
        /// Stored as an int but carried on the wire as an unsigned varint. Nothing here limits it
        /// to 0-255, and any int value comes back unchanged through the casts in Serialize and the
        /// readers.
        /// </summary>
        public int R { get; private set; }

        public int G { get; private set; }

        public int B { get; private set; }

        public int A { get; private set; }

        public static int PID { get { return 0; } }

        public static SColor Deserialize(System.IO.Stream stream) { SColor instance = new SColor(); Deserialize(stream, instance); return instance; }

        public static SColor DeserializeLengthDelimited(System.IO.Stream stream) { SColor instance = new SColor(); DeserializeLengthDelimited(stream, instance); return instance; }

        public static SColor DeserializeLength(System.IO.Stream stream, int length) { SColor instance = new SColor(); DeserializeLength(stream, length, instance); return instance; }

        public static SColor Deserialize(byte[] buffer) { SColor instance = new SColor(); using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance; }

        /// <summary>
        /// Fills the given instance, replacing all four values because the reader zeroes them
        /// first.
        /// </summary>
        public static SColor Deserialize(byte[] buffer, SColor instance) { using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance; }

        public static SColor Deserialize(System.IO.Stream stream, SColor instance)
        {
            // Zeroing first means a channel missing from the input reads as 0 rather than keeping
            // a value from an earlier read into the same instance.
            instance.R = (int)0;
            instance.G = (int)0;
            instance.B = (int)0;
            instance.A = (int)0;
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    // Key bytes 8, 16, 24 and 32 are fields 1 to 4 with wire type 0, each computed
                    // as field << 3.
                    case 8:
                        {
                            // Casting the 64-bit value to int keeps its low 32 bits, which
                            // restores negative values that Serialize sign-extended. A varint
                            // value of 200 simply gives 200.
                            instance.R = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        }
                    case 16:
                        {
                            instance.G = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        }
                    case 24:
                        {
                            instance.B = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        }
                    case 32:
                        {
                            instance.A = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        }
                    // A channel sent with another wire type is not matched above and is skipped
                    // here, for example field 1 as fixed32 under key 13. A channel sent twice is
                    // assigned twice, so the later value stays.
                    default:
                        {
                            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                            if (key.Field == 0) throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }
            return instance;
        }

        public static SColor DeserializeLengthDelimited(System.IO.Stream stream, SColor instance)
        {
            instance.R = (int)0;
            instance.G = (int)0;
            instance.B = (int)0;
            instance.A = (int)0;
            // The prefix counts the bytes after itself. With a prefix of 8 read at position 20,
            // the varint takes one byte, so the limit is 21 + 8 = 29.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Decoding continues only while inside the limit, and stops cleanly on landing
                // exactly on it. A varint whose bytes cross the limit leaves the position beyond
                // it and causes the Read past max limit error.
                if (stream.Position < limit)
                {
                    int num = stream.ReadByte();
                    // Inside the limit, the end of the stream means fewer bytes arrived than the
                    // prefix promised, so this is treated as an error.
                    if (num == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (num)
                    {
                        case 8:
                            {
                                instance.R = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        case 16:
                            {
                                instance.G = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        case 24:
                            {
                                instance.B = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        case 32:
                            {
                                instance.A = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        default:
                            {
                                global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                                if (key.Field == 0) throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        public static SColor DeserializeLength(System.IO.Stream stream, int length, SColor instance)
        {
            instance.R = (int)0;
            instance.G = (int)0;
            instance.B = (int)0;
            instance.A = (int)0;
            // The caller's length replaces the prefix. A length of 0 returns immediately with all
            // four channels at 0.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int num = stream.ReadByte();
                    if (num == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (num)
                    {
                        case 8:
                            {
                                instance.R = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        case 16:
                            {
                                instance.G = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        case 24:
                            {
                                instance.B = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        case 32:
                            {
                                instance.A = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        default:
                            {
                                global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                                if (key.Field == 0) throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, SColor instance)
        {
            var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // Every channel is written even when it is 0, so a fully zero color still takes 8
            // bytes: 08 00 10 00 18 00 20 00.
            stream.WriteByte(8);
            // Casting an int to ulong sign-extends it. A negative channel such as -1 becomes
            // 0xFFFFFFFFFFFFFFFF and encodes as a 10-byte varint, while 255 encodes as the two
            // bytes FF 01.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.R);
            stream.WriteByte(16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.G);
            stream.WriteByte(24);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.B);
            stream.WriteByte(32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.A);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        public static byte[] SerializeToBytes(SColor instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(System.IO.Stream stream, SColor instance)
        {
            // The body is encoded in full first so its size can lead. With all four channels below
            // 128, the body is 8 bytes and the prefix is the single byte 0x08.
            var data = SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }

    }

}
