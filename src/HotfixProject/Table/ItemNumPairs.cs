/*
 * Reads and writes a protocol buffers message whose only recognized field is field 1, a repeated
 * embedded message whose entries ItemNumPair decodes and encodes. Three readers share one tag
 * loop: one reads to the end of the stream, one first reads a varint length prefix, and one takes
 * the length from the caller. The stream and byte-array shortcuts create or reuse an instance and
 * forward to them. Serialize writes each entry behind its own length prefix, and SerializeToBytes
 * and SerializeLengthDelimited wrap it for byte arrays and prefixed output.
 */
namespace HotfixProject.Table
{

    public class ItemNumPairs
    {
        /// <summary>
        /// Filled by the readers in wire order. A reader creates the list only when it is null, so
        /// an instance that already holds entries gets the new ones appended after them. Serialize
        /// writes nothing for a null list.
        /// </summary>
        public System.Collections.Generic.List<ItemNumPair> items { get; private set; }

        public static int PID { get { return 0; } }

        public static ItemNumPairs Deserialize(System.IO.Stream stream) { ItemNumPairs instance = new ItemNumPairs(); Deserialize(stream, instance); return instance; }

        public static ItemNumPairs DeserializeLengthDelimited(System.IO.Stream stream) { ItemNumPairs instance = new ItemNumPairs(); DeserializeLengthDelimited(stream, instance); return instance; }

        public static ItemNumPairs DeserializeLength(System.IO.Stream stream, int length) { ItemNumPairs instance = new ItemNumPairs(); DeserializeLength(stream, length, instance); return instance; }

        public static ItemNumPairs Deserialize(byte[] buffer) { ItemNumPairs instance = new ItemNumPairs(); using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance; }

        /// <summary>
        /// Reuses the caller's instance, so its existing items list is kept and extended rather
        /// than replaced.
        /// </summary>
        public static ItemNumPairs Deserialize(byte[] buffer, ItemNumPairs instance) { using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance; }

        /// <summary>
        /// Runs until ReadByte returns -1, so the whole remaining stream must belong to this
        /// message, and an empty stream yields an empty list. This reader never consults
        /// stream.Position.
        /// </summary>
        public static ItemNumPairs Deserialize(System.IO.Stream stream, ItemNumPairs instance)
        {
            if (instance.items == null) instance.items = new System.Collections.Generic.List<ItemNumPair>();
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                global::SilentOrbit.ProtocolBuffers.Key key;
                switch (num)
                {
                    // 10 is the key byte for field 1 with wire type 2, computed as (1 << 3) | 2.
                    // Each occurrence is one length-prefixed ItemNumPair appended to the list.
                    case 10:
                        {
                            instance.items.Add(ItemNumPair.DeserializeLengthDelimited(stream));
                            continue;
                        }
                    default:
                        {
                            key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                            // Field number 0 is not valid in protocol buffers, so a zero field
                            // means the stream is misaligned; any other unknown field is
                            // skipped here.
                            if (key.Field == 0) throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }
            return instance;
        }

        public static ItemNumPairs DeserializeLengthDelimited(System.IO.Stream stream, ItemNumPairs instance)
        {
            if (instance.items == null) instance.items = new System.Collections.Generic.List<ItemNumPair>();
            // The prefix counts the bytes after itself, so the end offset is the prefix plus the
            // position reached after reading it. A prefix of 6 read at position 10 takes one byte,
            // so the limit is 11 + 6 = 17.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Fields are read only while inside the limit, and landing exactly on it ends the
                // message. If the last field's data runs past the prefixed size, the position
                // overshoots and the loop throws instead of consuming bytes that belong to
                // whatever follows.
                if (stream.Position < limit)
                {
                    int num = stream.ReadByte();
                    // Inside the limit, reaching the end of the stream means the data is shorter
                    // than its prefix claimed, so this is an error rather than a normal stop.
                    if (num == -1)
                        throw new System.IO.EndOfStreamException();
                    global::SilentOrbit.ProtocolBuffers.Key key;
                    switch (num)
                    {
                        case 10:
                            {
                                instance.items.Add(ItemNumPair.DeserializeLengthDelimited(stream));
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

        public static ItemNumPairs DeserializeLength(System.IO.Stream stream, int length, ItemNumPairs instance)
        {
            if (instance.items == null) instance.items = new System.Collections.Generic.List<ItemNumPair>();
            // Uses the same bounded loop, but the caller supplies the byte count instead of a
            // prefix read from the stream. A length of 0 returns at once with an empty list.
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
                        case 10:
                            {
                                instance.items.Add(ItemNumPair.DeserializeLengthDelimited(stream));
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

        public static void Serialize(System.IO.Stream stream, ItemNumPairs instance)
        {
            // Borrowed from ProtocolParser.Stack and pushed back after the loop. It holds the
            // encoded bytes of one entry at a time.
            var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            if (instance.items != null)
            {
                foreach (var i in instance.items)
                {
                    stream.WriteByte((byte)10);
                    // Each entry's size must be written before its bytes, so the entry is first
                    // encoded into the cleared buffer. Clearing drops the previous entry's bytes.
                    msField.SetLength(0);
                    ItemNumPair.Serialize(msField, i);
                    // An entry that encodes to 300 bytes produces 0x0A, then the varint 0xAC 0x02,
                    // then the 300 bytes.
                    uint sizei = (uint)msField.Length;
                    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)sizei);
                    msField.WriteTo(stream);
                }
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        public static byte[] SerializeToBytes(ItemNumPairs instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(System.IO.Stream stream, ItemNumPairs instance)
        {
            // The whole message is encoded first because its total length must be written before
            // it. An empty or null list gives a zero-length body and a single 0x00 prefix byte.
            var data = SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }

    }

}
