/*
 * Encodes an ItemNumPair as a protocol buffers message with ID as varint field 1 (key byte 8) and
 * Num as varint field 2 (key byte 16), where ID is an int and Num a long. Every reader zeroes both
 * fields, then parses keys until end of stream, until a varint length prefix is consumed, or until
 * a caller-given byte count is consumed; the other overloads create an instance or wrap a byte
 * array and delegate. Serialize writes both fields, SerializeToBytes gathers the output into an
 * array, and SerializeLengthDelimited places its length in front for DeserializeLengthDelimited.
 */
namespace HotfixProject.Table
{
    /// <summary>
    /// 物品+数量 对
    /// </summary>
    public partial class ItemNumPair 
    {
        /// <summary>
        /// Fixed at 0; nothing in this class reads it.
        /// </summary>
        public static int PID { get { return 0; } }

        /// <summary>
        /// Read from stream until end of stream
        /// </summary>
        public static ItemNumPair Deserialize(System.IO.Stream stream)
        {
            var instance = new ItemNumPair();
            // Consumes everything up to end of stream as this one message.
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reader from a length prefixed stream
        /// </summary>
        public static ItemNumPair DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new ItemNumPair();
            // Requires a varint byte count ahead of the message.
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reader from a stream with a given length
        /// </summary>
        public static ItemNumPair DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new ItemNumPair();
            // The caller gives the message size; no prefix is read.
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static ItemNumPair Deserialize(byte[] buffer)
        {
            var instance = new ItemNumPair();
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ItemNumPair Deserialize(byte[] buffer, ItemNumPair instance)
        {
            // Reuses the caller's instance; the stream reader clears it before parsing.
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ItemNumPair Deserialize(System.IO.Stream stream, ItemNumPair instance)
        {
            instance.ID = 0;
            // Both fields restart at zero so that omitted fields, and values left in a reused
            // instance, end up zero.
            instance.Num = 0L;
            while(true)
            {
                // End of stream (-1) is the normal way out of this loop.
                int keyByte = stream.ReadByte();
                if(keyByte == -1)
                    break;
                // 8 and 16 are fields 1 and 2 with wire type varint (field × 8 + 0); a repeated
                // field takes its last value.
                switch (keyByte)
                {
                    case 8:
                        // ID is narrowed from 64 bits to int unchecked, keeping the low 32 bits.
                        instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        // The long cast keeps all 64 bits, so a count such as 3000000000, above
                        // the int range, is read intact.
                        instance.Num = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Unknown keys are completed by ReadKey; field 0 throws, any other is
                        // skipped by wire type.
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

        public static ItemNumPair DeserializeLengthDelimited(System.IO.Stream stream, ItemNumPair instance)
        {
            instance.ID = 0;
            instance.Num = 0L;
            // The varint prefix plus the position after it marks the end of the message. Example:
            // 05 08 07 10 80 01 gives ID 7 and Num 128, since 80 01 is 0 + 1 × 128. Position must
            // be readable on this stream.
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
                        instance.Num = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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


            // A field that ran past the limit leaves the position beyond it, which is thrown.
            if(stream.Position != limit)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            return instance;
        }

        public static ItemNumPair DeserializeLength(System.IO.Stream stream, int length, ItemNumPair instance)
        {
            instance.ID = 0;
            instance.Num = 0L;
            // The end comes from the caller's length instead of a prefix; the loop matches the
            // prefixed reader.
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
                        instance.Num = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
        public static void Serialize(System.IO.Stream stream, ItemNumPair instance)
        {
            // Pops an entry from the shared ProtocolParser.Stack and pushes it back after writing,
            // so the stack is unchanged after a normal return.
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // Both fields are written even when zero.
            stream.WriteByte((byte)8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
            stream.WriteByte((byte)16);
            // A negative long cast to ulong keeps its bit pattern and becomes a ten-byte varint;
            // reading it back with the long cast gives the same value.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Num);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Helper: Serialize to a byte array
        /// </summary>
        public static byte[] SerializeToBytes(ItemNumPair instance)
        {
            using(var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                // ToArray copies the bytes before the stream is disposed.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Helper: Serialize with a base-128 length prefix
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, ItemNumPair instance)
        {
            // Buffers the message so the varint length can be written before it; the five-byte
            // example above gets the prefix 05.
            var bytes = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

}
