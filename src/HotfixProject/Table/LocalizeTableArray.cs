/*
 * Holds a whole localization table as a list of row IDs, a list of LocalizeTable rows and a hash
 * string, and converts it to and from protocol buffer bytes. The readers mirror LocalizeTable's
 * three modes: to the end of the stream, length-prefixed, and for a caller-given length. Each
 * nested row is decoded through LocalizeTable.DeserializeLengthDelimited. Serialize writes every
 * ID, then every row with its own length prefix, then the hash. LocalizeTableManager loads one of
 * these from a buffer and pairs Keys[i] with Items[i], so the two lists are expected to keep the
 * same length and order.
 */
using System.IO;

using System.Collections.Generic;

using SilentOrbit.ProtocolBuffers;


#pragma warning disable CS0612

namespace HotfixProject.Table
{
    public class LocalizeTableArray 
    {
        
        /// <summary>
        /// Row IDs in the same order as Items. Each is stored as its own field-1 entry rather than
        /// as one packed block.
        /// </summary>
        public List<long> Keys { get; private set; }
        public List<LocalizeTable> Items { get; private set; }
        
        /// <summary>
        /// LocalizeTableManager compares this against its constant to detect data written for a
        /// different row layout.
        /// </summary>
        public string TableHash { get; private set; }


        public static int PID
        {
            get { return 0; }
        }

        public LocalizeTableArray() { }
        
        
        public static LocalizeTableArray Deserialize(System.IO.Stream stream)
        {
            LocalizeTableArray instance = new LocalizeTableArray();
            Deserialize(stream, instance);
            
            return instance;
        }


        
        public static LocalizeTableArray DeserializeLengthDelimited(System.IO.Stream stream)
        {
            LocalizeTableArray instance = new LocalizeTableArray();
            DeserializeLengthDelimited(stream, instance);
            
            return instance;
        }
        
        public static LocalizeTableArray DeserializeLength(System.IO.Stream stream, int length)
        {
            LocalizeTableArray instance = new LocalizeTableArray();
            DeserializeLength(stream, length, instance);
            
            return instance;
        }


        public static LocalizeTableArray Deserialize(byte[] buffer)
        {
            LocalizeTableArray instance = new LocalizeTableArray();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            
            return instance;
        }


        public static LocalizeTableArray Deserialize(byte[] buffer, LocalizeTableArray instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static LocalizeTableArray Deserialize(System.IO.Stream stream, LocalizeTableArray instance)
        {
            // The lists are created only when missing, so deserializing into a reused instance
            // appends to its existing entries instead of replacing them.
            if(instance.Keys == null)
                instance.Keys = new List<long>();
            if(instance.Items == null)
                instance.Items = new List<LocalizeTable>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // Tag 8 is field 1 as a varint (one ID), 18 is field 2 length-delimited (one
                // nested row), and 26 is field 3 as a string (the hash). Repeated tags 8 and 18
                // each add one list entry.
                switch (keyByte)
                {
                    case 8:
                        instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
                        continue;
                    case 18:
                        // The nested reader consumes the row's own varint length and stops exactly
                        // at the row's end, leaving the stream on the next tag of this array.
                        instance.Items.Add(LocalizeTable.DeserializeLengthDelimited(stream));
                        continue;
                    case 26:
                        // If the hash appears more than once, the last value wins.
                        instance.TableHash = ProtocolParser.ReadString(stream);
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
            return instance;
        }


        public static LocalizeTableArray DeserializeLengthDelimited(System.IO.Stream stream, LocalizeTableArray instance)
        {
            if(instance.Keys == null)
                instance.Keys = new List<long>();
            if(instance.Items == null)
                instance.Items = new List<LocalizeTable>();
            // As in LocalizeTable, the varint prefix plus the position after it gives the absolute
            // end of the array's bytes. A nested row that runs past this end leaves Position
            // beyond pos, so the bound check below throws.
            long pos = (long)ProtocolParser.ReadUInt32(stream);
            pos+= stream.Position;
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
                            instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
                            continue;
                        case 18:
                            instance.Items.Add(LocalizeTable.DeserializeLengthDelimited(stream));
                            continue;
                        case 26:
                            instance.TableHash = ProtocolParser.ReadString(stream);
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
        
        
        public static LocalizeTableArray DeserializeLength(System.IO.Stream stream, int length, LocalizeTableArray instance)
        {
            if(instance.Keys == null)
                instance.Keys = new List<long>();
            if(instance.Items == null)
                instance.Items = new List<LocalizeTable>();
            // The caller gives the byte count. With the full buffer size this reads like the
            // unbounded Deserialize, but on a short stream it throws EndOfStreamException instead
            // of stopping.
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
                            instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
                            continue;
                        case 18:
                            instance.Items.Add(LocalizeTable.DeserializeLengthDelimited(stream));
                            continue;
                        case 26:
                            instance.TableHash = ProtocolParser.ReadString(stream);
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

        public static void Serialize(System.IO.Stream stream, LocalizeTableArray instance)
        {
            // msField is a scratch MemoryStream taken from ProtocolParser.Stack and used to
            // measure each nested row; it is pushed back once writing ends.
            var msField = ProtocolParser.Stack.Pop();

            if(instance.Keys != null)
            {
                foreach (var item in instance.Keys)
                {
                    // Each ID is written as a separate tag-8 varint. A negative ID is cast to its
                    // 64-bit unsigned pattern and takes ten bytes.
                    stream.WriteByte(8);
                    ProtocolParser.WriteUInt64(stream, (ulong)item);
                }
            }
            if(instance.Items != null)
            {
                foreach(var item in instance.Items)
                {
                    stream.WriteByte(18);
                    // Clearing the scratch stream drops the previous row's bytes; without this,
                    // the length written below would include them.
                    msField.SetLength(0);
                    LocalizeTable.Serialize(msField, item);
                    // The length goes before the body. For example, a row that serializes to 14
                    // bytes is written as 18, 14 and then those 14 bytes, which is what
                    // LocalizeTable.DeserializeLengthDelimited reads.
                    uint length = (uint)msField.Length;
                    ProtocolParser.WriteUInt32(stream, length);
                    msField.WriteTo(stream);
                }
            }
            // The hash is written last and only when non-null. A null hash reads back as null and
            // then fails the manager's comparison.
            if (instance.TableHash != null)
            {
                stream.WriteByte(26);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.TableHash));
            }
            ProtocolParser.Stack.Push(msField);
        }


        public static byte[] SerializeToBytes(LocalizeTableArray instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance); 
                return ms.ToArray();
            }
        }
        
        public static void SerializeLengthDelimited(System.IO.Stream stream, LocalizeTableArray instance)
        {
            // Uses the same prefix-then-body layout as LocalizeTable.SerializeLengthDelimited,
            // serializing to an array first so the length is known.
            var data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);

            stream.Write(data, 0, data.Length);
        }
    }
}
