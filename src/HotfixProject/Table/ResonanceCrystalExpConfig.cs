/*
 * Holds one row of a keyed experience table and converts it to and from the protobuf wire format
 * through the SilentOrbit ProtocolParser helpers. Every read path first resets the four numeric
 * fields to zero. It then loops over tag bytes, assigning known fields and skipping unknown ones,
 * so a field absent from the data stays zero. The three read variants differ only in where the
 * message ends: at end of stream, after a varint length prefix's count of bytes, or after a length
 * the caller passes. Writing emits all four fields every time, and the length-delimited writer
 * puts the byte count of the serialized row before its bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using SilentOrbit.ProtocolBuffers;
using UnityEngine;

namespace HotfixProject.Table
{
	/// <summary>
	/// The properties have private setters, so instances get their values only through the
	/// Deserialize methods of this class.
	/// </summary>
	public class ResonanceCrystalExpConfig
	{
		public static int PID { get { return 0; } }

		public static ResonanceCrystalExpConfig Deserialize(Stream stream)
		{
			ResonanceCrystalExpConfig instance = new ResonanceCrystalExpConfig();
			Deserialize(stream, instance);
			return instance;
		}

		public static ResonanceCrystalExpConfig DeserializeLengthDelimited(Stream stream)
		{
			ResonanceCrystalExpConfig instance = new ResonanceCrystalExpConfig();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ResonanceCrystalExpConfig DeserializeLength(Stream stream, int length)
		{
			ResonanceCrystalExpConfig instance = new ResonanceCrystalExpConfig();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		public static ResonanceCrystalExpConfig Deserialize(byte[] buffer)
		{
			var instance = new ResonanceCrystalExpConfig();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ResonanceCrystalExpConfig Deserialize(byte[] buffer, ResonanceCrystalExpConfig instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads until ReadByte returns -1, so the stream must hold nothing after this message; a
		/// row nested inside another message goes through DeserializeLengthDelimited instead.
		/// </summary>
		public static ResonanceCrystalExpConfig Deserialize(Stream stream, ResonanceCrystalExpConfig instance)
		{
			instance.ResonanceLevel = default(int);
			instance.ID = default(int);
			instance.Exp = default(int);
			instance.Tape = default(long);
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				{
					break;
				}
				switch (keyByte)
				{
					// A tag byte is the field number shifted left three bits, ORed with the wire
					// type: 8 is field 1 as a varint (1<<3 | 0), and 16, 24 and 32 are fields 2, 3
					// and 4 the same way.
					case 8:
						instance.ResonanceLevel = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 24:
						instance.Exp = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 32:
						instance.Tape = (long)ProtocolParser.ReadUInt64(stream);
						break;
					// Any other byte, including a known field sent with another wire type, is
					// decoded as a full key, so multi-byte keys and unknown fields can be skipped
					// by their wire type.
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							// Field number 0 never occurs in valid protobuf data, so it means the
							// reader is misaligned or the data is corrupt.
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						break;
				}
			}
			return instance;
		}

		public static ResonanceCrystalExpConfig DeserializeLengthDelimited(Stream stream, ResonanceCrystalExpConfig instance)
		{
			instance.ResonanceLevel = default(int);
			instance.ID = default(int);
			instance.Exp = default(int);
			instance.Tape = default(long);
			// The prefix counts the bytes after itself, so adding the Position after it gives the
			// absolute end: for example, a prefix of 6 read when Position becomes 11 gives a limit
			// of 17. This needs a stream with a working Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// Inside a bounded message, running out of data before the limit is an error,
				// unlike the unbounded overload, which treats it as the end.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.ResonanceLevel = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 24:
						instance.Exp = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 32:
						instance.Tape = (long)ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						break;
				}
			}
			// A value that crosses the limit leaves Position past it; the loop then exits, and the
			// mismatch is reported here.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static ResonanceCrystalExpConfig DeserializeLength(Stream stream, int length, ResonanceCrystalExpConfig instance)
		{
			instance.ResonanceLevel = default(int);
			instance.ID = default(int);
			instance.Exp = default(int);
			instance.Tape = default(long);
			// The caller already knows the body length, so no prefix is read and the end offset
			// comes straight from the current Position.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.ResonanceLevel = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 24:
						instance.Exp = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 32:
						instance.Tape = (long)ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						break;
				}
			}
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static void Serialize(Stream stream, ResonanceCrystalExpConfig instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			// Fields go out in field-number order and are written even when zero, so a round trip
			// restores every value.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ResonanceLevel);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Exp);
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Tape);
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(ResonanceCrystalExpConfig instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Serializes into a temporary buffer first, because the length prefix must be known before
		/// the body can be written.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ResonanceCrystalExpConfig instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		[Description("谐振等级")]
		public int ResonanceLevel { get; private set; }
		[Description("编号")]
		public int ID { get; private set; }
		[Description("经验")]
		public int Exp { get; private set; }
		[Description("磁带")]
		public long Tape { get; private set; }
	}
}
