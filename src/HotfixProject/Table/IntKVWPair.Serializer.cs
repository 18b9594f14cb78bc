/*
 * Encodes an IntKVWPair as a protocol buffers message of three varint fields: ID as field 1 (key
 * 8), Num as field 2 (key 16) and Weight as field 3 (key 24). The instance readers zero all three
 * fields and then parse keys, stopping at end of stream, at the end of a varint length prefix, or
 * after a byte count from the caller; the parameterless and byte-array overloads only create an
 * instance or wrap a MemoryStream and delegate to them. On the write side, Serialize emits all
 * three fields, SerializeToBytes captures them in an array, and SerializeLengthDelimited adds the
 * length prefix the matching reader expects.
 */
namespace HotfixProject.Table
{
    public partial class IntKVWPair 
    {
        /// <summary>
        /// Constant 0; no code in this class uses it.
        /// </summary>
        public static int PID { get { return 0; } }

        /// <summary>
        /// Read from stream until end of stream
        /// </summary>
        public static IntKVWPair Deserialize(System.IO.Stream stream)
        {
            var instance = new IntKVWPair();
            // Consumes the stream to its end, so the stream must hold nothing but this pair.
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reader from a length prefixed stream
        /// </summary>
        public static IntKVWPair DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new IntKVWPair();
            // The stream must begin with a varint length; the instance overload checks that
            // exactly that many bytes are used.
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reader from a stream with a given length
        /// </summary>
        public static IntKVWPair DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new IntKVWPair();
            // The caller supplies the byte count, with no prefix in the stream.
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static IntKVWPair Deserialize(byte[] buffer)
        {
            var instance = new IntKVWPair();
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static IntKVWPair Deserialize(byte[] buffer, IntKVWPair instance)
        {
            // Reuses the given instance; the reset inside the stream reader discards its old
            // values.
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static IntKVWPair Deserialize(System.IO.Stream stream, IntKVWPair instance)
        {
            // Zero is the value for any field not present, since protocol buffers may leave
            // default values out.
            instance.ID = 0;
            instance.Num = 0;
            instance.Weight = 0;
            while(true)
            {
                // One byte is read per key; -1 marks end of stream and ends the loop.
                int keyByte = stream.ReadByte();
                if(keyByte == -1)
                    break;
                // Key byte = field number × 8 + wire type, and wire type 0 is varint, so 8, 16 and
                // 24 are fields 1, 2 and 3 with varint values. A repeated field keeps its last
                // value.
                switch (keyByte)
                {
                    case 8:
                        // Reads a 64-bit varint and narrows it to int unchecked, keeping the low
                        // 32 bits; E9 07 decodes to 1001.
                        instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Num = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Weight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Other key bytes go to ReadKey, which may read further bytes of a
                        // multi-byte key; field number 0 throws, and any other unknown field is
                        // skipped by its wire type.
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        continue;
                }
            }


            return instance;
        }

        public static IntKVWPair DeserializeLengthDelimited(System.IO.Stream stream, IntKVWPair instance)
        {
            instance.ID = 0;
            instance.Num = 0;
            instance.Weight = 0;
            // The length prefix plus the position after it gives where the message ends. Example:
            // prefix 07, then 08 E9 07 10 03 18 32, yields ID 1001, Num 3, Weight 50. Reading
            // Position requires a stream that supports it.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if(keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Num = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Weight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        continue;
                }
            }


            // Ending past the limit means the last field crossed into following data, and that is
            // thrown.
            if(stream.Position != limit)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            return instance;
        }

        public static IntKVWPair DeserializeLength(System.IO.Stream stream, int length, IntKVWPair instance)
        {
            instance.ID = 0;
            instance.Num = 0;
            instance.Weight = 0;
            // Computes the end from the caller's length instead of a prefix; otherwise the loop
            // matches the length-delimited reader.
            long limit = stream.Position + length;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if(keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Num = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Weight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        continue;
                }
            }


            if(stream.Position != limit)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Serialize the instance into the stream
        /// </summary>
        public static void Serialize(System.IO.Stream stream, IntKVWPair instance)
        {
            // Pops an entry from the shared ProtocolParser.Stack and pushes it back after the
            // writes, so a normal return leaves the stack as it was.
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // Writes every field, zeros included, so a pair of zeros still takes six bytes.
            stream.WriteByte((byte)8);
            // Negative ints are sign-extended to 64 bits by the ulong cast and take ten varint
            // bytes; the reader's int cast restores them.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
            stream.WriteByte((byte)16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Num);
            stream.WriteByte((byte)24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Weight);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Helper: Serialize to a byte array
        /// </summary>
        public static byte[] SerializeToBytes(IntKVWPair instance)
        {
            using(var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                // ToArray copies the bytes out, so the array stays usable after the stream is
                // disposed.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Helper: Serialize with a base-128 length prefix
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, IntKVWPair instance)
        {
            // Buffers the message to learn its length before writing the varint prefix; the seven
            // bytes of the example above get the prefix 07.
            var bytes = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

}
