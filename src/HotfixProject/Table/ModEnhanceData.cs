/*
 * Reads and writes a three-field protocol buffers message: an enum value as a varint under field
 * 1, and two single-precision floats as fixed 32-bit values under fields 2 and 3. Each reader
 * resets all three properties to their defaults, then runs the shared tag loop. That loop stops at
 * the end of the stream, at a varint-prefixed limit, or at a length the caller gives. Serialize
 * emits all three fields in field order, and the byte-array and length-delimited helpers wrap it.
 */
namespace HotfixProject.Table
{

    public class ModEnhanceData
    {
        /// <summary>
        /// Holds ArtifactEnergyArms after any read where field 1 is absent from the input. Only the
        /// readers in this class assign it.
        /// </summary>
        public VoidArtifactEnergyType ArtifactEnergyType { get; private set; }

        public float AddHPRatio { get; private set; }

        public float AddDamageRatio { get; private set; }

        public static int PID { get { return 0; } }

        public static ModEnhanceData Deserialize(System.IO.Stream stream) { ModEnhanceData instance = new ModEnhanceData(); Deserialize(stream, instance); return instance; }

        public static ModEnhanceData DeserializeLengthDelimited(System.IO.Stream stream) { ModEnhanceData instance = new ModEnhanceData(); DeserializeLengthDelimited(stream, instance); return instance; }

        public static ModEnhanceData DeserializeLength(System.IO.Stream stream, int length) { ModEnhanceData instance = new ModEnhanceData(); DeserializeLength(stream, length, instance); return instance; }

        public static ModEnhanceData Deserialize(byte[] buffer) { ModEnhanceData instance = new ModEnhanceData(); using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance; }

        /// <summary>
        /// Overwrites all three properties of the given instance, since the reader resets them
        /// before parsing.
        /// </summary>
        public static ModEnhanceData Deserialize(byte[] buffer, ModEnhanceData instance) { using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance; }

        public static ModEnhanceData Deserialize(System.IO.Stream stream, ModEnhanceData instance)
        {
            // The reader is used only for the 4-byte float payloads. Keys and varints are still
            // read straight from the stream, so both share one stream position.
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            // Resetting before the loop makes missing fields come out as these defaults rather
            // than as values left from an earlier read into the same instance.
            instance.ArtifactEnergyType = VoidArtifactEnergyType.ArtifactEnergyArms;
            instance.AddHPRatio = (float)0;
            instance.AddDamageRatio = (float)0;
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    // 8 is field 1 with wire type 0 (varint). The raw number is cast straight to
                    // the enum type, so the property holds whatever number was written.
                    case 8:
                        {
                            instance.ArtifactEnergyType = (VoidArtifactEnergyType)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        }
                    // 21 is field 2 with wire type 5, computed as (2 << 3) | 5: a fixed 4-byte
                    // little-endian value read as an IEEE float. 29 below is field 3 encoded the
                    // same way, (3 << 3) | 5. A repeated field simply assigns again, so the last
                    // occurrence wins.
                    case 21:
                        {
                            instance.AddHPRatio = br.ReadSingle();
                            continue;
                        }
                    case 29:
                        {
                            instance.AddDamageRatio = br.ReadSingle();
                            continue;
                        }
                    // Tags other than the three above come here and are skipped. This includes a
                    // known field number sent with a different wire type, such as field 2 as a
                    // varint under key 16.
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

        public static ModEnhanceData DeserializeLengthDelimited(System.IO.Stream stream, ModEnhanceData instance)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            instance.ArtifactEnergyType = VoidArtifactEnergyType.ArtifactEnergyArms;
            instance.AddHPRatio = (float)0;
            instance.AddDamageRatio = (float)0;
            // The limit is the prefixed byte count plus the position after the prefix. A prefix of
            // 12 read at position 0 takes one byte, so the loop stops at 13.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // The loop ends only on landing exactly on the limit. A 4-byte float that starts 2
                // bytes before the limit moves the position past it and triggers the Read past max
                // limit error.
                if (stream.Position < limit)
                {
                    int num = stream.ReadByte();
                    // Running out of data before the limit means the input is shorter than its
                    // prefix, so this throws instead of ending normally.
                    if (num == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (num)
                    {
                        case 8:
                            {
                                instance.ArtifactEnergyType = (VoidArtifactEnergyType)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        case 21:
                            {
                                instance.AddHPRatio = br.ReadSingle();
                                continue;
                            }
                        case 29:
                            {
                                instance.AddDamageRatio = br.ReadSingle();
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

        public static ModEnhanceData DeserializeLength(System.IO.Stream stream, int length, ModEnhanceData instance)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            instance.ArtifactEnergyType = VoidArtifactEnergyType.ArtifactEnergyArms;
            instance.AddHPRatio = (float)0;
            instance.AddDamageRatio = (float)0;
            // The caller's length takes the place of the prefix; otherwise this behaves like the
            // length-delimited reader, and a length of 0 leaves only the defaults.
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
                                instance.ArtifactEnergyType = (VoidArtifactEnergyType)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                                continue;
                            }
                        case 21:
                            {
                                instance.AddHPRatio = br.ReadSingle();
                                continue;
                            }
                        case 29:
                            {
                                instance.AddDamageRatio = br.ReadSingle();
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

        /// <summary>
        /// Writes fields 1, 2 and 3 in order even when they equal the defaults. With an enum whose
        /// number is 0 and both ratios 0, the body is 12 bytes: 08 00, then 15 and four zero bytes,
        /// then 1D and four zero bytes.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, ModEnhanceData instance)
        {
            // The writer is used only for the two floats, writing their 4 bytes little-endian
            // right after the key byte written on the stream.
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ArtifactEnergyType);
            stream.WriteByte(21);
            bw.Write(instance.AddHPRatio);
            stream.WriteByte(29);
            bw.Write(instance.AddDamageRatio);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        public static byte[] SerializeToBytes(ModEnhanceData instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(System.IO.Stream stream, ModEnhanceData instance)
        {
            // The body is built in full first so its length can precede it. A 12-byte body gets
            // the prefix byte 0x0C.
            var data = SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }

    }

}
