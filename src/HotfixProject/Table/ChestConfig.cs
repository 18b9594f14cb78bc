/*
 * Converts a set of chest and key settings to and from the protobuf wire format using
 * SilentOrbit's ProtocolParser. There are three decoders, and they share one body. Deserialize
 * reads key/value pairs until the stream ends. DeserializeLengthDelimited first reads a varint
 * byte count. DeserializeLength takes the count from the caller. The other overloads create an
 * instance or wrap a byte array, then delegate to one of these three. Serialize writes all 21
 * fields in field-number order, zeros included, and SerializeLengthDelimited puts the output's
 * length in front of it so DeserializeLengthDelimited can read it back.
 */
using System.IO;

using SilentOrbit.ProtocolBuffers;

namespace HotfixProject.Table
{
	/// <summary>
	/// The setters are private, so only the static decoders in this class fill the properties in.
	/// Each property is one field of a single protobuf message: integers are sent as varints and
	/// floats as 4-byte fixed32 values.
	/// </summary>
	public class ChestConfig
	{
		/// <summary>
		/// Field 1, varint, with key byte 8. Fields 1 to 5 and 11 to 13 are the int properties.
		/// </summary>
		[System.ComponentModel.Description("玩家最大宝箱数")]
		public int MaxChestSlot { get; private set; }

		[System.ComponentModel.Description("每个宝箱需要的经验值")]
		public int ChestExp { get; private set; }

		[System.ComponentModel.Description("可拥有最大钥匙数量")]
		public int MaxChestKey { get; private set; }

		[System.ComponentModel.Description("钥匙恢复间隔（秒）")]
		public int ChestKeyRecoverInterval { get; private set; }

		[System.ComponentModel.Description("钥匙价格（钻石）")]
		public int ChestKeyPrice { get; private set; }

		/// <summary>
		/// Fields 6 to 10 hold the five per-level floats, each as a fixed32 with a one-byte key.
		/// </summary>
		[System.ComponentModel.Description("第一层每个房间增加的宝箱经验值")]
		public float AddExpPerRoomLevel1 { get; private set; }

		[System.ComponentModel.Description("第二层每个房间增加的宝箱经验值")]
		public float AddExpPerRoomLevel2 { get; private set; }

		[System.ComponentModel.Description("第三层每个房间增加的宝箱经验值")]
		public float AddExpPerRoomLevel3 { get; private set; }

		[System.ComponentModel.Description("第四层每个房间增加的宝箱经验值")]
		public float AddExpPerRoomLevel4 { get; private set; }

		[System.ComponentModel.Description("第五层每个房间增加的宝箱经验值")]
		public float AddExpPerRoomLevel5 { get; private set; }

		[System.ComponentModel.Description("普通难度通关宝箱经验值加成")]
		public int AddExpIfPassedDifficultNormal { get; private set; }

		[System.ComponentModel.Description("困难难度通关宝箱经验值加成")]
		public int AddExpIfPassedDifficultHard { get; private set; }

		[System.ComponentModel.Description("失控难度通关宝箱经验值加成")]
		public int AddExpIfPassedDifficultOC { get; private set; }

		/// <summary>
		/// Fields 14 and 15 still have one-byte keys. Fields 16 to 21, from AddExpRatioThreePlayer
		/// on, need two-byte keys and are decoded through the inner field-number switch.
		/// </summary>
		[System.ComponentModel.Description("1人游戏时最终宝箱经验加成")]
		public float AddExpRatioOnePlayer { get; private set; }

		[System.ComponentModel.Description("2人游戏时最终宝箱经验加成")]
		public float AddExpRatioTwoPlayer { get; private set; }

		[System.ComponentModel.Description("3人游戏时最终宝箱经验加成")]
		public float AddExpRatioThreePlayer { get; private set; }

		[System.ComponentModel.Description("4人游戏时最终宝箱经验加成")]
		public float AddExpRatioFourPlayer { get; private set; }

		[System.ComponentModel.Description("普通难度宝箱经验加成")]
		public float AddExpRatioIfDifficultNormal { get; private set; }

		[System.ComponentModel.Description("困难难度宝箱经验加成")]
		public float AddExpRatioIfDifficultHard { get; private set; }

		[System.ComponentModel.Description("失控难度宝箱经验加成")]
		public float AddExpRatioIfDifficultOC { get; private set; }

