/*
 * Holds one setting row with a numeric ID, a platform and two text fields, and converts it to and
 * from protocol buffer bytes through ProtocolParser. The Deserialize overloads that create an
 * instance delegate to three readers that fill an existing one. These read to the end of the
 * stream, after a varint length prefix, or for a byte count the caller gives. Serialize writes ID
 * and Platform every time and the strings only when non-null. SerializeLengthDelimited prefixes
 * that output with its length for the length-prefixed reader.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

#pragma warning disable CS0612

namespace HotfixProject.Table
{
	public class PersonalInfoCollectSetting 
	{

		[System.ComponentModel.Description("编号")]
		public int ID { get; private set; }

		[System.ComponentModel.Description("平台")]
		public PlatformType Platform { get; private set; }

		[System.ComponentModel.Description("标题")]
		public string Title { get; private set; }

		[System.ComponentModel.Description("描述")]
		public string Detail { get; private set; }


		public static int PID
		{
			get { return 0; }
		}


		public static PersonalInfoCollectSetting Deserialize(Stream stream)
		{
			PersonalInfoCollectSetting instance = new PersonalInfoCollectSetting();
			Deserialize(stream, instance);
			return instance;
		}


		public static PersonalInfoCollectSetting DeserializeLengthDelimited(Stream stream)
		{
			PersonalInfoCollectSetting instance = new PersonalInfoCollectSetting();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static PersonalInfoCollectSetting DeserializeLength(Stream stream, int length)
		{
			PersonalInfoCollectSetting instance = new PersonalInfoCollectSetting();
			DeserializeLength(stream, length, instance);
			return instance;
		}


		public static PersonalInfoCollectSetting Deserialize(byte[] buffer)
		{
			PersonalInfoCollectSetting instance = new PersonalInfoCollectSetting();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}


		public static PersonalInfoCollectSetting Deserialize(byte[] buffer, PersonalInfoCollectSetting instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}


		public static PersonalInfoCollectSetting Deserialize(Stream stream, PersonalInfoCollectSetting instance)
		{
			// ID and Platform are reset before reading, so an absent tag yields 0 and
			// Platform_Unknow. Title and Detail are not reset and keep a reused instance's values.
			instance.ID = 0;
			instance.Platform = PlatformType.Platform_Unknow;
			while (true)
			{
				int key = stream.ReadByte();
				if (key == -1)
				{
					break;
				}
				// Tags 8 and 16 are fields 1 and 2 as varints (8 = 1*8 + 0, 16 = 2*8 + 0). Tags 26
				// and 34 are fields 3 and 4 as length-prefixed strings.
				switch (key)
				{
					case 8:
						// The 64-bit value is cut to its low 32 bits. An ID written from a
						// negative int, for example -1 sent as 0xFFFFFFFFFFFFFFFF, therefore comes
						// back as -1.
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						// The number is cast to the enum without a range check, so an unknown
						// platform value is kept as that number.
						instance.Platform = (PlatformType)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						instance.Title = ProtocolParser.ReadString(stream);
						continue;
					case 34:
						instance.Detail = ProtocolParser.ReadString(stream);
						continue;







					default:
						// Other tags are decoded in full. Field 0 means the stream is out of step
						// and throws, and unknown fields are skipped by their wire type.
						Key keyValue = ProtocolParser.ReadKey((byte)key, stream);
						switch (keyValue.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, keyValue);
								continue;
						}
				}

			}


			return instance;
		}


		public static PersonalInfoCollectSetting DeserializeLengthDelimited(Stream stream, PersonalInfoCollectSetting instance)
		{
			instance.ID = 0;
			instance.Platform = PlatformType.Platform_Unknow;
			// The absolute end is the varint prefix plus the position after the prefix. For
			// example, a prefix of 20 that ends at Position 5 gives pos 25.
			var pos = (long)ProtocolParser.ReadUInt32(stream);
			pos += stream.Position;

			while (true)
			{
				if (stream.Position < pos)
				{
					int key = stream.ReadByte();
					// Running out of stream before pos is an error here, because the prefix
					// promised more bytes.
					if (key == -1)
						throw new EndOfStreamException();
					switch (key)
					{
						case 8:
							instance.ID = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.Platform = (PlatformType)ProtocolParser.ReadUInt64(stream);
							continue;
						case 26:
							instance.Title = ProtocolParser.ReadString(stream);
							continue;
						case 34:
							instance.Detail = ProtocolParser.ReadString(stream);
							continue;






						default:
							Key keyValue = ProtocolParser.ReadKey((byte)key, stream);
							switch (keyValue.Field)
							{
								case 0:
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								default:
									ProtocolParser.SkipKey(stream, keyValue);
									continue;
							}
					}

				}
				else if (stream.Position == pos)
				{
					break;
				}
				else
				{
					// A position past pos means a field crossed the declared end.
					throw new ProtocolBufferException("Read past max limit");
				}
			}
			
			
			return instance;
		}

		public static PersonalInfoCollectSetting DeserializeLength(Stream stream, int length, PersonalInfoCollectSetting instance)
		{
			instance.ID = 0;
			instance.Platform = PlatformType.Platform_Unknow;
			// A length of 0 reads nothing and returns with only ID and Platform reset.
			var pos = stream.Position + length;

			while (true)
			{
				if (stream.Position < pos)
				{
					int key = stream.ReadByte();
					if (key == -1)
						throw new EndOfStreamException();
					switch (key)
					{
						case 8:
							instance.ID = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.Platform = (PlatformType)ProtocolParser.ReadUInt64(stream);
							continue;
						case 26:
							instance.Title = ProtocolParser.ReadString(stream);
							continue;
						case 34:
							instance.Detail = ProtocolParser.ReadString(stream);
							continue;






						default:
							Key keyValue = ProtocolParser.ReadKey((byte)key, stream);
							switch (keyValue.Field)
							{
								case 0:
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								default:
									ProtocolParser.SkipKey(stream, keyValue);
									continue;
							}
					}

				}
				else if (stream.Position == pos)
				{
					break;
				}
				else
				{
					throw new ProtocolBufferException("Read past max limit");
				}
			}
			
			
			return instance;
		}

		public static void Serialize(Stream stream, PersonalInfoCollectSetting instance)
		{
			var msField = ProtocolParser.Stack.Pop();

			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
			// Platform is always written with tag 16 as its numeric value, even when it is
			// Platform_Unknow.
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Platform);
			if (instance.Title != null)
			{
				stream.WriteByte(26);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Title));
			}
			if (instance.Detail != null)
			{
				stream.WriteByte(34);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Detail));
			}








			ProtocolParser.Stack.Push(msField);
		}


		public static byte[] SerializeToBytes(PersonalInfoCollectSetting instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, PersonalInfoCollectSetting instance)
		{
			// Serializing to an array first gives the length that must be written ahead of the
			// body.
			var data = PersonalInfoCollectSetting.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}
