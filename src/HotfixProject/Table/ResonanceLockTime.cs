/*
 * Holds one row of a table with a numeric ID, a string Function and an integer Second, and reads
 * and writes it in the protobuf wire format through ProtocolParser. The read paths reset the two
 * numbers to zero, loop over tag bytes, assign the known fields and skip unknown ones. They differ
 * only in how the message end is found: end of stream, a varint length prefix, or a length the
 * caller passes. Function is the one length-delimited field and is written only when it is not
 * null.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using SilentOrbit.ProtocolBuffers;
using System.Text;
using UnityEngine;

namespace HotfixProject.Table
{
	public class ResonanceLockTime
	{
		public static int PID { get { return 0; } }

		public static ResonanceLockTime Deserialize(Stream stream)
		{
			ResonanceLockTime instance = new ResonanceLockTime();
			Deserialize(stream, instance);
			return instance;
		}

		public static ResonanceLockTime DeserializeLengthDelimited(Stream stream)
		{
			ResonanceLockTime instance = new ResonanceLockTime();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ResonanceLockTime DeserializeLength(Stream stream, int length)
		{
			ResonanceLockTime instance = new ResonanceLockTime();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		public static ResonanceLockTime Deserialize(byte[] buffer)
		{
			var instance = new ResonanceLockTime();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ResonanceLockTime Deserialize(byte[] buffer, ResonanceLockTime instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ResonanceLockTime Deserialize(Stream stream, ResonanceLockTime instance)
		{
			// Only ID and Second are reset; Function keeps any value already on a passed-in
			// instance unless the data contains field 2.
			instance.ID = default(int);
			instance.Second = default(int);
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				{
					break;
				}
				switch (keyByte)
				{
					// Tag 8 is field 1 as a varint (1<<3 | 0), and 24 is field 3 the same way.
					case 8:
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						break;
					// Tag 18 is field 2 with wire type 2, a varint byte count followed by that
					// many bytes, which ReadString turns into the string.
					case 18:
						instance.Function = ProtocolParser.ReadString(stream);
						break;
					case 24:
						instance.Second = (int)ProtocolParser.ReadUInt64(stream);
						break;
					// Other tags, including known fields sent with another wire type, are decoded
					// as full keys and skipped by wire type; field number 0 means the data is
					// misaligned or corrupt.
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
			return instance;
		}

		public static ResonanceLockTime DeserializeLengthDelimited(Stream stream, ResonanceLockTime instance)
		{
			instance.ID = default(int);
			instance.Second = default(int);
			// The prefix gives the body length, which becomes an absolute end offset once the
			// current Position is added; reading must stop exactly there, or the check after the
			// loop throws.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// End of stream before the limit means a truncated message, so it throws instead
				// of ending quietly.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 18:
						instance.Function = ProtocolParser.ReadString(stream);
						break;
					case 24:
						instance.Second = (int)ProtocolParser.ReadUInt64(stream);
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

		public static ResonanceLockTime DeserializeLength(Stream stream, int length, ResonanceLockTime instance)
		{
			instance.ID = default(int);
			instance.Second = default(int);
			// The caller already knows the body length, so no prefix is read.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 18:
						instance.Function = ProtocolParser.ReadString(stream);
						break;
					case 24:
						instance.Second = (int)ProtocolParser.ReadUInt64(stream);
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

		public static void Serialize(Stream stream, ResonanceLockTime instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			// ID and Second are written even when zero, while a null Function is left out and
			// decodes as null on a fresh instance.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
			if (instance.Function != null)
			{
				stream.WriteByte(18);
				// The string is written as UTF-8 bytes behind their varint byte count, the form
				// ReadString expects.
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Function));
			}
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Second);
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(ResonanceLockTime instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Writes the byte count of the serialized row before its bytes, the form
		/// DeserializeLengthDelimited reads back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ResonanceLockTime instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		[Description("编号")]
		public int ID { get; private set; }
		[Description("功能")]
		public string Function { get; private set; }
		[Description("时间/秒")]
		public int Second { get; private set; }
	}
}
