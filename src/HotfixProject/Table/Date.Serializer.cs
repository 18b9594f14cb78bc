/*
 * Reads and writes a Date as a protocol buffers message with three varint fields: field 1 Year
 * (key byte 8), field 2 Month (16) and field 3 Day (24). Every reader creates or reuses an
 * instance, resets all three fields to zero, then reads keys until one of three stops: end of
 * stream, the end of a length read from the stream, or a byte count given by the caller. Serialize
 * writes all three fields, SerializeToBytes buffers that output in memory, and
 * SerializeLengthDelimited puts its length in front so DeserializeLengthDelimited can find the end
 * of the message inside a longer stream.
 */
namespace HotfixProject.Table
{
    /// <summary>
    /// 数据表格的年月日
    /// </summary>
    public partial class Date 
    {
        /// <summary>
        /// Returns 0 for every Date; nothing in this class reads it.
        /// </summary>
        public static int PID { get { return 0; } }

        /// <summary>
        /// Read from stream until end of stream
        /// </summary>
        public static Date Deserialize(System.IO.Stream stream)
        {
            var instance = new Date();
            // Reads until the stream ends, so any bytes after this message are parsed as more Date
            // fields.
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reader from a length prefixed stream
        /// </summary>
        public static Date DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new Date();
            // Expects a varint byte count before the message; the overload taking an instance
            // enforces that limit.
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reader from a stream with a given length
        /// </summary>
        public static Date DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new Date();
            // Here length counts only message bytes, with no prefix in front.
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static Date Deserialize(byte[] buffer)
        {
            var instance = new Date();
            // The MemoryStream spans the whole array, so the entire buffer is parsed as one
            // message.
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static Date Deserialize(byte[] buffer, Date instance)
        {
            // Fills the caller's instance; its fields are reset first, so values from an earlier
            // read do not carry over.
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static Date Deserialize(System.IO.Stream stream, Date instance)
        {
            // Fields missing from the stream stay zero, which is how protocol buffers treat
            // omitted default values; the reset also clears a reused instance.
            instance.Year = 0;
            instance.Month = 0;
            instance.Day = 0;
            while(true)
            {
                // Keys are read one byte at a time; -1 means end of stream, which is the only
                // normal way out of this loop.
                int keyByte = stream.ReadByte();
                if(keyByte == -1)
                    break;
                // A one-byte key is field number times 8 plus wire type 0 (varint), so 8, 16 and
                // 24 are fields 1 to 3. If a field appears twice, the later value overwrites the
                // earlier one.
                switch (keyByte)
                {
                    case 8:
                        // The varint is read as 64 bits and cast to int with no range check,
                        // keeping the low 32 bits; bytes E8 0F decode to 2024.
                        instance.Year = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Month = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Day = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Any other byte starts a key that ReadKey finishes decoding, possibly
                        // from more bytes; field 0 throws, and other unknown fields are skipped by
                        // wire type so the message can still be read.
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

        public static Date DeserializeLengthDelimited(System.IO.Stream stream, Date instance)
        {
            instance.Year = 0;
            instance.Month = 0;
            instance.Day = 0;
            // The prefix is a varint count; adding the position just after it gives the absolute
            // end. Example: 07 08 E8 0F 10 05 18 01 gives Year 2024, Month 5, Day 1, with limit
            // one byte past the prefix plus seven. The stream's Position must be readable.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Running out of data before the limit is an error here, unlike in the unbounded
                // reader.
                if(keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Year = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Month = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Day = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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


            // A value that runs across the limit leaves the position past it, and the mismatch is
            // thrown.
            if(stream.Position != limit)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            return instance;
        }

        public static Date DeserializeLength(System.IO.Stream stream, int length, Date instance)
        {
            instance.Year = 0;
            instance.Month = 0;
            instance.Day = 0;
            // Same bounded loop as the length-delimited reader, but the count comes from the
            // caller.
            long limit = stream.Position + length;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if(keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Year = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Month = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Day = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
        public static void Serialize(System.IO.Stream stream, Date instance)
        {
            // Takes an entry off the shared ProtocolParser.Stack and pushes it back at the end, so
            // the stack is unchanged after a normal return.
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // Fields are written even when zero, so an all-zero Date encodes as 08 00 10 00 18 00,
            // six bytes.
            stream.WriteByte((byte)8);
            // A negative int cast to ulong is sign-extended, so -1 becomes a ten-byte varint; the
            // reader's int cast turns it back into -1.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Year);
            stream.WriteByte((byte)16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Month);
            stream.WriteByte((byte)24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Day);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Helper: Serialize to a byte array
        /// </summary>
        public static byte[] SerializeToBytes(Date instance)
        {
            using(var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                // ToArray copies the written bytes out before the using block disposes the stream.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Helper: Serialize with a base-128 length prefix
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, Date instance)
        {
            // The message is buffered first because its length must be known before the prefix
            // goes out; a 7-byte Date gets the one-byte prefix 07.
            var bytes = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

}
