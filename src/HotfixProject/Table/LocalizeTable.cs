/*
 * Holds one row of text in several languages and converts it to and from protocol buffer bytes
 * using the SilentOrbit ProtocolParser helpers. Each Deserialize overload that creates a new
 * instance hands off to one of three readers that fill an existing instance. One reads until the
 * stream ends, one first reads a varint length prefix, and one stops after a byte count the caller
 * gives. Serialize writes the fields as tagged entries, and SerializeToBytes collects that output
 * in a memory stream. SerializeLengthDelimited prefixes that output with its length so
 * DeserializeLengthDelimited can read it back; LocalizeTableArray uses this pair for its nested
 * rows.
 */
using System.IO;

using System.Collections.Generic;

using SilentOrbit.ProtocolBuffers;


#pragma warning disable CS0612

namespace HotfixProject.Table
{
    public class LocalizeTable 
    {

        [System.ComponentModel.Description("ID")]
        public long ID { get; private set; }

        [System.ComponentModel.Description("文字键")]
        public string Key { get; private set; }

        [System.ComponentModel.Description("中文")]
        public string schinese { get; private set; }

        [System.ComponentModel.Description("繁体中文")]
        public string tchinese { get; private set; }

        [System.ComponentModel.Description("英文")]
        public string english { get; private set; }

        [System.ComponentModel.Description("泰文")]
        public string thai { get; private set; }


        public static int PID
        {
            get { return 0; }
        }

        public LocalizeTable() { }
        
        
        public static LocalizeTable Deserialize(System.IO.Stream stream)
        {
            LocalizeTable instance = new LocalizeTable();
            Deserialize(stream, instance);
            
            return instance;
        }


        
        public static LocalizeTable DeserializeLengthDelimited(System.IO.Stream stream)
        {
            LocalizeTable instance = new LocalizeTable();
            DeserializeLengthDelimited(stream, instance);
            
            return instance;
        }
        
        public static LocalizeTable DeserializeLength(System.IO.Stream stream, int length)
        {
            LocalizeTable instance = new LocalizeTable();
            DeserializeLength(stream, length, instance);
            
            return instance;
        }


        /// <summary>
        /// The MemoryStream ends where the buffer ends, which gives the unbounded reader the
        /// end-of-stream marker it stops on.
        /// </summary>
        public static LocalizeTable Deserialize(byte[] buffer)
        {
            LocalizeTable instance = new LocalizeTable();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            
            return instance;
        }


