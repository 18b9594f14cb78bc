// Stand-in for SilentOrbit.ProtocolBuffers (not served): varint and length-delimited reading and writing, only the members the tables call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SilentOrbit.ProtocolBuffers
{
    public enum Wire
    {
        Varint = 0,
        Fixed64 = 1,
        LengthDelimited = 2,
        Fixed32 = 5,
    }

    public class Key
    {
        public uint Field { get; set; }
        public Wire WireType { get; set; }

        public Key(uint field, Wire wireType)
        {
            Field = field;
            WireType = wireType;
        }
    }

    public class ProtocolBufferException : Exception
    {
        public ProtocolBufferException(string message) : base(message) { }
    }

    /// <summary>Pool of scratch streams used while writing nested messages.</summary>
    public class MemoryStreamStack
    {
        private readonly Stack<MemoryStream> pool = new Stack<MemoryStream>();

        public MemoryStream Pop()
        {
            return pool.Count > 0 ? pool.Pop() : new MemoryStream();
        }

        public void Push(MemoryStream stream)
        {
            stream.SetLength(0);
            pool.Push(stream);
        }
    }

    public static class ProtocolParser
    {
        public static MemoryStreamStack Stack = new MemoryStreamStack();

        /// <summary>Completes a key whose first byte the caller has already read.</summary>
        public static Key ReadKey(byte firstByte, Stream stream)
        {
            ulong value = firstByte;
            if (firstByte >= 0x80)
                value = (firstByte & 0x7fUL) | (ReadUInt64(stream) << 7);
            return new Key((uint)(value >> 3), (Wire)(value & 7));
        }

        public static void SkipKey(Stream stream, Key key)
        {
            switch (key.WireType)
            {
                case Wire.Varint:
                    ReadUInt64(stream);
                    return;
                case Wire.Fixed64:
                    Skip(stream, 8);
                    return;
                case Wire.Fixed32:
                    Skip(stream, 4);
                    return;
                case Wire.LengthDelimited:
                    Skip(stream, ReadUInt32(stream));
                    return;
                default:
                    throw new ProtocolBufferException("Unknown wire type: " + key.WireType);
            }
        }

        private static void Skip(Stream stream, long count)
        {
            for (long i = 0; i < count; i++)
                if (stream.ReadByte() < 0)
                    throw new EndOfStreamException();
        }

        public static ulong ReadUInt64(Stream stream)
        {
            ulong value = 0;
            for (int shift = 0; shift < 64; shift += 7)
            {
                int b = stream.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                value |= (ulong)(b & 0x7f) << shift;
                if ((b & 0x80) == 0)
                    return value;
            }
            throw new ProtocolBufferException("Got larger VarInt than 64 bit unsigned");
        }

        /// <summary>
        /// A varint wider than 32 bits is cut to its low 32 bits here, whereas SilentOrbit's
        /// ReadUInt32 throws ProtocolBufferException.
        /// </summary>
        public static uint ReadUInt32(Stream stream)
        {
            return (uint)ReadUInt64(stream);
        }

        /// <summary>
        /// Any non-zero varint reads as true here, whereas SilentOrbit's ReadBool reads one byte
        /// and throws ProtocolBufferException unless it is 0 or 1.
        /// </summary>
        public static bool ReadBool(Stream stream)
        {
            return ReadUInt64(stream) != 0;
        }

        public static string ReadString(Stream stream)
        {
            int length = (int)ReadUInt32(stream);
            var bytes = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(bytes, read, length - read);
                if (n <= 0)
                    throw new EndOfStreamException();
                read += n;
            }
            return Encoding.UTF8.GetString(bytes);
        }

        public static void WriteUInt64(Stream stream, ulong value)
        {
            while (value >= 0x80)
            {
                stream.WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            stream.WriteByte((byte)value);
        }

        public static void WriteUInt32(Stream stream, uint value)
        {
            WriteUInt64(stream, value);
        }

        public static void WriteBool(Stream stream, bool value)
        {
            stream.WriteByte(value ? (byte)1 : (byte)0);
        }

        public static void WriteBytes(Stream stream, byte[] bytes)
        {
            WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