		[System.ComponentModel.Description("宝箱经验值最终系数")]
		public float ChestExpFinalRatio { get; private set; }

		public static int PID { get { return 0; } }

		/// <summary>
		/// Deserialize the instance from the stream
		/// </summary>
		public static ChestConfig Deserialize(System.IO.Stream stream)
		{
			// There is no length limit here, so the stream must hold nothing after this message.
			ChestConfig instance = new ChestConfig();
			Deserialize(stream, instance);
			return instance;
		}

		public static ChestConfig DeserializeLengthDelimited(System.IO.Stream stream)
		{
			// Expects a varint length prefix before the message, as written by
			// SerializeLengthDelimited.
			ChestConfig instance = new ChestConfig();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ChestConfig DeserializeLength(System.IO.Stream stream, int length)
		{
			// length is the byte count of the message body. Reading must stop exactly there, and
			// going past it throws.
			ChestConfig instance = new ChestConfig();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ChestConfig Deserialize(byte[] buffer)
		{
			ChestConfig instance = new ChestConfig();
			// The MemoryStream ends where the buffer ends, and that end is what the read-to-end
			// decoder stops on.
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChestConfig Deserialize(byte[] buffer, ChestConfig instance)
		{
			// Fills the caller's instance in place. Every property is reset first, so none of its
			// earlier values survive.
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChestConfig Deserialize(System.IO.Stream stream, ChestConfig instance)
		{
			// The reader is not disposed, because disposing a BinaryReader also closes the
			// caller's stream. It is used only for ReadSingle, which takes the next four bytes as
			// a little-endian float, matching protobuf fixed32.
			BinaryReader br = new BinaryReader(stream);
			// Resets every property so that fields missing from the input come out as 0 instead of
			// keeping values from a reused instance.
			instance.MaxChestSlot = 0;
			instance.ChestExp = 0;
			instance.MaxChestKey = 0;
			instance.ChestKeyRecoverInterval = 0;
			instance.ChestKeyPrice = 0;
			instance.AddExpPerRoomLevel1 = 0F;
			instance.AddExpPerRoomLevel2 = 0F;
			instance.AddExpPerRoomLevel3 = 0F;
			instance.AddExpPerRoomLevel4 = 0F;
			instance.AddExpPerRoomLevel5 = 0F;
			instance.AddExpIfPassedDifficultNormal = 0;
			instance.AddExpIfPassedDifficultHard = 0;
			instance.AddExpIfPassedDifficultOC = 0;
			instance.AddExpRatioOnePlayer = 0F;
			instance.AddExpRatioTwoPlayer = 0F;
			instance.AddExpRatioThreePlayer = 0F;
			instance.AddExpRatioFourPlayer = 0F;
			instance.AddExpRatioIfDifficultNormal = 0F;
			instance.AddExpRatioIfDifficultHard = 0F;
			instance.AddExpRatioIfDifficultOC = 0F;
			instance.ChestExpFinalRatio = 0F;
			while (true)
			{
				// ReadByte returning -1 is the normal exit: here the end of the stream is the end
				// of the message.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				// Keys for fields 1 to 15 fit in one byte (field number times 8 plus wire type),
				// so exact byte values select them. For example, 53 = 6*8+5 is field 6 as fixed32.
				// A known field with another wire type gives a different byte and goes to default.
				switch (keyByte)
				{
					default:
						// Any other byte is the start of a multi-byte or unexpected key. ReadKey
						// finishes decoding it, and the inner switch then works by field number,
						// not by key byte. Unknown fields are skipped according to their wire
						// type.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
							case 0:
								// 0 is not a valid protobuf field number, so seeing it means the
								// stream is misaligned or corrupt.
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							// These case labels are field numbers: 16 is AddExpRatioThreePlayer,
							// whose key Serialize writes as bytes 133, 1. The outer case 16 is a
							// different thing: the key byte for field 2.
							case 16:
								if (key.WireType != Wire.Fixed32)
									break;
								instance.AddExpRatioThreePlayer = br.ReadSingle();
								break;
							case 17:
								if (key.WireType != Wire.Fixed32)
									break;
								instance.AddExpRatioFourPlayer = br.ReadSingle();
								break;
							case 18:
								if (key.WireType != Wire.Fixed32)
									break;
								instance.AddExpRatioIfDifficultNormal = br.ReadSingle();
								break;
							case 19:
								if (key.WireType != Wire.Fixed32)
									break;
								instance.AddExpRatioIfDifficultHard = br.ReadSingle();
								break;
							case 20:
								if (key.WireType != Wire.Fixed32)
									break;
								instance.AddExpRatioIfDifficultOC = br.ReadSingle();
								break;
							case 21:
								if (key.WireType != Wire.Fixed32)
									break;
								// Field 21 is the highest known field. Anything above it goes to
								// SkipKey.
								instance.ChestExpFinalRatio = br.ReadSingle();
								break;
						}


						break;
					case 8:
						// The varint is read as 64 bits and cast to int. Serialize sign-extends
						// negatives, so -1 travels as 18446744073709551615 and this cast turns it
						// back into -1.
						instance.MaxChestSlot = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.ChestExp = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 24:
						instance.MaxChestKey = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 32:
						instance.ChestKeyRecoverInterval = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 40:
						instance.ChestKeyPrice = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 53:
						// The key byte already carried wire type 5, so exactly four float bytes
						// follow.
						instance.AddExpPerRoomLevel1 = br.ReadSingle();
						break;
					case 61:
						instance.AddExpPerRoomLevel2 = br.ReadSingle();
						break;
					case 69:
						instance.AddExpPerRoomLevel3 = br.ReadSingle();
						break;
					case 77:
						instance.AddExpPerRoomLevel4 = br.ReadSingle();
						break;
					case 85:
						instance.AddExpPerRoomLevel5 = br.ReadSingle();
						break;
					case 88:
						instance.AddExpIfPassedDifficultNormal = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 96:
						instance.AddExpIfPassedDifficultHard = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 104:
						instance.AddExpIfPassedDifficultOC = (int)ProtocolParser.ReadUInt64(stream);
						break;
					case 117:
						instance.AddExpRatioOnePlayer = br.ReadSingle();
						break;
					case 125:
						instance.AddExpRatioTwoPlayer = br.ReadSingle();
						break;
				}
			}

			// Returns the same object that was passed in.
			return instance;
		}
		/// <summary>
		/// Decodes the same fields as the read-to-end overload, but inside the bounds given by a
		/// length prefix.
		/// </summary>
		public static ChestConfig DeserializeLengthDelimited(System.IO.Stream stream, ChestConfig instance)
		{
			BinaryReader br = new BinaryReader(stream);
			instance.MaxChestSlot = 0;
			instance.ChestExp = 0;
			instance.MaxChestKey = 0;
			instance.ChestKeyRecoverInterval = 0;
			instance.ChestKeyPrice = 0;
			instance.AddExpPerRoomLevel1 = 0F;
			instance.AddExpPerRoomLevel2 = 0F;
			instance.AddExpPerRoomLevel3 = 0F;
			instance.AddExpPerRoomLevel4 = 0F;
			instance.AddExpPerRoomLevel5 = 0F;
			instance.AddExpIfPassedDifficultNormal = 0;
			instance.AddExpIfPassedDifficultHard = 0;
			instance.AddExpIfPassedDifficultOC = 0;
			instance.AddExpRatioOnePlayer = 0F;
			instance.AddExpRatioTwoPlayer = 0F;
			instance.AddExpRatioThreePlayer = 0F;
			instance.AddExpRatioFourPlayer = 0F;
			instance.AddExpRatioIfDifficultNormal = 0F;
			instance.AddExpRatioIfDifficultHard = 0F;
			instance.AddExpRatioIfDifficultOC = 0F;
			instance.ChestExpFinalRatio = 0F;

			// The prefix counts the bytes after itself, so the limit is measured from the position
			// after the prefix is read. For example, a prefix of 87 read at position 0 leaves the
			// position at 1 and sets the limit to 88. This relies on stream.Position, so the
			// stream has to support it.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(true)
			{
				// The loop stops only when the position lands exactly on the limit.
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					// Inside the declared length, running out of stream means the data is cut
					// short, so this throws, unlike the read-to-end overload.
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
								case 16:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioThreePlayer = br.ReadSingle();
									break;
								case 17:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioFourPlayer = br.ReadSingle();
									break;
								case 18:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioIfDifficultNormal = br.ReadSingle();
									break;
								case 19:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioIfDifficultHard = br.ReadSingle();
									break;
								case 20:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioIfDifficultOC = br.ReadSingle();
									break;
								case 21:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.ChestExpFinalRatio = br.ReadSingle();
									break;
							}


							break;
						case 8:
							instance.MaxChestSlot = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 16:
							instance.ChestExp = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.MaxChestKey = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 32:
							instance.ChestKeyRecoverInterval = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 40:
							instance.ChestKeyPrice = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 53:
							instance.AddExpPerRoomLevel1 = br.ReadSingle();
							break;
						case 61:
							instance.AddExpPerRoomLevel2 = br.ReadSingle();
							break;
						case 69:
							instance.AddExpPerRoomLevel3 = br.ReadSingle();
							break;
						case 77:
							instance.AddExpPerRoomLevel4 = br.ReadSingle();
							break;
						case 85:
							instance.AddExpPerRoomLevel5 = br.ReadSingle();
							break;
						case 88:
							instance.AddExpIfPassedDifficultNormal = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 96:
							instance.AddExpIfPassedDifficultHard = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 104:
							instance.AddExpIfPassedDifficultOC = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 117:
							instance.AddExpRatioOnePlayer = br.ReadSingle();
							break;
						case 125:
							instance.AddExpRatioTwoPlayer = br.ReadSingle();
							break;
					}

					continue;
				}
				// A position past the limit means the last value crossed the message boundary.
				if (stream.Position == limit)
					break;
				else
					throw new ProtocolBufferException("Read past max limit");
			}



			return instance;
		}
		/// <summary>
		/// Uses the same bounds as DeserializeLengthDelimited, but the caller supplies the length,
		/// so no prefix is read from the stream.
		/// </summary>
		public static ChestConfig DeserializeLength(System.IO.Stream stream, int length, ChestConfig instance)
		{
			BinaryReader br = new BinaryReader(stream);
			instance.MaxChestSlot = 0;
			instance.ChestExp = 0;
			instance.MaxChestKey = 0;
			instance.ChestKeyRecoverInterval = 0;
			instance.ChestKeyPrice = 0;
			instance.AddExpPerRoomLevel1 = 0F;
			instance.AddExpPerRoomLevel2 = 0F;
			instance.AddExpPerRoomLevel3 = 0F;
			instance.AddExpPerRoomLevel4 = 0F;
			instance.AddExpPerRoomLevel5 = 0F;
			instance.AddExpIfPassedDifficultNormal = 0;
			instance.AddExpIfPassedDifficultHard = 0;
			instance.AddExpIfPassedDifficultOC = 0;
			instance.AddExpRatioOnePlayer = 0F;
			instance.AddExpRatioTwoPlayer = 0F;
			instance.AddExpRatioThreePlayer = 0F;
			instance.AddExpRatioFourPlayer = 0F;
			instance.AddExpRatioIfDifficultNormal = 0F;
			instance.AddExpRatioIfDifficultHard = 0F;
			instance.AddExpRatioIfDifficultOC = 0F;
			instance.ChestExpFinalRatio = 0F;
			// A length of 0 ends the loop at once and returns the all-zero instance.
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
								case 16:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioThreePlayer = br.ReadSingle();
									break;
								case 17:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioFourPlayer = br.ReadSingle();
									break;
								case 18:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioIfDifficultNormal = br.ReadSingle();
									break;
								case 19:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioIfDifficultHard = br.ReadSingle();
									break;
								case 20:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.AddExpRatioIfDifficultOC = br.ReadSingle();
									break;
								case 21:
									if (key.WireType != Wire.Fixed32)
										break;
									instance.ChestExpFinalRatio = br.ReadSingle();
									break;
							}


