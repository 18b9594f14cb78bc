/*
 * Holds a whole club level table as two parallel lists, one of keys and one of rows, plus a hash
 * string, and converts it to and from protobuf wire format. Keys are repeated varints in field 1,
 * each row is a length-delimited ClubLevelInfo message in field 2, and the hash is a string in
 * field 3. Reading appends to the lists and hands each row to
 * ClubLevelInfo.DeserializeLengthDelimited. Writing serializes each row into a pooled MemoryStream
 * to learn its length before copying it out.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;


namespace HotfixProject.Table
{
	/// <summary>
	/// Keys[i] is the key of Items[i]; ClubLevelInfoManager relies on this pairing when it maps
	/// keys to row indexes.
	/// </summary>
	public class ClubLevelInfoArray
	{
		public static int PID { get { return 0; } }
		#region Getters and Setters
		public List<long> Keys
		{
			get;
			private set;
		}
		public List<ClubLevelInfo> Items
		{
			get;
			private set;
		}
		/// <summary>
		/// ClubLevelInfoManager compares this against a constant and rejects data whose hash
		/// differs.
		/// </summary>
		public string TableHash
		{
			get;
			private set;
		}
		#endregion

		/// <summary>
		/// Reads to the end of the stream, which suits a table file loaded whole into memory.
		/// </summary>
		public static ClubLevelInfoArray Deserialize(Stream stream)
		{
			ClubLevelInfoArray instance = new ClubLevelInfoArray();
			Deserialize(stream, instance);
			return instance;
		}

		public static ClubLevelInfoArray DeserializeLengthDelimited(Stream stream)
		{
			ClubLevelInfoArray instance = new ClubLevelInfoArray();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ClubLevelInfoArray DeserializeLength(Stream stream, int length)
		{
			ClubLevelInfoArray instance = new ClubLevelInfoArray();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ClubLevelInfoArray Deserialize(byte[] buffer)
		{
			ClubLevelInfoArray instance = new ClubLevelInfoArray();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ClubLevelInfoArray Deserialize(byte[] buffer, ClubLevelInfoArray instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ClubLevelInfoArray Deserialize(Stream stream, ClubLevelInfoArray instance)
		{
			// The lists are created only when missing, so reading into an instance that already
			// holds data appends to it rather than replacing it. TableHash is replaced only if the
			// input carries field 3.
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ClubLevelInfo>();
			while (true)
			{
				int num = stream.ReadByte();
				if (num == -1)
					break;
				// Tag 8 is field 1 as a varint. Tags 18 and 26 are fields 2 and 3 with wire type
				// 2, so a varint length comes before their bytes.
				switch (num)
				{
					case 8:
						// Each key arrives as its own tag and value, so a table with n rows
						// carries n separate tag 8 entries.
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						break;
					case 18:
						// The nested reader consumes its own length prefix and stops exactly at
						// the end of the row, which leaves the stream at the next tag.
						instance.Items.Add(ClubLevelInfo.DeserializeLengthDelimited(stream));
						break;
					case 26:
						instance.TableHash = ProtocolParser.ReadString(stream);
						break;
					default:
						// Unknown fields are skipped by wire type; field 0 means the stream is out
						// of step.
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

		public static ClubLevelInfoArray DeserializeLengthDelimited(Stream stream, ClubLevelInfoArray instance)
		{
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ClubLevelInfo>();
			// This is the absolute end position of the message. A nested row that runs past it is
			// caught by the Read past max limit check on the next pass.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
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
							instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
							break;
						case 18:
							instance.Items.Add(ClubLevelInfo.DeserializeLengthDelimited(stream));
							break;
						case 26:
							instance.TableHash = ProtocolParser.ReadString(stream);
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

		public static ClubLevelInfoArray DeserializeLength(Stream stream, int length, ClubLevelInfoArray instance)
		{
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ClubLevelInfo>();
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
							instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
							break;
						case 18:
							instance.Items.Add(ClubLevelInfo.DeserializeLengthDelimited(stream));
							break;
						case 26:
							instance.TableHash = ProtocolParser.ReadString(stream);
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

		public static void Serialize(Stream stream, ClubLevelInfoArray instance)
		{
			// A scratch MemoryStream is borrowed from ProtocolParser's shared stack and pushed
			// back at the end so later serializers can reuse it.
			var ms = ProtocolParser.Stack.Pop();
			if (instance.Keys != null)
			{
				foreach (long element in instance.Keys)
				{
					stream.WriteByte(8);
					ProtocolParser.WriteUInt64(stream, (ulong)element);
				}
			}
			if (instance.Items != null)
			{
				foreach (ClubLevelInfo element in instance.Items)
				{
					stream.WriteByte(18);
					// The stream is cleared before each row, because the prefix must count only
					// this row's bytes. For a 14-byte row the output is 18, then the varint 14,
					// then those 14 bytes.
					ms.SetLength(0);
					ClubLevelInfo.Serialize(ms, element);
					uint length = (uint)ms.Length;
					ProtocolParser.WriteUInt32(stream, length);
					ms.WriteTo(stream);
				}
			}
			// A null hash writes nothing, so it reads back as null and fails the manager's hash
			// comparison.
			if (instance.TableHash != null)
			{
				stream.WriteByte(26);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.TableHash));
			}
			ProtocolParser.Stack.Push(ms);
		}

		public static byte[] SerializeToBytes(ClubLevelInfoArray instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Writes a varint prefix with the size of the whole table message, then the message
		/// itself.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ClubLevelInfoArray instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
