/*
 * Defines one exploration table row, ClubExplore, and the whole table, ClubExploreArray, each with
 * protocol buffer readers and writers built on the SilentOrbit ProtocolParser helpers. A row
 * carries a sequence number, a list of description keys, a price id, a time in seconds and a list
 * of award ids. The table carries parallel Keys and Items lists plus a TableHash string.
 * ClubExploreArray's readers pass each field-2 record to ClubExplore.DeserializeLengthDelimited.
 * ClubExploreArray.Serialize writes each row through ClubExplore.Serialize into a pooled
 * MemoryStream to learn its length first. ClubExplore is partial, so more members can be declared
 * in other parts.
 */
namespace HotfixProject.Table
{
	/// <summary>
	///俱乐部探索
	/// </summary>
	public partial class ClubExplore
	{
		/// <summary>
		///探索序列
		/// </summary>
		[System.ComponentModel.Description("探索序列")]
  		public int ExploreSequence { get; private set; }
		/// <summary>
		///探索描述
		/// </summary>
		[System.ComponentModel.Description("探索描述")]
  		public System.Collections.Generic.List<string> ExploreDescKey { get; private set; }
		/// <summary>
		///探索费用（调用Shared_Price的PriceID)
		/// </summary>
		[System.ComponentModel.Description("探索费用（调用Shared_Price的PriceID)")]
  		public int ExplorePriceID { get; private set; }
		/// <summary>
		///探索时间（以秒为单位）
		/// </summary>
		[System.ComponentModel.Description("探索时间（以秒为单位）")]
  		public int ExploreTime { get; private set; }
		/// <summary>
		///探索奖励（调用Shared_Chest中的AwardID）
		/// </summary>
		[System.ComponentModel.Description("探索奖励（调用Shared_Chest中的AwardID）")]
  		public System.Collections.Generic.List<int> ExploreAward { get; private set; }
		public static int PID { get { return 0;} }
		public static ClubExplore Deserialize(System.IO.Stream stream)
		{ClubExplore instance = new ClubExplore(); Deserialize(stream, instance); return instance;}
		public static ClubExplore DeserializeLengthDelimited(System.IO.Stream stream)
		{ClubExplore instance = new ClubExplore(); DeserializeLengthDelimited(stream, instance); return instance;}
		public static ClubExplore DeserializeLength(System.IO.Stream stream, int length)
		{ClubExplore instance = new ClubExplore(); DeserializeLength(stream, length, instance); return instance;}
		public static ClubExplore Deserialize(byte[] buffer)
		{ClubExplore instance = new ClubExplore(); using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance;}
		public static ClubExplore Deserialize(byte[] buffer, ClubExplore instance)
		{using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance;}
		/// <summary>
		/// Scalars are reset to 0, so a field missing from the data reads as 0. The two lists are
		/// created only when null, so a reused instance keeps its old entries and appends new ones.
		/// </summary>
		public static ClubExplore Deserialize(System.IO.Stream stream, ClubExplore instance)
		{
			instance.ExploreSequence = 0;
			if(instance.ExploreDescKey == null)
				instance.ExploreDescKey = new System.Collections.Generic.List<string>();
			instance.ExplorePriceID = 0;
			instance.ExploreTime = 0;
			if(instance.ExploreAward == null)
				instance.ExploreAward = new System.Collections.Generic.List<int>();
			// Reads until ReadByte returns -1; a row read this way has no end marker, so the
			// stream must end right after it.
			while(true)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
				{
					// Key 8 is field 1, varint. ReadUInt64 is truncated to int, so a value written
					// from a negative int comes back as that same number; -1 round-trips to -1.
					case 8:
						instance.ExploreSequence = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Key 18 is field 2, a length-delimited string; each occurrence appends one
					// description key, keeping the order of the data.
					case 18:
						instance.ExploreDescKey.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
						continue;
					// Key 24 is field 3, varint price id; a repeated occurrence overwrites the
					// earlier value.
					case 24:
						instance.ExplorePriceID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Key 32 is field 4, varint time in seconds.
					case 32:
						instance.ExploreTime = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Key 40 is field 5, varint, repeated as one award id per tag and appended in
					// order.
					case 40:
						instance.ExploreAward.Add((int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
						continue;
					default:
						// Other key bytes are parsed as a full key so the field can be checked and
						// then skipped.
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						// Skipping unknown fields lets rows with extra columns still load.
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		
			return instance;
		}
		/// <summary>
		/// ClubExploreArray reads each row this way: a varint byte count followed by that many
		/// bytes of fields.
		/// </summary>
		public static ClubExplore DeserializeLengthDelimited(System.IO.Stream stream, ClubExplore instance)
		{
			instance.ExploreSequence = 0;
			if(instance.ExploreDescKey == null)
				instance.ExploreDescKey = new System.Collections.Generic.List<string>();
			instance.ExplorePriceID = 0;
			instance.ExploreTime = 0;
			if(instance.ExploreAward == null)
				instance.ExploreAward = new System.Collections.Generic.List<int>();
			// The limit becomes absolute after the prefix is consumed: prefix 0x1A ending at
			// position 100 gives limit 126, and the loop stops there even if more data follows.
			long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// Reaching the end of the stream inside a declared row means the data is
				// truncated, so this throws instead of returning a partial row.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
				{
					case 8:
						instance.ExploreSequence = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.ExploreDescKey.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
						continue;
					case 24:
						instance.ExplorePriceID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.ExploreTime = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.ExploreAward.Add((int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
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
		// A field that straddles the limit leaves Position past it, and that mismatch is rejected.
		if (stream.Position != limit) throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");		return instance;
		}
		/// <summary>
		/// Same as the length-delimited reader, except that the caller supplies the byte count.
		/// </summary>
		public static ClubExplore DeserializeLength(System.IO.Stream stream, int length, ClubExplore instance)
		{
			instance.ExploreSequence = 0;
			if(instance.ExploreDescKey == null)
				instance.ExploreDescKey = new System.Collections.Generic.List<string>();
			instance.ExplorePriceID = 0;
			instance.ExploreTime = 0;
			if(instance.ExploreAward == null)
				instance.ExploreAward = new System.Collections.Generic.List<int>();
			// The limit is Position at entry plus length: Position 0 with length 20 stops at 20.
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
				{
					case 8:
						instance.ExploreSequence = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.ExploreDescKey.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
						continue;
					case 24:
						instance.ExplorePriceID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.ExploreTime = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.ExploreAward.Add((int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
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
		/// Writes all five fields in field-number order. The three scalars are always written, even
		/// when 0, so ExploreSequence 0 still costs bytes 08 00; lists are skipped when null.
		/// </summary>
		public static void Serialize(System.IO.Stream stream, ClubExplore instance)
		{ var msTemp = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
		stream.WriteByte(8);
		// Casting a negative int to ulong sign-extends it, so negative values take ten varint
		// bytes.
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ExploreSequence);
		if(instance.ExploreDescKey != null)
			foreach (var i in instance.ExploreDescKey)
			{
				stream.WriteByte(18);
				// Strings are written as UTF-8 with a varint length, matching ReadString. Elements
				// must not be null, since Encoding.GetBytes throws on a null string.
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(i));
			}
		stream.WriteByte(24);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ExplorePriceID);
		stream.WriteByte(32);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ExploreTime);
		if(instance.ExploreAward != null)
			foreach (var i in instance.ExploreAward)
			{
				stream.WriteByte(40);
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)i);
			}
		SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
		}
		/// <summary>
		/// Encodes into a MemoryStream and returns a copy of its bytes, without any length prefix.
		/// </summary>
		public static byte[] SerializeToBytes(ClubExplore instance)
		{using (var ms = new System.IO.MemoryStream()) { Serialize(ms, instance); return ms.ToArray(); }}
		/// <summary>
		/// Writes the row with a varint length prefix, the layout DeserializeLengthDelimited reads;
		/// a 9-byte row becomes 09 followed by the 9 bytes.
		/// </summary>
		public static void SerializeLengthDelimited(System.IO.Stream stream, ClubExplore instance)
		{var data = SerializeToBytes(instance); SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length); stream.Write(data, 0, data.Length);}
	}

	/// <summary>
	/// The full exploration table: Keys[i] is the lookup key for Items[i], the pairing
	/// ClubExploreManager indexes.
	/// </summary>
	public class ClubExploreArray
	{
		public System.Collections.Generic.List<long> Keys { get; private set; }
		public System.Collections.Generic.List<ClubExplore> Items { get; private set; }
		/// <summary>
		/// Set from field 3; ClubExploreManager rejects the data unless this equals its TableTash
		/// constant.
		/// </summary>
		public string TableHash { get; private set; }
		public static int PID { get { return 0;} }
		public static ClubExploreArray Deserialize(System.IO.Stream stream)
		{ClubExploreArray instance = new ClubExploreArray(); Deserialize(stream, instance); return instance;}
		public static ClubExploreArray DeserializeLengthDelimited(System.IO.Stream stream)
		{ClubExploreArray instance = new ClubExploreArray(); DeserializeLengthDelimited(stream, instance); return instance;}
		public static ClubExploreArray DeserializeLength(System.IO.Stream stream, int length)
		{ClubExploreArray instance = new ClubExploreArray(); DeserializeLength(stream, length, instance); return instance;}
		/// <summary>
		/// Used by ClubExploreManager on the decrypted asset bytes; the stream is disposed when
		/// parsing returns.
		/// </summary>
		public static ClubExploreArray Deserialize(byte[] buffer)
		{ClubExploreArray instance = new ClubExploreArray(); using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance;}
		public static ClubExploreArray Deserialize(byte[] buffer, ClubExploreArray instance)
		{using (var ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, instance); return instance;}
		/// <summary>
		/// Top-level table reader that consumes the stream to its end. Lists are created only if
		/// null, so a reused instance accumulates rows.
		/// </summary>
		public static ClubExploreArray Deserialize(System.IO.Stream stream, ClubExploreArray instance)
		{
			if(instance.Keys == null)
				instance.Keys = new System.Collections.Generic.List<long>();
			if(instance.Items == null)
				instance.Items = new System.Collections.Generic.List<ClubExplore>();
			while(true)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
				{
					// Key 8 is field 1, one varint key per tag; the ulong is reinterpreted as
					// long.
					case 8:
						instance.Keys.Add((long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
						continue;
					// Key 18 is field 2. Each row is a nested, length-prefixed ClubExplore read
					// only up to its own limit, so it cannot consume the next field.
					case 18:
						instance.Items.Add(ClubExplore.DeserializeLengthDelimited(stream));
						continue;
					// Key 26 is field 3, the hash string; if it is repeated, the last one wins.
					case 26:
						instance.TableHash = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					default:
						// Unrecognised fields are checked, where field 0 throws, and then skipped.
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		
			return instance;
		}
		/// <summary>
		/// Reads a table embedded in a larger stream, bounded by a leading varint byte count that
		/// is made absolute by adding Position.
		/// </summary>
		public static ClubExploreArray DeserializeLengthDelimited(System.IO.Stream stream, ClubExploreArray instance)
		{
			if(instance.Keys == null)
				instance.Keys = new System.Collections.Generic.List<long>();
			if(instance.Items == null)
				instance.Items = new System.Collections.Generic.List<ClubExplore>();
			long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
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
						instance.Items.Add(ClubExplore.DeserializeLengthDelimited(stream));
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
		// Rejects a final field that overran the declared length.
		if (stream.Position != limit) throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");		return instance;
		}
		/// <summary>
		/// Caller-supplied length variant: the limit is Position at entry plus length, so 0 plus 64
		/// stops at 64.
		/// </summary>
		public static ClubExploreArray DeserializeLength(System.IO.Stream stream, int length, ClubExploreArray instance)
		{
			if(instance.Keys == null)
				instance.Keys = new System.Collections.Generic.List<long>();
			if(instance.Items == null)
				instance.Items = new System.Collections.Generic.List<ClubExplore>();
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
						instance.Items.Add(ClubExplore.DeserializeLengthDelimited(stream));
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
		/// Writes keys, then rows, then the hash. Null members are skipped and read back as empty
		/// lists or a null hash.
		/// </summary>
		public static void Serialize(System.IO.Stream stream, ClubExploreArray instance)
		{ var msTemp = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
		if(instance.Keys != null)
			foreach (var i in instance.Keys)
			{
				stream.WriteByte(8);
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)i);
			}
		if(instance.Items != null)
			foreach (var i in instance.Items)
			{
				// Tag 18 goes out before the row is measured; the length prefix and row bytes
				// follow once the cleared scratch stream holds the row.
				stream.WriteByte(18);
				// Save 1 byte by using MemoryStream
				msTemp.SetLength(0);
				// The row is encoded into the emptied scratch stream, so msTemp.Length is exactly
				// this row's size.
				ClubExplore.Serialize(msTemp, i);
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)msTemp.Length);
				// WriteTo copies the whole scratch buffer regardless of its Position, so the row
				// bytes land right after their length.
				msTemp.WriteTo(stream);
			}
		if(instance.TableHash != null)
		{
			stream.WriteByte(26);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.TableHash));
		}
		// Returns the borrowed scratch stream to ProtocolParser.Stack; msTemp must not be used
		// after this.
		SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
		}
		public static byte[] SerializeToBytes(ClubExploreArray instance)
		{using (var ms = new System.IO.MemoryStream()) { Serialize(ms, instance); return ms.ToArray(); }}
		/// <summary>
		/// Builds the full table in memory first so the varint length prefix can precede it.
		/// </summary>
		public static void SerializeLengthDelimited(System.IO.Stream stream, ClubExploreArray instance)
		{var data = SerializeToBytes(instance); SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length); stream.Write(data, 0, data.Length);}
	}
}
