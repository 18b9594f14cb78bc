/*
 * Holds a Chapter and Episode number pair and converts it to and from protocol buffer bytes, with
 * field 1 as Chapter and field 2 as Episode, both varints. The overloads that create an instance
 * build a new one and delegate to the overloads that fill an existing one. The three filling
 * methods run the same key loop and differ in their stop condition: end of stream, a leading
 * varint length, or a length the caller supplies. The last two also check that they finish exactly
 * on that boundary. The serializers mirror this layout, so SerializeLengthDelimited output is what
 * DeserializeLengthDelimited expects.
 */
namespace HotfixProject.Table
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using SilentOrbit.ProtocolBuffers;
	
	public class ChapterEpisodePair
	{
		public int Chapter { get; private set; }
		public int Episode { get; private set; }
	
		public static int PID { get { return 0; } }
	
	
		public static ChapterEpisodePair Deserialize(Stream stream)
		{
			ChapterEpisodePair instance = new ChapterEpisodePair();
			Deserialize(stream, instance);
			return instance;
		}
		
	
		public static ChapterEpisodePair DeserializeLengthDelimited(Stream stream)
		{
		    ChapterEpisodePair instance = new ChapterEpisodePair();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static ChapterEpisodePair DeserializeLength(Stream stream, int length)
		{
		    ChapterEpisodePair instance = new ChapterEpisodePair();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static ChapterEpisodePair Deserialize(byte[] buffer)
		{
			ChapterEpisodePair instance = new ChapterEpisodePair();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Fills the caller's instance rather than allocating a new one. Both properties are reset
		/// inside the stream overload, so earlier values do not carry over.
		/// </summary>
		public static ChapterEpisodePair Deserialize(byte[] buffer, ChapterEpisodePair instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// End of stream is the only stop, so the input must hold exactly one message. Bytes that
		/// follow it would be read as more fields of this pair.
		/// </summary>
		public static ChapterEpisodePair Deserialize(Stream stream, ChapterEpisodePair instance)
		{
			instance.Chapter = 0;
			instance.Episode = 0;
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) {
					break;
				}
				switch (keyByte)
				{
					// Key 8 decodes as field 1 and key 16 as field 2, both wire type 0. Repeated
					// keys overwrite, so the last Chapter or Episode in the stream wins.
					case 8:
						instance.Chapter = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Episode = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// Any key other than a single byte 8 or 16 is decoded in full. Field 0
						// ends the read as corrupt data, and anything else is skipped, so data
						// carrying extra fields still loads.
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

		
		public static ChapterEpisodePair DeserializeLengthDelimited(Stream stream, ChapterEpisodePair instance)
		{
			instance.Chapter = 0;
			instance.Episode = 0;
			// The prefix is measured from the position just after it. A prefix of 4, with Position
			// ending at 10, means the body occupies bytes 10 to 13 and the loop stops at 14.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// Inside a declared length, running out of bytes is an error. In the unbounded
				// Deserialize, end of stream simply ends the message.
				if (keyByte == -1)
				    throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Chapter = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Episode = (int)ProtocolParser.ReadUInt64(stream);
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
		
		public static ChapterEpisodePair DeserializeLength(Stream stream, int length, ChapterEpisodePair instance)
		{
			instance.Chapter = 0;
			instance.Episode = 0;
			// The end is Position plus length. With a length of 0 the loop never runs, both
			// properties stay 0, and the boundary check passes.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				    throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Chapter = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Episode = (int)ProtocolParser.ReadUInt64(stream);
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

			// This also rejects a final value that overshoots the given length.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");

			
			return instance;
		}
	
		public static void Serialize(Stream stream, ChapterEpisodePair instance)
		{
			var msField = ProtocolParser.Stack.Pop ();
			stream.WriteByte(8);
			// A negative Chapter is sign-extended to ulong and written as a ten-byte varint; the
			// (int) cast on read restores it.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Chapter);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Episode);
			ProtocolParser.Stack.Push (msField);
		}
		
		public static byte[] SerializeToBytes(ChapterEpisodePair instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, ChapterEpisodePair instance)
		{
			// Output is the varint byte count followed by the body. For example, Chapter 2 and
			// Episode 5 give 04 08 02 10 05.
			var data = SerializeToBytes (instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
