/*
 * Encodes and decodes a two-integer protobuf message, with ID as field 1 and Num as field 2, both
 * varints, using SilentOrbit's ProtocolParser. Each of the three decoders (read to the end of the
 * stream, read after a varint length prefix, or read a length given by the caller) zeroes both
 * properties first. Serialize always writes both fields.
 */
using System.IO;

using SilentOrbit.ProtocolBuffers;

namespace HotfixProject.Table
{
	/// <summary>
	/// ID 5 with Num 3 serializes to the bytes 08 05 10 03: key byte 8 for field 1 and 16 for field
	/// 2, each followed by its one-byte varint.
	/// </summary>
	public class ChipKeyValuePair
	{
		public int ID { get; private set; }

		public int Num { get; private set; }

		public static int PID { get { return 0; } }

		/// <summary>
		/// Deserialize the instance from the stream
		/// </summary>
		public static ChipKeyValuePair Deserialize(System.IO.Stream stream)
		{
			ChipKeyValuePair instance = new ChipKeyValuePair();
			Deserialize(stream, instance);
			return instance;
		}

		public static ChipKeyValuePair DeserializeLengthDelimited(System.IO.Stream stream)
		{
			ChipKeyValuePair instance = new ChipKeyValuePair();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ChipKeyValuePair DeserializeLength(System.IO.Stream stream, int length)
		{
			ChipKeyValuePair instance = new ChipKeyValuePair();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ChipKeyValuePair Deserialize(byte[] buffer)
		{
			ChipKeyValuePair instance = new ChipKeyValuePair();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChipKeyValuePair Deserialize(byte[] buffer, ChipKeyValuePair instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChipKeyValuePair Deserialize(System.IO.Stream stream, ChipKeyValuePair instance)
		{
			// The reset means a field missing from the input reads as 0 even when the instance is
			// reused.
			instance.ID = 0;
			instance.Num = 0;
			while (true)
			{
				int keyByte = stream.ReadByte();
				// End of stream ends the message, because this overload has no length limit.
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						// Only field numbers are checked here, because both known fields are
						// caught by their one-byte keys above. Any other field is skipped, and
						// field 0 throws.
						switch (key.Field)
						{
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						}


						break;
					case 8:
						// The varint is cast to int, so a negative value that was written as a
						// sign-extended ulong comes back unchanged.
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.Num = (int)ProtocolParser.ReadUInt64(stream);
						break;
				}
			}

			return instance;
		}
		public static ChipKeyValuePair DeserializeLengthDelimited(System.IO.Stream stream, ChipKeyValuePair instance)
		{
			instance.ID = 0;
			instance.Num = 0;
			// The limit is the position after the prefix plus the prefix's value. For the 4-byte
			// example, the prefix is 4.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					// Running out of stream before the limit means the message is cut short.
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field)
							{
								default:
									ProtocolParser.SkipKey(stream, key);
									break;
								case 0:
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

							}


							break;
						case 8:
							instance.ID = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 16:
							instance.Num = (int)ProtocolParser.ReadUInt64(stream);
							break;
					}

					continue;
				}
				// The loop must end exactly on the limit. Going past it throws.
				if (stream.Position == limit)
					break;
				else
					throw new ProtocolBufferException("Read past max limit");
			}



			return instance;
		}
		public static ChipKeyValuePair DeserializeLength(System.IO.Stream stream, int length, ChipKeyValuePair instance)
		{
			instance.ID = 0;
			instance.Num = 0;
			// The caller gives the length, so no prefix is read. A length of 0 returns ID and Num
			// as 0.
			long limit = stream.Position + length;
			while(true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field)
							{
								default:
									ProtocolParser.SkipKey(stream, key);
									break;
								case 0:
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

							}


							break;
						case 8:
							instance.ID = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 16:
							instance.Num = (int)ProtocolParser.ReadUInt64(stream);
							break;
					}

					continue;
				}
				if (stream.Position == limit)
					break;
				else
					throw new ProtocolBufferException("Read past max limit");
			}

			return instance;
		}


		public static void Serialize(System.IO.Stream stream, ChipKeyValuePair instance)
		{
			// The stream taken from ProtocolParser.Stack here is pushed back at the end of this
			// method.
			var memStream = ProtocolParser.Stack.Pop();
			stream.WriteByte((byte)8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
			stream.WriteByte((byte)16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Num);
			ProtocolParser.Stack.Push(memStream);
		}

		public static byte[] SerializeToBytes(ChipKeyValuePair instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				// Both fields are always written, so the array is never shorter than 4 bytes.
				ChipKeyValuePair.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(System.IO.Stream stream, ChipKeyValuePair instance)
		{
			// The body is built first so its length is known. The varint prefix then matches what
			// DeserializeLengthDelimited expects.
			byte[] data = ChipKeyValuePair.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}
