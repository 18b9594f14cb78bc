/*
 * Reads and writes a two-field record, GachaId and Count, in protocol buffer wire format. The
 * overloads that create an instance pass it to the matching overload that fills a given instance.
 * Those three filling methods share one field loop and differ only in where reading stops: at end
 * of stream, at a varint length prefix, or at a length the caller supplies. Serialize writes both
 * fields as varints, and SerializeLengthDelimited puts the byte count in front so
 * DeserializeLengthDelimited can read the message back.
 */
namespace HotfixProject.Table
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using SilentOrbit.ProtocolBuffers;
	
	public class AwardSet
	{
		[Description("GachaId")]
		public int GachaId { get; private set; }
		[Description("获得数量")]
		public int Count { get; private set; }
	
		public static int PID { get { return 0; } }
	
	
		public static AwardSet Deserialize(Stream stream)
		{
			AwardSet instance = new AwardSet();
			Deserialize(stream, instance);
			return instance;
		}
		
	
		public static AwardSet DeserializeLengthDelimited(Stream stream)
		{
		    AwardSet instance = new AwardSet();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static AwardSet DeserializeLength(Stream stream, int length)
		{
		    AwardSet instance = new AwardSet();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static AwardSet Deserialize(byte[] buffer)
		{
			AwardSet instance = new AwardSet();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static AwardSet Deserialize(byte[] buffer, AwardSet instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Both fields are zeroed first so a reused instance keeps nothing from an earlier read. A
		/// field missing from the stream stays 0, and a field seen twice keeps its last value.
		/// Reading ends only when ReadByte returns -1, so the stream must hold this message alone.
		/// </summary>
		public static AwardSet Deserialize(Stream stream, AwardSet instance)
		{
			instance.GachaId = 0;
			instance.Count = 0;
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) {
					break;
				}
				switch (keyByte)
				{
					// 8 is field 1 and 16 is field 2, both wire type 0 (varint). The (int) cast
					// keeps the low 32 bits, so a negative value written as a ten-byte varint
					// comes back unchanged.
					case 8:
						instance.GachaId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Count = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// Any other byte starts a key that the parser decodes in full. Field 0 is
						// rejected, and every other field is skipped by its wire type, so extra
						// fields do not stop the read.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
					    switch (key.Field)
				        {
		                    case 0:
		                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					    }
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			
			return instance;
		}

		
		public static AwardSet DeserializeLengthDelimited(Stream stream, AwardSet instance)
		{
			instance.GachaId = 0;
			instance.Count = 0;
			// Example: a prefix of 4, read when Position then sits at 1, gives a limit of 5. The
			// bytes 08 03 10 07 then set GachaId 3 and Count 7 and leave Position exactly at 5.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				    throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.GachaId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Count = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
					    switch (key.Field)
				        {
		                    case 0:
		                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					    }
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			// A value that runs across the limit leaves Position past it, and the read is rejected
			// here.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");

			
			return instance;
		}
		
		public static AwardSet DeserializeLength(Stream stream, int length, AwardSet instance)
		{
			instance.GachaId = 0;
			instance.Count = 0;
			// This is the same loop as DeserializeLengthDelimited, but no prefix is read because
			// the caller already knows the length.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				    throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.GachaId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Count = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
					    switch (key.Field)
				        {
		                    case 0:
		                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					    }
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");

			
			return instance;
		}
	
		public static void Serialize(Stream stream, AwardSet instance)
		{
			var msField = ProtocolParser.Stack.Pop ();
			// Both fields are always written, even when 0. GachaId 3 and Count 7 give 08 03 10 07,
			// and 0 and 0 give 08 00 10 00.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.GachaId);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Count);
			ProtocolParser.Stack.Push (msField);
		}
		
		public static byte[] SerializeToBytes(AwardSet instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, AwardSet instance)
		{
			// The body is serialized into a buffer first because its varint length must come
			// before it. The four-byte example above becomes 04 08 03 10 07.
			var data = SerializeToBytes (instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