							break;
						case 8:
							instance.MaxChestSlot = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 16:
							instance.ChestExp = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.MaxChestKey = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 32:
							instance.ChestKeyRecoverInterval = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 40:
							instance.ChestKeyPrice = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 53:
							instance.AddExpPerRoomLevel1 = br.ReadSingle();
							break;
						case 61:
							instance.AddExpPerRoomLevel2 = br.ReadSingle();
							break;
						case 69:
							instance.AddExpPerRoomLevel3 = br.ReadSingle();
							break;
						case 77:
							instance.AddExpPerRoomLevel4 = br.ReadSingle();
							break;
						case 85:
							instance.AddExpPerRoomLevel5 = br.ReadSingle();
							break;
						case 88:
							instance.AddExpIfPassedDifficultNormal = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 96:
							instance.AddExpIfPassedDifficultHard = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 104:
							instance.AddExpIfPassedDifficultOC = (int)ProtocolParser.ReadUInt64(stream);
							break;
						case 117:
							instance.AddExpRatioOnePlayer = br.ReadSingle();
							break;
						case 125:
							instance.AddExpRatioTwoPlayer = br.ReadSingle();
							break;
					}

					continue;
				}
				// Ending exactly on the limit is the only way to return normally.
				if (stream.Position == limit)
					break;
				else
					throw new ProtocolBufferException("Read past max limit");
			}

			return instance;
		}


		/// <summary>
		/// Writes every field, zeros included, so a config with all defaults still takes 87 bytes.
		/// That is five varints at 2 bytes each, five fixed32 at 5, three varints at 2, two fixed32
		/// at 5, and six fixed32 with two-byte keys at 6.
		/// </summary>
		public static void Serialize(System.IO.Stream stream, ChestConfig instance)
		{
			BinaryWriter bw = new BinaryWriter(stream);
			var memStream = ProtocolParser.Stack.Pop();
			stream.WriteByte((byte)8);
			// Casting an int to ulong sign-extends negatives, and the int cast in the decoders
			// undoes it.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.MaxChestSlot);
			stream.WriteByte((byte)16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ChestExp);
			stream.WriteByte((byte)24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.MaxChestKey);
			stream.WriteByte((byte)32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ChestKeyRecoverInterval);
			stream.WriteByte((byte)40);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ChestKeyPrice);
			stream.WriteByte((byte)53);
			// BinaryWriter writes the float as four little-endian bytes, which is the fixed32
			// layout the decoders read with ReadSingle.
			bw.Write(instance.AddExpPerRoomLevel1);
			stream.WriteByte((byte)61);
			bw.Write(instance.AddExpPerRoomLevel2);
			stream.WriteByte((byte)69);
			bw.Write(instance.AddExpPerRoomLevel3);
			stream.WriteByte((byte)77);
			bw.Write(instance.AddExpPerRoomLevel4);
			stream.WriteByte((byte)85);
			bw.Write(instance.AddExpPerRoomLevel5);
			stream.WriteByte((byte)88);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.AddExpIfPassedDifficultNormal);
			stream.WriteByte((byte)96);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.AddExpIfPassedDifficultHard);
			stream.WriteByte((byte)104);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.AddExpIfPassedDifficultOC);
			stream.WriteByte((byte)117);
			bw.Write(instance.AddExpRatioOnePlayer);
			stream.WriteByte((byte)125);
			bw.Write(instance.AddExpRatioTwoPlayer);
			// Fields from 16 up need a two-byte varint key. The low 7 bits of 133 are 5, and the
			// continuation byte 1 adds 1<<7 = 128, giving 133 = 16*8+5: field 16, fixed32.
			stream.WriteByte((byte)133);
			stream.WriteByte((byte)1);
			bw.Write(instance.AddExpRatioThreePlayer);
			stream.WriteByte((byte)141);
			stream.WriteByte((byte)1);
			bw.Write(instance.AddExpRatioFourPlayer);
			stream.WriteByte((byte)149);
			stream.WriteByte((byte)1);
			bw.Write(instance.AddExpRatioIfDifficultNormal);
			stream.WriteByte((byte)157);
			stream.WriteByte((byte)1);
			bw.Write(instance.AddExpRatioIfDifficultHard);
			stream.WriteByte((byte)165);
			stream.WriteByte((byte)1);
			bw.Write(instance.AddExpRatioIfDifficultOC);
			stream.WriteByte((byte)173);
			stream.WriteByte((byte)1);
			bw.Write(instance.ChestExpFinalRatio);
			// Gives back the stream taken from ProtocolParser.Stack at the start, so the pop and
			// the push stay paired.
			ProtocolParser.Stack.Push(memStream);
		}

		/// <summary>
		/// ToArray copies only the bytes that were written, so the array is exactly the message.
		/// </summary>
		public static byte[] SerializeToBytes(ChestConfig instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				ChestConfig.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(System.IO.Stream stream, ChestConfig instance)
		{
			// The message is built first so that its byte count is known before the prefix is
			// written.
			byte[] data = ChestConfig.SerializeToBytes(instance);
			// The length goes out as a varint. For example, 87 is below 128 and is written as the
			// single byte 87, which DeserializeLengthDelimited reads back with ReadUInt32.
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}


}
