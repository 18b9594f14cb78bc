/*
 * Reads and writes one club settings record in protocol buffer wire format through the SilentOrbit
 * ProtocolParser helpers. Each deserialize overload creates or takes an instance and resets its
 * five integer fields to zero. It then loops over field keys until the stream ends or a length
 * limit is reached, merging the nested ItemNumPair into any existing one. Serialize writes the
 * five integers every time, and writes the cost only when it is set, measuring that nested message
 * in a pooled MemoryStream from ProtocolParser.Stack before writing its length prefix. The
 * byte-array and length-delimited forms wrap these stream methods.
 */
#pragma warning disable CS1591, CS0612, NVY0001
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;
using System.ComponentModel;
using System.IO;

namespace HotfixProject.Table
{
	/// <summary>
	/// The properties have private setters, so their values come only from the static Deserialize
	/// methods of this class.
	/// </summary>
	public class ClubConfig
	{
        /// <summary>
        /// 编号
        ///</summary>
		[global::System.ComponentModel.Description("编号")]
		public int ID { get; private set; }
        /// <summary>
        /// 公会创建所需价格
        ///</summary>
		[global::System.ComponentModel.Description("公会创建所需价格")]
		public ItemNumPair ClubCreateCost { get; private set; }
        /// <summary>
        /// 公会名字数上限
        ///</summary>
		[global::System.ComponentModel.Description("公会名字数上限")]
		public int ClubNameCharacterMax { get; private set; }
        /// <summary>
        /// 公会宣言字数上限
        ///</summary>
		[global::System.ComponentModel.Description("公会宣言字数上限")]
		public int ClubDescriptionCharacterMax { get; private set; }
        /// <summary>
        /// 公会公告字数上限
        ///</summary>
		[global::System.ComponentModel.Description("公会公告字数上限")]
		public int ClubNoticeCharacterMax { get; private set; }
        /// <summary>
        /// 入会申请数量上限
        ///</summary>
		[global::System.ComponentModel.Description("入会申请数量上限")]
		public int ClubApplicationMax { get; private set; }
		public static int PID { get { return 0;} }