        /// <summary>
        /// Fills the given instance, so any string property absent from the buffer keeps its
        /// earlier value; only ID is reset.
        /// </summary>
        public static LocalizeTable Deserialize(byte[] buffer, LocalizeTable instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static LocalizeTable Deserialize(System.IO.Stream stream, LocalizeTable instance)
        {
            // Only ID is reset before reading. When their tags are absent, the string properties
            // keep whatever a reused instance already held.
            instance.ID = 0L;
            while (true)
            {
                // Reading goes on until ReadByte returns -1, so every remaining byte of the stream
                // is treated as part of this one row.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // Each single-byte tag is field number times 8 plus wire type. So 8 is field 1 as
                // a varint, and 18, 26, 34, 42 and 50 are fields 2 to 6 as length-prefixed
                // strings; for example 26 = 3*8 + 2.
                switch (keyByte)
                {
                    case 8:
                        // The varint is read as unsigned and then cast, so a negative ID written
                        // as its 64-bit pattern comes back unchanged; for example -1 travels as
                        // 0xFFFFFFFFFFFFFFFF.
                        instance.ID = (long)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 18:
                        instance.Key = ProtocolParser.ReadString(stream);
                        continue;
                    case 26:
                        instance.schinese = ProtocolParser.ReadString(stream);
                        continue;
                    case 34:
                        instance.tchinese = ProtocolParser.ReadString(stream);
                        continue;
                    case 42:
                        instance.english = ProtocolParser.ReadString(stream);
                        continue;
                    case 50:
                        instance.thai = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        // Any other tag, including multi-byte tags for field numbers above 15, is
                        // decoded in full by ReadKey. Field 0 means the stream is out of step and
                        // throws. Unknown field numbers are skipped by their wire type, so data
                        // with extra fields still loads.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }


        public static LocalizeTable DeserializeLengthDelimited(System.IO.Stream stream, LocalizeTable instance)
        {
            instance.ID = 0L;
            // The row's byte length comes as a varint prefix, and adding the position just after
            // it gives the absolute end. For example, a prefix of 12 that ends at Position 40 sets
            // pos to 52. The stream must support Position.
            long pos = (long)ProtocolParser.ReadUInt32(stream);
            pos+= stream.Position;
            while (true)
            {
                if (stream.Position < pos)
                {
                    int keyByte = stream.ReadByte();
                    // Unlike the unbounded reader, running out of stream before pos is an error
                    // here, because the prefix promised more bytes.
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.ID = (long)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 18:
                            instance.Key = ProtocolParser.ReadString(stream);
                            continue;
                        case 26:
                            instance.schinese = ProtocolParser.ReadString(stream);
                            continue;
                        case 34:
                            instance.tchinese = ProtocolParser.ReadString(stream);
                            continue;
                        case 42:
                            instance.english = ProtocolParser.ReadString(stream);
                            continue;
                        case 50:
                            instance.thai = ProtocolParser.ReadString(stream);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == pos)
                {
                    break;
                }
                else
                {
                    // A position beyond pos means the last field ran across the declared end, so
                    // the length prefix and the content disagree.
                    throw new ProtocolBufferException("Read past max limit");
                }
            }
            return instance;
        }
        
        
        public static LocalizeTable DeserializeLength(System.IO.Stream stream, int length, LocalizeTable instance)
        {
            instance.ID = 0L;
            // This is the same loop as the length-delimited reader, except that the caller
            // supplies the length instead of it being read from the stream. A length of 0 returns
            // at once with only ID reset.
            long pos = stream.Position + length;
            while (true)
            {
                if (stream.Position < pos)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.ID = (long)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 18:
                            instance.Key = ProtocolParser.ReadString(stream);
                            continue;
                        case 26:
                            instance.schinese = ProtocolParser.ReadString(stream);
                            continue;
                        case 34:
                            instance.tchinese = ProtocolParser.ReadString(stream);
                            continue;
                        case 42:
                            instance.english = ProtocolParser.ReadString(stream);
                            continue;
                        case 50:
                            instance.thai = ProtocolParser.ReadString(stream);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == pos)
                {
                    break;
                }
                else
                {
                    throw new ProtocolBufferException("Read past max limit");
                }
            }
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, LocalizeTable instance)
        {
            var msField = ProtocolParser.Stack.Pop();

            // ID is written every time, even when it is 0. The strings are written only when
            // non-null, so a null string is simply absent and reads back as null on a fresh
            // instance.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
            if (instance.Key != null)
            {
                stream.WriteByte(18);
                // WriteBytes puts a varint length before the UTF-8 bytes, which is the form
                // ReadString expects. For example, Key "ab" becomes 18, 2, 0x61, 0x62.
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Key));
            }
            if (instance.schinese != null)
            {
                stream.WriteByte(26);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.schinese));
            }
            if (instance.tchinese != null)
            {
                stream.WriteByte(34);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.tchinese));
            }
            if (instance.english != null)
            {
                stream.WriteByte(42);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.english));
            }
            if (instance.thai != null)
            {
                stream.WriteByte(50);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.thai));
            }
            ProtocolParser.Stack.Push(msField);
        }


        public static byte[] SerializeToBytes(LocalizeTable instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance); 
                return ms.ToArray();
            }
        }
        
        public static void SerializeLengthDelimited(System.IO.Stream stream, LocalizeTable instance)
        {
            // The body is serialized into a separate array first because its length has to be
            // written ahead of it. The varint length followed by the body matches what
            // DeserializeLengthDelimited reads.
            var data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);

            stream.Write(data, 0, data.Length);
        }
    }
}
