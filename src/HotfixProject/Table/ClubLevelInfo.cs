/*
 * Holds one row of a club level table and converts it to and from protobuf wire format with the
 * SilentOrbit ProtocolParser helpers. Every read path first zeroes the six integer fields and then
 * loops over tag bytes, storing each known field and skipping unknown ones. The three read
 * variants differ only in where reading stops: at end of stream, at a varint length prefix, or at
 * a length the caller gives. The byte-array and no-instance overloads wrap these by creating a
 * MemoryStream or a new instance. Writing emits all six fields as varints in field order, and the
 * length-delimited writer puts the byte count of the serialized message in front of it.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;


namespace HotfixProject.Table {
	/// <summary>
	/// Setters are private, so instances are filled only by the Deserialize methods of this class.
	/// </summary>
	public class ClubLevelInfo
	{
		public static int PID { get { return 0; } }
		#region Getters and Setters
		[global::System.ComponentModel.Description(@"公会等级")]
		public int ClubLevel {
			get;
			private set;
		}
		[global::System.ComponentModel.Description(@"升级所需经验")]
		public int LevelUpExp {
			get;
			private set;
		}
		[global::System.ComponentModel.Description(@"公会人数")]
		public int ClubMemberMax {
			get;
			private set;
		}
		[global::System.ComponentModel.Description(@"副会长人数")]
		public int ClubAdminMax {
			get;
			private set;
		}
		[global::System.ComponentModel.Description(@"每人打卡次数上限")]
		public int MemberSignInDayMax {
			get;
			private set;
		}
		[global::System.ComponentModel.Description(@"每日打卡经验上限")]
		public int SignInExpDayMax {
			get;
			private set;
		}
		#endregion

		/// <summary>
		/// Reads until the stream ends, so the stream must hold exactly one message with nothing
		/// after it.
		/// </summary>
		public static ClubLevelInfo Deserialize(Stream stream)
		{
			ClubLevelInfo instance = new ClubLevelInfo();
			Deserialize(stream, instance);
			return instance;
		}

		/// <summary>
		/// Expects a varint byte count before the message, as SerializeLengthDelimited writes it;
		/// ClubLevelInfoArray reads each of its rows this way.
		/// </summary>
		public static ClubLevelInfo DeserializeLengthDelimited(Stream stream)
		{
			ClubLevelInfo instance = new ClubLevelInfo();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		/// <summary>
		/// For callers that already know the message size; the stream must support Position.
		/// </summary>
		public static ClubLevelInfo DeserializeLength(Stream stream, int length)
		{
			ClubLevelInfo instance = new ClubLevelInfo();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ClubLevelInfo Deserialize(byte[] buffer)
		{
			ClubLevelInfo instance = new ClubLevelInfo();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ClubLevelInfo Deserialize(byte[] buffer, ClubLevelInfo instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ClubLevelInfo Deserialize(Stream stream, ClubLevelInfo instance)
		{
			// Reset first so that a reused instance keeps no values from an earlier read; any
			// field absent from the input stays 0.
			instance.ClubLevel = (int)0;
			instance.LevelUpExp = (int)0;
			instance.ClubMemberMax = (int)0;
			instance.ClubAdminMax = (int)0;
			instance.MemberSignInDayMax = (int)0;
			instance.SignInExpDayMax = (int)0;
			while (true)
			{
				int num = stream.ReadByte();
				if (num == -1)
					break;
				// Each case matches a whole one-byte tag, (field << 3) | wire type: 8 is field 1
				// as a varint, 16 is field 2, and so on up to 48 for field 6. Field numbers above
				// 15 need more than one tag byte and reach the default branch instead.
				switch (num)
				{
					case 8:
						// Values travel as unsigned varints, and the cast back to int keeps the
						// low 32 bits, so a value written as (ulong)(-1) reads back as -1.
						instance.ClubLevel = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.LevelUpExp = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 24:
						instance.ClubMemberMax = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 32:
						instance.ClubAdminMax = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 40:
						instance.MemberSignInDayMax = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 48:
						instance.SignInExpDayMax = (int)ProtocolParser.ReadUInt64(stream);
						break;
					default:
						// ReadKey finishes decoding the tag from this first byte. Field 0 cannot
						// occur in valid protobuf, so it means the stream is misaligned or
						// corrupt. Any other unknown field is skipped according to its wire type,
						// which lets this reader pass over fields it does not define.
						Key key = ProtocolParser.ReadKey((byte)num, stream);
						switch (key.Field)
						{
							default:
								if (key.Field == 0u)
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						break;
				}
			}
			return instance;
		}

		public static ClubLevelInfo DeserializeLengthDelimited(Stream stream, ClubLevelInfo instance)
		{
			instance.ClubLevel = (int)0;
			instance.LevelUpExp = (int)0;
			instance.ClubMemberMax = (int)0;
			instance.ClubAdminMax = (int)0;
			instance.MemberSignInDayMax = (int)0;
			instance.SignInExpDayMax = (int)0;
			// The limit is an absolute stream position. If the prefix ends at position 10 and
			// holds a length of 12, fields are read while Position is below 22, and the loop must
			// land on 22 exactly or it throws.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position < limit)
				{
					int num = stream.ReadByte();
					// Running out of bytes inside the declared length is an error here, unlike the
					// unbounded Deserialize, where end of stream simply ends the message.
					if (num == -1)
						throw new EndOfStreamException();
					switch (num)
					{
						case 8:
							instance.ClubLevel = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 16:
							instance.LevelUpExp = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.ClubMemberMax = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 32:
							instance.ClubAdminMax = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 40:
							instance.MemberSignInDayMax = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 48:
							instance.SignInExpDayMax = (int)ProtocolParser.ReadUInt64(stream);
							break;
						default:
							Key key = ProtocolParser.ReadKey((byte)num, stream);
							switch (key.Field)
							{
								default:
									if (key.Field == 0u)
										throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
									ProtocolParser.SkipKey(stream, key);
									break;
							}
							break;
					}
				}
				else if (stream.Position == limit)
					break;
				else
					throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		public static ClubLevelInfo DeserializeLength(Stream stream, int length, ClubLevelInfo instance)
		{
			instance.ClubLevel = (int)0;
			instance.LevelUpExp = (int)0;
			instance.ClubMemberMax = (int)0;
			instance.ClubAdminMax = (int)0;
			instance.MemberSignInDayMax = (int)0;
			instance.SignInExpDayMax = (int)0;
			// Uses the same bounded loop as the length-delimited reader, but the caller supplies
			// the length instead of reading a prefix from the stream.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position < limit)
				{
					int num = stream.ReadByte();
					if (num == -1)
						throw new EndOfStreamException();
					switch (num)
					{
						case 8:
							instance.ClubLevel = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 16:
							instance.LevelUpExp = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.ClubMemberMax = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 32:
							instance.ClubAdminMax = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 40:
							instance.MemberSignInDayMax = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 48:
							instance.SignInExpDayMax = (int)ProtocolParser.ReadUInt64(stream);
							break;
						default:
							Key key = ProtocolParser.ReadKey((byte)num, stream);
							switch (key.Field)
							{
								default:
									if (key.Field == 0u)
										throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
									ProtocolParser.SkipKey(stream, key);
									break;
							}
							break;
					}
				}
				else if (stream.Position == limit)
					break;
				else
					throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		/// <summary>
		/// Writes all six fields even when they are zero, each as its one-byte tag followed by a
		/// varint. The Stack pop at the top and the push at the end are paired.
		/// </summary>
		public static void Serialize(Stream stream, ClubLevelInfo instance)
		{
			var ms = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			// Casting a negative int to ulong sign-extends it, so such a value takes the full
			// ten-byte varint.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ClubLevel);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.LevelUpExp);
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ClubMemberMax);
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ClubAdminMax);
			stream.WriteByte(40);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.MemberSignInDayMax);
			stream.WriteByte(48);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.SignInExpDayMax);
			ProtocolParser.Stack.Push(ms);
		}

		/// <summary>
		/// Serializes into a fresh MemoryStream and returns a copy of its contents; the result has
		/// no length prefix.
		/// </summary>
		public static byte[] SerializeToBytes(ClubLevelInfo instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Serializes the whole message first so its byte count is known before that count is
		/// written as a varint prefix, matching what DeserializeLengthDelimited reads back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ClubLevelInfo instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