        /// <summary>
        /// Reads until the stream ends, so the stream must hold this message alone; use the
        /// length-delimited or explicit-length forms when more data follows.
        /// </summary>
        public static ClubConfig Deserialize(System.IO.Stream stream)
        {
            var instance = new ClubConfig();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count before the message and stops at that count, leaving the
        /// stream positioned just after the message.
        /// </summary>
        public static ClubConfig DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new ClubConfig();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// The caller supplies the byte count instead of reading it from the stream.
        /// </summary>
        public static ClubConfig DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new ClubConfig();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static ClubConfig Deserialize(byte[] buffer)
        {
            var instance = new ClubConfig();
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reuses the given instance: its integers are reset, but an existing ClubCreateCost is
        /// updated in place rather than replaced.
        /// </summary>
        public static ClubConfig Deserialize(byte[] buffer, ClubConfig instance)
        {
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ClubConfig Deserialize(System.IO.Stream stream, ClubConfig instance)
        {
            // ClubCreateCost is not reset, so a reused instance keeps its earlier cost when the
            // stream carries no field 2.
            instance.ID = 0;
            instance.ClubNameCharacterMax = 0;
            instance.ClubDescriptionCharacterMax = 0;
            instance.ClubNoticeCharacterMax = 0;
            instance.ClubApplicationMax = 0;
            while(true)
            {
                // End of stream is the only normal exit from this loop; ReadByte returns -1 there.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                switch(keyByte)
                {
                    // Each case label is a one-byte key equal to field number times 8 plus wire
                    // type. For example, 8 is field 1 as a varint (1*8+0) and 18 is field 2
                    // length-delimited (2*8+2); 24, 32, 40 and 48 are fields 3 to 6 as varints.
                    case 8:
                        // The varint is read as 64-bit and cast to int, keeping the low 32 bits; a
                        // negative value written by Serialize, such as -1 stored as
                        // 0xFFFFFFFFFFFFFFFF, comes back as -1.
                        instance.ID = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 18:
                        if(instance.ClubCreateCost == null)
                            instance.ClubCreateCost = ItemNumPair.DeserializeLengthDelimited(stream);
                        else
                            ItemNumPair.DeserializeLengthDelimited(stream, instance.ClubCreateCost);
                        continue;
                    case 24:
                        instance.ClubNameCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.ClubDescriptionCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.ClubNoticeCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 48:
                        instance.ClubApplicationMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Keys not matched above, including the multi-byte keys used for field
                        // numbers above 15, are decoded in full. Field 0 is rejected, and any
                        // other unknown field is skipped according to its wire type.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch(key.Field)
                        {
                            case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        public static ClubConfig DeserializeLengthDelimited(System.IO.Stream stream, ClubConfig instance)
        {
            instance.ID = 0;
            instance.ClubNameCharacterMax = 0;
            instance.ClubDescriptionCharacterMax = 0;
            instance.ClubNoticeCharacterMax = 0;
            instance.ClubApplicationMax = 0;
            // Reads the varint length prefix and turns it into an absolute end position, which
            // requires a stream whose Position can be read.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Running out of data before the limit is an error here, unlike in the unbounded
                // Deserialize.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();

                switch(keyByte)
                {
                    case 8:
                        instance.ID = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 18:
                        if(instance.ClubCreateCost == null)
                            instance.ClubCreateCost = ItemNumPair.DeserializeLengthDelimited(stream);
                        else
                            ItemNumPair.DeserializeLengthDelimited(stream, instance.ClubCreateCost);
                        continue;
                    case 24:
                        instance.ClubNameCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.ClubDescriptionCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.ClubNoticeCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 48:
                        instance.ClubApplicationMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch(key.Field)
                        {
                            case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            // A field that runs past the limit leaves Position beyond it; the loop then exits and
            // this check rejects the message.
            if(stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        public static ClubConfig DeserializeLength(System.IO.Stream stream, int length, ClubConfig instance)
        {
            instance.ID = 0;
            instance.ClubNameCharacterMax = 0;
            instance.ClubDescriptionCharacterMax = 0;
            instance.ClubNoticeCharacterMax = 0;
            instance.ClubApplicationMax = 0;
            // Uses the same loop as the length-delimited form, bounded by the caller's length; for
            // example, Position 10 with length 5 gives a limit of 15.
            long limit = stream.Position + length;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();

                switch(keyByte)
                {
                    case 8:
                        instance.ID = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 18:
                        if(instance.ClubCreateCost == null)
                            instance.ClubCreateCost = ItemNumPair.DeserializeLengthDelimited(stream);
                        else
                            ItemNumPair.DeserializeLengthDelimited(stream, instance.ClubCreateCost);
                        continue;
                    case 24:
                        instance.ClubNameCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.ClubDescriptionCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.ClubNoticeCharacterMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 48:
                        instance.ClubApplicationMax = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch(key.Field)
                        {
                            case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            if(stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, ClubConfig instance)
        {
            // Borrows a scratch MemoryStream from the shared pool, which the Push at the end
            // returns.
            var msInstanceClubCreateCost = ProtocolParser.Stack.Pop();
            // Integer fields are written even when zero. For example, ID 1 with the other integers
            // 0 and no cost yields 08 01 18 00 20 00 28 00 30 00, which is ten bytes.
            stream.WriteByte(8);
            // Casting a negative int to ulong sign-extends it, which produces a ten-byte varint.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
            if(instance.ClubCreateCost != null)
            {
                stream.WriteByte(18);
                // Clears any content left in the pooled stream from earlier use, then serializes
                // the nested pair into it so its length is known before the prefix is written.
                msInstanceClubCreateCost.SetLength(0);
                ItemNumPair.Serialize(msInstanceClubCreateCost, instance.ClubCreateCost);
                var instanceClubCreateCostLength = (uint)msInstanceClubCreateCost.Length;
                ProtocolParser.WriteUInt32(stream, instanceClubCreateCostLength);
                msInstanceClubCreateCost.WriteTo(stream);
            }
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.ClubNameCharacterMax);

            stream.WriteByte(32);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.ClubDescriptionCharacterMax);

            stream.WriteByte(40);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.ClubNoticeCharacterMax);

            stream.WriteByte(48);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.ClubApplicationMax);

            ProtocolParser.Stack.Push(msInstanceClubCreateCost);
        }

        public static byte[] SerializeToBytes(ClubConfig instance)
        {
            using(var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Serializes into a temporary array first so its length can precede the data; the ten-byte
        /// example above would be written as 0A followed by those ten bytes.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, ClubConfig instance)
        {
            var data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }

}

#pragma warning restore CS1591, CS0612, NVY0001
