/*
 * Reads and writes a protocol buffers message holding one repeated integer field, field 1, carried
 * as one varint per value, each behind its own key byte. The readers create the list when it is
 * missing and append each value in wire order. They stop at the end of the stream, at a
 * varint-prefixed limit, or at a caller-given length. Serialize writes the values back in list
 * order, and the byte-array and length-delimited helpers wrap it.
 */
namespace HotfixProject.Table
{

    public class SelectAward
    {
        /// <summary>
        /// Every reader appends to this list and none clears it, so parsing into an instance that
        /// already holds values accumulates them. Duplicate values are kept as separate entries.
        /// </summary>
        [global::System.ComponentModel.Description(@"droplist id")]
        public System.Collections.Generic.List<int> Droplist { get; private set; }

        public static int PID { get { return 0; } }

        public static SelectAward Deserialize(System.IO.Stream stream) { SelectAward instance = new SelectAward(); Deserialize(stream, instance); return instance; }

        public static SelectAward DeserializeLengthDelimited(System.IO.Stream stream) { SelectAward instance = new SelectAward(); DeserializeLengthDelimited(stream, instance); return instance; }

        public static SelectAward DeserializeLength(System.IO.Stream stream, int length) { SelectAward instance = new SelectAward(); DeserializeLength(stream, length, instance); return instance; }

        public static SelectAward Deserialize(byte[] buffer) { SelectAward instance = new SelectAward(); using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance; }

        /// <summary>
        /// Appends to the given instance's existing list instead of replacing it.
        /// </summary>
        public static SelectAward Deserialize(byte[] buffer, SelectAward instance) { using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance; }

        public static SelectAward Deserialize(System.IO.Stream stream, SelectAward instance)
        {
            // Created only when null, so a message with no field 1 still leaves an empty, non-null
            // list.
            if (instance.Droplist == null) instance.Droplist = new System.Collections.Generic.List<int>();
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                global::SilentOrbit.ProtocolBuffers.Key key;
                switch (num)
                {
                    // 8 is field 1 with wire type 0. Each occurrence adds one value, so the tag
                    // repeated three times yields three entries. Only this unpacked form, with a
                    // key byte before each value, is matched here.
                    case 8:
                        {
                            // Casting the 64-bit varint to int keeps the low 32 bits, so negative
                            // ids written by Serialize come back unchanged.
                            instance.Droplist.Add((int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
                            continue;
                        }
                    default:
                        {
                            key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                            if (key.Field == 0) throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }
            return instance;
        }

        public static SelectAward DeserializeLengthDelimited(System.IO.Stream stream, SelectAward instance)
        {
            if (instance.Droplist == null) instance.Droplist = new System.Collections.Generic.List<int>();
            // The limit is the prefix plus the position after reading it. A prefix of 5 read at
            // position 0 gives a limit of 6.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Reading continues only below the limit and ends exactly on it. A varint that
                // crosses the limit leaves the position past it, which throws.
                if (stream.Position < limit)
                {
                    int num = stream.ReadByte();
                    if (num == -1)
                        throw new System.IO.EndOfStreamException();
                    global::SilentOrbit.ProtocolBuffers.Key key;
                    switch (num)
                    {
                        case 8:
                            {
                                instance.Droplist.Add((int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
                                continue;
                            }
                        default:
                            {
                                key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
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

        public static SelectAward DeserializeLength(System.IO.Stream stream, int length, SelectAward instance)
        {
            if (instance.Droplist == null) instance.Droplist = new System.Collections.Generic.List<int>();
            // The caller's length replaces the prefix. A length of 0 yields the list unchanged.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int num = stream.ReadByte();
                    if (num == -1)
                        throw new System.IO.EndOfStreamException();
                    global::SilentOrbit.ProtocolBuffers.Key key;
                    switch (num)
                    {
                        case 8:
                            {
                                instance.Droplist.Add((int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
                                continue;
                            }
                        default:
                            {
                                key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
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

        public static void Serialize(System.IO.Stream stream, SelectAward instance)
        {
            var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            if (instance.Droplist != null)
            {
                // Each value gets its own key byte. The list [5, 300] becomes 08 05 08 AC 02, and
                // an empty or null list writes nothing.
                foreach (var i in instance.Droplist)
                {
                    stream.WriteByte((byte)8);
                    // Negative values are sign-extended to 64 bits, so each takes 10 bytes.
                    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)i);
                }
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        public static byte[] SerializeToBytes(SelectAward instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(System.IO.Stream stream, SelectAward instance)
        {
            // The whole body is encoded first so its length can be written ahead of it. For [5,
            // 300], the body is 5 bytes and the prefix is 0x05.
            var data = SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }

    }

}
