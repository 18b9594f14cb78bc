/*
 * Encodes an IntKeyValuePair as a protocol buffers message of two varint fields, ID as field 1
 * (key byte 8) and Num as field 2 (key byte 16). Every reader clears both fields and then parses
 * keys until end of stream, until a varint length prefix is used up, or until a caller-given byte
 * count is used up; the short overloads only create an instance or wrap a byte array and call
 * those. Serialize always writes both fields, SerializeToBytes collects them into an array, and
 * SerializeLengthDelimited prefixes that array with its length for DeserializeLengthDelimited.
 */
namespace HotfixProject.Table
{
    public partial class IntKeyValuePair 
    {
        /// <summary>
        /// Always 0; nothing in this class reads it.
        /// </summary>
        public static int PID { get { return 0; } }

        /// <summary>
        /// Read from stream until end of stream
        /// </summary>
        public static IntKeyValuePair Deserialize(System.IO.Stream stream)
        {
            var instance = new IntKeyValuePair();
            // Reads until the stream ends, so the stream must contain only this message.
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reader from a length prefixed stream
        /// </summary>
        public static IntKeyValuePair DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new IntKeyValuePair();
            // A varint byte count must come first in the stream.
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reader from a stream with a given length
        /// </summary>
        public static IntKeyValuePair DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new IntKeyValuePair();
            // length is the message size alone; no prefix is read.
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static IntKeyValuePair Deserialize(byte[] buffer)
        {
            var instance = new IntKeyValuePair();
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static IntKeyValuePair Deserialize(byte[] buffer, IntKeyValuePair instance)
        {
            // Fills an existing instance, whose fields the stream reader resets before parsing.
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static IntKeyValuePair Deserialize(System.IO.Stream stream, IntKeyValuePair instance)
        {
            // Fields absent from the data stay zero, which matches how protocol buffers omit
            // defaults.
            instance.ID = 0;
            instance.Num = 0;
            while(true)
            {
                // -1 from ReadByte is end of stream and the normal end of the loop.
                int keyByte = stream.ReadByte();
                if(keyByte == -1)
                    break;
                // A key byte of 8 is field 1 and 16 is field 2, both varints (field × 8 + wire
                // type 0). Key 24, which IntKVWPair writes for Weight, is not listed here, so such
                // data loads with Weight skipped.
                switch (keyByte)
                {
                    case 8:
                        // The 64-bit varint is cast to int unchecked, so only its low 32 bits are
                        // kept.
                        instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Num = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // ReadKey finishes decoding a key that may span more bytes; field 0 throws
                        // and any other field is skipped according to its wire type.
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

        public static IntKeyValuePair DeserializeLengthDelimited(System.IO.Stream stream, IntKeyValuePair instance)
        {
            instance.ID = 0;
            instance.Num = 0;
            // Absolute end = varint prefix + position after it. Example: 05 08 05 10 AC 02 gives
            // ID 5 and Num 300, since AC 02 is 44 + 2 × 128. Position must be readable on the
            // stream.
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


            // A value crossing the limit leaves the position beyond it, which is thrown.
            if(stream.Position != limit)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            return instance;
        }

        public static IntKeyValuePair DeserializeLength(System.IO.Stream stream, int length, IntKeyValuePair instance)
        {
            instance.ID = 0;
            instance.Num = 0;
            // Limit comes from the caller's length; the loop is the same as the prefixed reader's.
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
        public static void Serialize(System.IO.Stream stream, IntKeyValuePair instance)
        {
            // An entry is popped from the shared ProtocolParser.Stack and pushed back after
            // writing, leaving the stack as before on a normal return.
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // Both fields are written even when zero, so an empty pair is 08 00 10 00.
            stream.WriteByte((byte)8);
            // A negative int turns into a ten-byte varint through the sign-extending ulong cast.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
            stream.WriteByte((byte)16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Num);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Helper: Serialize to a byte array
        /// </summary>
        public static byte[] SerializeToBytes(IntKeyValuePair instance)
        {
            using(var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                // ToArray copies the contents before the stream is disposed.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Helper: Serialize with a base-128 length prefix
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, IntKeyValuePair instance)
        {
            // The message is buffered so its length is known before the varint prefix is written.
            var bytes = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

}
