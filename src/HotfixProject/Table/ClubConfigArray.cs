/*
 * Holds a whole club configuration table and converts it to and from the protocol buffer wire
 * format using the SilentOrbit ProtocolParser helpers. The table is two parallel lists, row keys
 * and ClubConfig rows, plus a TableHash string. Each static Deserialize overload leads into one of
 * three readers. The plain reader consumes the stream to its end, the length-delimited reader
 * first reads a varint byte count, and DeserializeLength takes the count from the caller. Rows are
 * read and written as nested length-prefixed ClubConfig messages, and Serialize borrows a
 * MemoryStream from ProtocolParser.Stack for that.
 */
namespace HotfixProject.Table
{
	/// <summary>
	///俱乐部基础配置
	/// </summary>
	public class ClubConfigArray
	{
		/// <summary>
		/// Key values in wire order; ClubConfigManager pairs Keys[i] with Items[i], so both lists
		/// must keep the same length and order.
		/// </summary>
		public System.Collections.Generic.List<long> Keys { get; private set; }
		public System.Collections.Generic.List<ClubConfig> Items { get; private set; }
		/// <summary>
		/// Set from field 3, and the last occurrence read wins; ClubConfigManager compares it with
		/// its TableTash constant to reject data built for another layout.
		/// </summary>
		public string TableHash { get; private set; }
		public static int PID { get { return 0;} }
		public static ClubConfigArray Deserialize(System.IO.Stream stream)
		{ClubConfigArray instance = new ClubConfigArray(); Deserialize(stream, instance); return instance;}
		public static ClubConfigArray DeserializeLengthDelimited(System.IO.Stream stream)
		{ClubConfigArray instance = new ClubConfigArray(); DeserializeLengthDelimited(stream, instance); return instance;}
		public static ClubConfigArray DeserializeLength(System.IO.Stream stream, int length)
		{ClubConfigArray instance = new ClubConfigArray(); DeserializeLength(stream, length, instance); return instance;}
		/// <summary>
		/// Entry point ClubConfigManager uses on the decrypted asset bytes; the MemoryStream is
		/// disposed as soon as parsing returns.
		/// </summary>
		public static ClubConfigArray Deserialize(byte[] buffer)
		{ClubConfigArray instance = new ClubConfigArray(); using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance;}
		public static ClubConfigArray Deserialize(byte[] buffer, ClubConfigArray instance)
		{using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance;}
		/// <summary>
		/// Lists are created only when null, so passing an already filled instance appends to its
		/// Keys and Items instead of replacing them.
		/// </summary>
		public static ClubConfigArray Deserialize(System.IO.Stream stream, ClubConfigArray instance)
		{
			if(instance.Keys == null)
				instance.Keys = new System.Collections.Generic.List<long>();
			if(instance.Items == null)
				instance.Items = new System.Collections.Generic.List<ClubConfig>();
			// ReadByte returning -1 between fields is the only normal exit from this loop.
			while(true)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
				{
					// Key byte 8 is field 1 with varint wire type ((1 << 3) | 0), so key 300
					// arrives as bytes 08 AC 02. The ulong is cast to long, so values above
					// long.MaxValue come back negative.
					case 8:
						instance.Keys.Add((long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
						continue;
					// Key byte 18 is field 2, length-delimited ((2 << 3) | 2): each occurrence is
					// one nested ClubConfig preceded by its byte count.
					case 18:
						instance.Items.Add(ClubConfig.DeserializeLengthDelimited(stream));
						continue;
					case 26:
						instance.TableHash = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					default:
						// Any other byte is parsed as a general key, starting from the byte
						// already consumed.
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							// Field number 0 never occurs in valid protocol buffer data, so it
							// marks a misaligned or corrupt stream.
							case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						// Unknown fields are skipped instead of rejected, so data with extra
						// fields still loads.
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		
			return instance;
		}
		/// <summary>
		/// Same field handling as the plain reader, but bounded by a leading varint length so the
		/// table can sit inside a larger stream.
		/// </summary>
		public static ClubConfigArray DeserializeLengthDelimited(System.IO.Stream stream, ClubConfigArray instance)
		{
			if(instance.Keys == null)
				instance.Keys = new System.Collections.Generic.List<long>();
			if(instance.Items == null)
				instance.Items = new System.Collections.Generic.List<ClubConfig>();
			// The prefix is read and then made absolute: a one-byte prefix 0x05 that ends at
			// position 11 gives limit 16. Stream.Position is used, so the stream must support
			// seeking.
			long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// Unlike the plain reader, running out of bytes before the limit is an error here.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
				{
					case 8:
						instance.Keys.Add((long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
						instance.Items.Add(ClubConfig.DeserializeLengthDelimited(stream));
						continue;
					case 26:
						instance.TableHash = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					default:
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		// A field whose value ran past the limit leaves Position beyond it, and that is rejected.
		if (stream.Position != limit) throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");		return instance;
		}
		public static ClubConfigArray DeserializeLength(System.IO.Stream stream, int length, ClubConfigArray instance)
		{
			if(instance.Keys == null)
				instance.Keys = new System.Collections.Generic.List<long>();
			if(instance.Items == null)
				instance.Items = new System.Collections.Generic.List<ClubConfig>();
			// The limit is absolute, taken from the position at entry: Position 40 with length 12
			// stops at 52.
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
				{
					case 8:
						instance.Keys.Add((long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
						instance.Items.Add(ClubConfig.DeserializeLengthDelimited(stream));
						continue;
					case 26:
						instance.TableHash = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					default:
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		if (stream.Position != limit) throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");		return instance;
		}
		/// <summary>
		/// Writes fields 1, 2 and 3 in that order. Null lists or a null hash are skipped entirely,
		/// so they read back as empty lists and a null hash.
		/// </summary>
		public static void Serialize(System.IO.Stream stream, ClubConfigArray instance)
		{ var msTemp = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
		// Each key gets its own tag byte 8, as an unpacked repeated field; negative keys cast to
		// ulong take ten varint bytes.
		if(instance.Keys != null)
			foreach (var i in instance.Keys)
			{
				stream.WriteByte(8);
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)i);
			}
		if(instance.Items != null)
			foreach (var i in instance.Items)
			{
				stream.WriteByte(18);
				// Save 1 byte by using MemoryStream
				msTemp.SetLength(0);
				// Each row is encoded into the scratch stream first, because its byte count has to
				// be written before its bytes.
				ClubConfig.Serialize(msTemp, i);
				// The row length goes out as a varint, so a 130-byte row gets the prefix 82 01.
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)msTemp.Length);
				msTemp.WriteTo(stream);
			}
		if(instance.TableHash != null)
		{
			stream.WriteByte(26);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.TableHash));
		}
		// Returns the borrowed scratch stream to the shared pool; this must come after the last
		// use of msTemp.
		SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
		}
		public static byte[] SerializeToBytes(ClubConfigArray instance)
		{using (var ms = new System.IO.MemoryStream()) { Serialize(ms, instance); return ms.ToArray(); }}
		/// <summary>
		/// The full encoding is built first so its length is known; a 3-byte body is written as 03
		/// followed by those 3 bytes, which is the layout DeserializeLengthDelimited reads.
		/// </summary>
		public static void SerializeLengthDelimited(System.IO.Stream stream, ClubConfigArray instance)
		{var data = SerializeToBytes(instance); SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length); stream.Write(data, 0, data.Length);}
	}
}
