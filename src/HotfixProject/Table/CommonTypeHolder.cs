/*
 * Reads and writes one protocol-buffer message whose 54 properties hold enum values and nested
 * message objects, using the SilentOrbit ProtocolBuffers parser. Three reader methods fill a given
 * instance, and they differ only in where they stop: at the end of the stream, at a leading varint
 * length prefix, or at a length the caller passes in. The other static overloads create an
 * instance or wrap a byte array, then forward to those readers. Each reader first resets the enum
 * properties to fixed members, then loops over keys, with a one-byte fast path for fields 1 to 15
 * and ReadKey for the rest. Serialize writes fields in ascending order, using a MemoryStream taken
 * from ProtocolParser.Stack to measure each nested message before its length prefix.
 */
using global::System;
namespace HotfixProject.Table
{

/// <summary>
/// The setters are private, so the properties change only through the static reader methods below.
/// A freshly constructed instance has its enum properties at their zero value and its message
/// properties null until a reader runs.
/// </summary>
public class CommonTypeHolder
{
  /// <summary>
  /// hold_N travels in protocol-buffer field N. hold_1 to hold_4 are enums sent as varints under
  /// the one-byte keys 8, 16, 24 and 32. Each key is the field number shifted left three bits, ORed
  /// with wire type 0.
  /// </summary>
  public HotfixProject.Table.ActivityTriggerType hold_1 {get;private set;}
  public HotfixProject.Table.ActivityType hold_2 {get;private set;}
  public HotfixProject.Table.AdType hold_3 {get;private set;}
  public HotfixProject.Table.AdventureChooseType hold_4 {get;private set;}
  /// <summary>
  /// hold_5 is the first nested message property. It stays null until field 5 arrives, and
  /// Serialize writes nothing for it while it is null. The enum properties, by contrast, are
  /// written on every call.
  /// </summary>
  public HotfixProject.Table.AwardSet hold_5 {get;private set;}
  public HotfixProject.Table.AwardType hold_6 {get;private set;}
  public HotfixProject.Table.BountyResetType hold_7 {get;private set;}
  /// <summary>
  /// hold_8, hold_9, hold_11 and hold_15 are further message properties, under the one-byte keys
  /// 66, 74, 90 and 122 (field &lt;&lt; 3 | 2). Field 15 is the highest field number whose key
  /// still fits in a single byte.
  /// </summary>
  public HotfixProject.Table.ChapterEpisodePair hold_8 {get;private set;}
  public HotfixProject.Table.ChestConfig hold_9 {get;private set;}
  public HotfixProject.Table.ChestType hold_10 {get;private set;}
  public HotfixProject.Table.ChipKeyValuePair hold_11 {get;private set;}
  public HotfixProject.Table.CleanRoomDropType hold_12 {get;private set;}
  public HotfixProject.Table.ClubPermission hold_13 {get;private set;}
  public HotfixProject.Table.CurrencyType hold_14 {get;private set;}
  public HotfixProject.Table.Date hold_15 {get;private set;}
  /// <summary>
  /// From hold_16 on, keys no longer fit in one byte. Field 16 with wire type 0 gives 16 &lt;&lt; 3
  /// = 128, which as a varint is the two bytes 128, 1. These fields are therefore decoded through
  /// ReadKey.
  /// </summary>
  public HotfixProject.Table.Difficulty hold_16 {get;private set;}
  public HotfixProject.Table.ExclusiveActivationType hold_17 {get;private set;}
  public HotfixProject.Table.ExtraAwardFrom hold_18 {get;private set;}
  public HotfixProject.Table.GachaRarity hold_19 {get;private set;}
  /// <summary>
  /// hold_20 to hold_23 are nested messages that expect wire type 2. A key with the same field
  /// number but another wire type does not touch them.
  /// </summary>
  public HotfixProject.Table.IntKeyValuePair hold_20 {get;private set;}
  public HotfixProject.Table.IntKVWPair hold_21 {get;private set;}
  public HotfixProject.Table.ItemNumPair hold_22 {get;private set;}
  public HotfixProject.Table.ItemNumPairs hold_23 {get;private set;}
  public HotfixProject.Table.ItemRarity hold_24 {get;private set;}
  public HotfixProject.Table.ItemType hold_25 {get;private set;}
  public HotfixProject.Table.JumpPage hold_26 {get;private set;}
  public HotfixProject.Table.LabelCondition hold_27 {get;private set;}
  /// <summary>
  /// hold_28, hold_39, hold_40, hold_44, hold_45, hold_47 and hold_50 are the remaining message
  /// properties. Every other property from hold_16 up is an enum sent as a varint.
  /// </summary>
  public HotfixProject.Table.ModEnhanceData hold_28 {get;private set;}
  public HotfixProject.Table.ModEnhanceType hold_29 {get;private set;}
  public HotfixProject.Table.ModType hold_30 {get;private set;}
  public HotfixProject.Table.MushroomType hold_31 {get;private set;}
  public HotfixProject.Table.PlatformType hold_32 {get;private set;}
  public HotfixProject.Table.RandomType hold_33 {get;private set;}
  public HotfixProject.Table.Rarity hold_34 {get;private set;}
  public HotfixProject.Table.RefreshTimeType hold_35 {get;private set;}
  public HotfixProject.Table.RelicObeliskSelectType hold_36 {get;private set;}
  public HotfixProject.Table.ReliveMode hold_37 {get;private set;}
  public HotfixProject.Table.SceneDropType hold_38 {get;private set;}
  public HotfixProject.Table.SColor hold_39 {get;private set;}
  public HotfixProject.Table.SelectAward hold_40 {get;private set;}
  public HotfixProject.Table.ServerAffix hold_41 {get;private set;}
  public HotfixProject.Table.ShareType hold_42 {get;private set;}
  public HotfixProject.Table.ShelfShowType hold_43 {get;private set;}
  public HotfixProject.Table.ShopSpecifyData hold_44 {get;private set;}
  public HotfixProject.Table.ShopTab hold_45 {get;private set;}
  public HotfixProject.Table.ShopType hold_46 {get;private set;}
  public HotfixProject.Table.TaskCondition hold_47 {get;private set;}
  public HotfixProject.Table.TaskIdentify hold_48 {get;private set;}
  public HotfixProject.Table.TCRefreshType hold_49 {get;private set;}
  public HotfixProject.Table.Time hold_50 {get;private set;}
  public HotfixProject.Table.UnlockFunction hold_51 {get;private set;}
  public HotfixProject.Table.VAFodderType hold_52 {get;private set;}
  public HotfixProject.Table.VoidArtifactEnergyType hold_53 {get;private set;}
  /// <summary>
  /// hold_54 has the highest field number. Its two-byte key is 176, 3: 54 &lt;&lt; 3 = 432, whose
  /// low seven bits are 48, plus the continuation bit gives 176, and 432 &gt;&gt; 7 gives 3.
  /// </summary>
  public HotfixProject.Table.VoidArtifactRarity hold_54 {get;private set;}

/// <summary>
/// Returns the constant 0 on every call. Nothing in this class reads it.
/// </summary>
public static int PID {
	get { return 0; }
}

/// <summary>
/// Reads a new instance from the current position to the end of the stream. The stream should
/// therefore hold only this message; any trailing bytes would be parsed as more fields.
/// </summary>
public static CommonTypeHolder Deserialize(global::System.IO.Stream stream)
{
	CommonTypeHolder instance = new CommonTypeHolder();
	Deserialize(stream, instance);
	return instance;
}

/// <summary>
/// Expects a varint byte count before the message body, in the layout SerializeLengthDelimited
/// writes. It stops exactly at the end of that body, so data after it stays unread.
/// </summary>
public static CommonTypeHolder DeserializeLengthDelimited(global::System.IO.Stream stream)
{
	CommonTypeHolder instance = new CommonTypeHolder();
	DeserializeLengthDelimited(stream, instance);
	return instance;
}

/// <summary>
/// The caller gives the body length instead of a prefix being read. A length of 0 yields an
/// instance holding only the reset enum members and null message properties.
/// </summary>
public static CommonTypeHolder DeserializeLength(global::System.IO.Stream stream, int length)
{
	CommonTypeHolder instance = new CommonTypeHolder();
	DeserializeLength(stream, length, instance);
	return instance;
}

/// <summary>
/// Wraps the array in a MemoryStream that is disposed when parsing ends. The whole array is treated
/// as one message, because the stream overload reads to end of stream.
/// </summary>
public static CommonTypeHolder Deserialize(byte[] buffer)
{
	CommonTypeHolder instance = new CommonTypeHolder();
	using (var ms = new global::System.IO.MemoryStream(buffer))
		Deserialize(ms, instance);
	return instance;
}

/// <summary>
/// Fills an instance the caller supplies instead of creating one, and returns that same reference.
/// Message properties already set on it are not cleared, so incoming nested data is parsed into the
/// existing objects.
/// </summary>
public static CommonTypeHolder Deserialize(byte[] buffer, CommonTypeHolder instance)
{
	using (var ms = new global::System.IO.MemoryStream(buffer))
		Deserialize(ms, instance);
	return instance;
}

/// <summary>
/// Parses key/value pairs until ReadByte returns -1 at a field boundary. With no length limit, this
/// is the reader for a stream that contains nothing but this message. Shares its per-field logic
/// with the two bounded readers further down.
/// </summary>
public static CommonTypeHolder Deserialize(global::System.IO.Stream stream, CommonTypeHolder instance)
{
	// Reset step: each enum property gets a fixed member before any field is read. A property
	// whose field is absent from the input therefore ends with that member, not with a value left
	// on a reused instance. Message properties are not in this list; they keep their previous
	// object or null.
	instance.hold_1 = HotfixProject.Table.ActivityTriggerType.ATT_FixedTime;
	instance.hold_2 = HotfixProject.Table.ActivityType.EA_PlayerFirstPay;
	instance.hold_3 = HotfixProject.Table.AdType.AT_ResetUpgradeCard;
	instance.hold_4 = HotfixProject.Table.AdventureChooseType.AdventureChooseCoin;
	instance.hold_6 = HotfixProject.Table.AwardType.AwardTypeFirst;
	instance.hold_7 = HotfixProject.Table.BountyResetType.ResetByDay;
	instance.hold_10 = HotfixProject.Table.ChestType.ChestNormal;
	instance.hold_12 = HotfixProject.Table.CleanRoomDropType.CleanRoomDropTypeItem;
	instance.hold_13 = HotfixProject.Table.ClubPermission.ClubDemise;
	instance.hold_14 = HotfixProject.Table.CurrencyType.CurrencyTypeFree;
	instance.hold_16 = HotfixProject.Table.Difficulty.DifficultAll;
	instance.hold_17 = HotfixProject.Table.ExclusiveActivationType.Skill;
	instance.hold_18 = HotfixProject.Table.ExtraAwardFrom.EAF_None;
	instance.hold_19 = HotfixProject.Table.GachaRarity.GachaRare;
	instance.hold_24 = HotfixProject.Table.ItemRarity.ItemD;
	instance.hold_25 = HotfixProject.Table.ItemType.Cassette;
	instance.hold_26 = HotfixProject.Table.JumpPage.JPNone;
	instance.hold_27 = HotfixProject.Table.LabelCondition.Win;
	instance.hold_29 = HotfixProject.Table.ModEnhanceType.AllEnhance;
	instance.hold_30 = HotfixProject.Table.ModType.ModTypeArms;
	instance.hold_31 = HotfixProject.Table.MushroomType.Strength;
	instance.hold_32 = HotfixProject.Table.PlatformType.Platform_Unknow;
	instance.hold_33 = HotfixProject.Table.RandomType.Fixed;
	instance.hold_34 = HotfixProject.Table.Rarity.D;
	instance.hold_35 = HotfixProject.Table.RefreshTimeType.Never;
	instance.hold_36 = HotfixProject.Table.RelicObeliskSelectType.RelicObeliskSelectTypeRarity;
	instance.hold_37 = HotfixProject.Table.ReliveMode.CannotRelive;
	instance.hold_38 = HotfixProject.Table.SceneDropType.SceneDropTypeNone;
	instance.hold_41 = HotfixProject.Table.ServerAffix.None;
	instance.hold_42 = HotfixProject.Table.ShareType.ST_MissionSucceedPerDay;
	instance.hold_43 = HotfixProject.Table.ShelfShowType.SST_ShowAll;
	instance.hold_46 = HotfixProject.Table.ShopType.CurrencyShop;
	instance.hold_48 = HotfixProject.Table.TaskIdentify.TaskNone;
	instance.hold_49 = HotfixProject.Table.TCRefreshType.TCRefreshTypeNever;
	instance.hold_51 = HotfixProject.Table.UnlockFunction.UF_FirstPay;
	instance.hold_52 = HotfixProject.Table.VAFodderType.VAFodderTypeNormal;
	instance.hold_53 = HotfixProject.Table.VoidArtifactEnergyType.ArtifactEnergyArms;
	instance.hold_54 = HotfixProject.Table.VoidArtifactRarity.Rare;
	// Each pass reads one key and one value. Handled fields go back here through continue, and
	// only end of stream leaves the loop.
	while (true)
	{
		// Reads the first key byte; -1 means the stream is exhausted, which is the normal way this
		// overload finishes.
		int keyByte = stream.ReadByte();
		if (keyByte == -1)
			break;
		// Fast path: a key below 128 is a single byte, and each case here encodes both the field
		// number and the expected wire type. For example, 42 = 5 << 3 | 2 is field 5 as a
		// length-delimited message. Any other byte goes to default.
		switch (keyByte)
		{
			// Key 8 is field 1 as a varint. ReadUInt64 reads the number and it is cast straight to
			// the enum, with no check that it names a defined member. If the field appears twice,
			// the later value overwrites the earlier.
			case 8:
				instance.hold_1 = (HotfixProject.Table.ActivityTriggerType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				// This continue restarts the while loop, not the switch, so the next key byte is
				// read at once.
				continue;
			case 16:
				instance.hold_2 = (HotfixProject.Table.ActivityType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			case 24:
				instance.hold_3 = (HotfixProject.Table.AdType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			case 32:
				instance.hold_4 = (HotfixProject.Table.AdventureChooseType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			// Field 5: the AwardSet is created the first time it appears. If one already exists,
			// from a repeated field 5 or a reused instance, the overload taking an instance parses
			// into that object instead of replacing it. DeserializeLengthDelimited reads its own
			// length prefix, so the outer loop resumes right after the nested body.
			case 42:
				if (instance.hold_5 == null)
					instance.hold_5 = HotfixProject.Table.AwardSet.DeserializeLengthDelimited(stream);
				else
					HotfixProject.Table.AwardSet.DeserializeLengthDelimited(stream, instance.hold_5);
				continue;
			case 48:
				instance.hold_6 = (HotfixProject.Table.AwardType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			case 56:
				instance.hold_7 = (HotfixProject.Table.BountyResetType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			// Key 66 is 8 << 3 | 2, field 8 as a length-delimited ChapterEpisodePair, handled with
			// the same create-or-fill rule.
			case 66:
				if (instance.hold_8 == null)
					instance.hold_8 = HotfixProject.Table.ChapterEpisodePair.DeserializeLengthDelimited(stream);
				else
					HotfixProject.Table.ChapterEpisodePair.DeserializeLengthDelimited(stream, instance.hold_8);
				continue;
			case 74:
				if (instance.hold_9 == null)
					instance.hold_9 = HotfixProject.Table.ChestConfig.DeserializeLengthDelimited(stream);
				else
					HotfixProject.Table.ChestConfig.DeserializeLengthDelimited(stream, instance.hold_9);
				continue;
			case 80:
				instance.hold_10 = (HotfixProject.Table.ChestType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			// Key 90 is field 11 with wire type 2; ChipKeyValuePair follows the same
			// create-or-fill rule as field 5.
			case 90:
				if (instance.hold_11 == null)
					instance.hold_11 = HotfixProject.Table.ChipKeyValuePair.DeserializeLengthDelimited(stream);
				else
					HotfixProject.Table.ChipKeyValuePair.DeserializeLengthDelimited(stream, instance.hold_11);
				continue;
			case 96:
				instance.hold_12 = (HotfixProject.Table.CleanRoomDropType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			case 104:
				instance.hold_13 = (HotfixProject.Table.ClubPermission)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			case 112:
				instance.hold_14 = (HotfixProject.Table.CurrencyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
				continue;
			// Key 122 (15 << 3 | 2) is the largest one-byte key handled here. A first byte of 128
			// or more starts a multi-byte varint key.
			case 122:
				if (instance.hold_15 == null)
					instance.hold_15 = HotfixProject.Table.Date.DeserializeLengthDelimited(stream);
				else
					HotfixProject.Table.Date.DeserializeLengthDelimited(stream, instance.hold_15);
				continue;
			// Reached by the first byte of a multi-byte key, or by a one-byte key whose wire type
			// is not the one expected. ReadKey takes the byte already read, plus any continuation
			// bytes from the stream, and splits it into field number and wire type. For example,
			// byte 10 is field 1 with wire type 2, which matches nothing above and ends in SkipKey
			// below.
			default:
				SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
				// This inner switch works on field numbers, not key bytes. Case 16 here means
				// field 16, while case 16 in the outer switch meant field 2 as a varint.
				switch (key.Field)
				{
					// Field number 0 is not a valid protocol-buffer field number, so parsing stops
					// with an exception instead of skipping.
					case 0:
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					// Field 16 arrives as the key bytes 128, 1. The wire-type guard makes sure a
					// varint follows before ReadUInt64 runs.
					case 16:
						// If the wire type is not Varint, break leaves only the inner switch.
						// Control reaches the continue after it, the loop reads another key byte,
						// and hold_16 keeps its reset value.
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_16 = (HotfixProject.Table.Difficulty)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 17:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_17 = (HotfixProject.Table.ExclusiveActivationType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_18 = (HotfixProject.Table.ExtraAwardFrom)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 19:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_19 = (HotfixProject.Table.GachaRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Field 20 must be length-delimited. IntKeyValuePair is created on first sight
					// or filled again if already present, like the nested messages in the fast
					// path.
					case 20:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_20 == null)
							instance.hold_20 = HotfixProject.Table.IntKeyValuePair.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.IntKeyValuePair.DeserializeLengthDelimited(stream, instance.hold_20);
						continue;
					case 21:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_21 == null)
							instance.hold_21 = HotfixProject.Table.IntKVWPair.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.IntKVWPair.DeserializeLengthDelimited(stream, instance.hold_21);
						continue;
					case 22:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_22 == null)
							instance.hold_22 = HotfixProject.Table.ItemNumPair.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.ItemNumPair.DeserializeLengthDelimited(stream, instance.hold_22);
						continue;
					// Key bytes 186, 1 carry field 23 (23 << 3 | 2 = 186); ItemNumPairs follows
					// the same guard and create-or-fill steps.
					case 23:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_23 == null)
							instance.hold_23 = HotfixProject.Table.ItemNumPairs.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.ItemNumPairs.DeserializeLengthDelimited(stream, instance.hold_23);
						continue;
					// Field 24 is the first enum after the run of nested pairs; its key bytes are
					// 192, 1, since 24 << 3 = 192.
					case 24:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_24 = (HotfixProject.Table.ItemRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 25:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_25 = (HotfixProject.Table.ItemType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_26 = (HotfixProject.Table.JumpPage)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 27:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_27 = (HotfixProject.Table.LabelCondition)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Field 28 comes with key bytes 226, 1 (28 << 3 | 2 = 226). ModEnhanceData is
					// only read when the key says length-delimited.
					case 28:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_28 == null)
							instance.hold_28 = HotfixProject.Table.ModEnhanceData.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.ModEnhanceData.DeserializeLengthDelimited(stream, instance.hold_28);
						continue;
					case 29:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_29 = (HotfixProject.Table.ModEnhanceType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 30:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_30 = (HotfixProject.Table.ModType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 31:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_31 = (HotfixProject.Table.MushroomType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Field 32 is the first whose second key byte is 2: 32 << 3 = 256, low seven
					// bits 0 and 256 >> 7 = 2.
					case 32:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_32 = (HotfixProject.Table.PlatformType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 33:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_33 = (HotfixProject.Table.RandomType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 34:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_34 = (HotfixProject.Table.Rarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 35:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_35 = (HotfixProject.Table.RefreshTimeType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 36:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_36 = (HotfixProject.Table.RelicObeliskSelectType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 37:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_37 = (HotfixProject.Table.ReliveMode)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 38:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_38 = (HotfixProject.Table.SceneDropType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Field 39 has key bytes 186, 2. 39 << 3 | 2 = 314; its low seven bits are 58,
					// plus the continuation bit makes 186, and 314 >> 7 = 2. The same first byte
					// 186 with second byte 1 was field 23.
					case 39:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_39 == null)
							instance.hold_39 = HotfixProject.Table.SColor.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.SColor.DeserializeLengthDelimited(stream, instance.hold_39);
						continue;
					case 40:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_40 == null)
							instance.hold_40 = HotfixProject.Table.SelectAward.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.SelectAward.DeserializeLengthDelimited(stream, instance.hold_40);
						continue;
					case 41:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_41 = (HotfixProject.Table.ServerAffix)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 42:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_42 = (HotfixProject.Table.ShareType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 43:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_43 = (HotfixProject.Table.ShelfShowType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 44:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_44 == null)
							instance.hold_44 = HotfixProject.Table.ShopSpecifyData.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.ShopSpecifyData.DeserializeLengthDelimited(stream, instance.hold_44);
						continue;
					case 45:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_45 == null)
							instance.hold_45 = HotfixProject.Table.ShopTab.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.ShopTab.DeserializeLengthDelimited(stream, instance.hold_45);
						continue;
					case 46:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_46 = (HotfixProject.Table.ShopType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 47:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_47 == null)
							instance.hold_47 = HotfixProject.Table.TaskCondition.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.TaskCondition.DeserializeLengthDelimited(stream, instance.hold_47);
						continue;
					// Field 48 starts the key bytes with high part 3: 48 << 3 = 384, and 384 >> 7
					// = 3.
					case 48:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_48 = (HotfixProject.Table.TaskIdentify)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 49:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_49 = (HotfixProject.Table.TCRefreshType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Field 50 holds the Time message; as with the other nested properties, an
					// existing object is filled again rather than replaced.
					case 50:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
							break;
						if (instance.hold_50 == null)
							instance.hold_50 = HotfixProject.Table.Time.DeserializeLengthDelimited(stream);
						else
							HotfixProject.Table.Time.DeserializeLengthDelimited(stream, instance.hold_50);
						continue;
					case 51:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_51 = (HotfixProject.Table.UnlockFunction)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 52:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_52 = (HotfixProject.Table.VAFodderType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 53:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_53 = (HotfixProject.Table.VoidArtifactEnergyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 54:
						if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
							break;
						instance.hold_54 = (HotfixProject.Table.VoidArtifactRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					// Field numbers this class does not list, including fields 1 to 15 with an
					// unexpected wire type, are passed over by SkipKey. SkipKey uses the wire type
					// in the key to decide how many bytes to consume, so parsing continues after
					// them.
					default:
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
				// Reached only through a wire-type mismatch break in the inner switch; it returns
				// to the outer loop for the next key.
				continue;
		}
	}
	// Reached only after end of stream breaks the loop. The same instance passed in is returned.
	return instance;
}

/// <summary>
/// Same field handling as Deserialize(stream, instance), but bounded by a varint length read first.
/// The stream must support Position, since the limit is computed from it. Use this reader when more
/// data follows the message in the same stream.
/// </summary>
public static CommonTypeHolder DeserializeLengthDelimited(global::System.IO.Stream stream, CommonTypeHolder instance)
{
	// Same reset as the unbounded reader. It runs before the length prefix is read, so an empty
	// body (prefix 0) still yields these members.
	instance.hold_1 = HotfixProject.Table.ActivityTriggerType.ATT_FixedTime;
	instance.hold_2 = HotfixProject.Table.ActivityType.EA_PlayerFirstPay;
	instance.hold_3 = HotfixProject.Table.AdType.AT_ResetUpgradeCard;
	instance.hold_4 = HotfixProject.Table.AdventureChooseType.AdventureChooseCoin;
	instance.hold_6 = HotfixProject.Table.AwardType.AwardTypeFirst;
	instance.hold_7 = HotfixProject.Table.BountyResetType.ResetByDay;
	instance.hold_10 = HotfixProject.Table.ChestType.ChestNormal;
	instance.hold_12 = HotfixProject.Table.CleanRoomDropType.CleanRoomDropTypeItem;
	instance.hold_13 = HotfixProject.Table.ClubPermission.ClubDemise;
	instance.hold_14 = HotfixProject.Table.CurrencyType.CurrencyTypeFree;
	instance.hold_16 = HotfixProject.Table.Difficulty.DifficultAll;
	instance.hold_17 = HotfixProject.Table.ExclusiveActivationType.Skill;
	instance.hold_18 = HotfixProject.Table.ExtraAwardFrom.EAF_None;
	instance.hold_19 = HotfixProject.Table.GachaRarity.GachaRare;
	instance.hold_24 = HotfixProject.Table.ItemRarity.ItemD;
	instance.hold_25 = HotfixProject.Table.ItemType.Cassette;
	instance.hold_26 = HotfixProject.Table.JumpPage.JPNone;
	instance.hold_27 = HotfixProject.Table.LabelCondition.Win;
	instance.hold_29 = HotfixProject.Table.ModEnhanceType.AllEnhance;
	instance.hold_30 = HotfixProject.Table.ModType.ModTypeArms;
	instance.hold_31 = HotfixProject.Table.MushroomType.Strength;
	instance.hold_32 = HotfixProject.Table.PlatformType.Platform_Unknow;
	instance.hold_33 = HotfixProject.Table.RandomType.Fixed;
	instance.hold_34 = HotfixProject.Table.Rarity.D;
	instance.hold_35 = HotfixProject.Table.RefreshTimeType.Never;
	instance.hold_36 = HotfixProject.Table.RelicObeliskSelectType.RelicObeliskSelectTypeRarity;
	instance.hold_37 = HotfixProject.Table.ReliveMode.CannotRelive;
	instance.hold_38 = HotfixProject.Table.SceneDropType.SceneDropTypeNone;
	instance.hold_41 = HotfixProject.Table.ServerAffix.None;
	instance.hold_42 = HotfixProject.Table.ShareType.ST_MissionSucceedPerDay;
	instance.hold_43 = HotfixProject.Table.ShelfShowType.SST_ShowAll;
	instance.hold_46 = HotfixProject.Table.ShopType.CurrencyShop;
	instance.hold_48 = HotfixProject.Table.TaskIdentify.TaskNone;
	instance.hold_49 = HotfixProject.Table.TCRefreshType.TCRefreshTypeNever;
	instance.hold_51 = HotfixProject.Table.UnlockFunction.UF_FirstPay;
	instance.hold_52 = HotfixProject.Table.VAFodderType.VAFodderTypeNormal;
	instance.hold_53 = HotfixProject.Table.VoidArtifactEnergyType.ArtifactEnergyArms;
	instance.hold_54 = HotfixProject.Table.VoidArtifactRarity.Rare;
	// The prefix is read as a varint through ReadUInt32 and stored in a long, so adding the
	// position below cannot overflow an int.
	long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
	// Turns the length into an absolute end position. Example: if the stream was at 0 and the
	// prefix is the single byte 10, Position is now 1 and limit becomes 11. The body is then bytes
	// 1 through 10.
	limit += stream.Position;
	while (true)
	{
		// Fields are read only while Position is below limit. Once it reaches or passes limit,
		// control drops to the check after this block.
		if (stream.Position < limit)
		{
			// Running out of stream before limit means the prefix promised more bytes than exist.
			// This reader therefore throws EndOfStreamException instead of finishing quietly like
			// the unbounded one.
			int keyByte = stream.ReadByte();
			if (keyByte == -1)
				throw new System.IO.EndOfStreamException();
			switch (keyByte)
			{
				// The field cases match Deserialize(stream, instance) one for one. When a property
				// is added or renumbered, all three readers and Serialize must change together, or
				// data written by one will not read back in another.
				case 8:
					instance.hold_1 = (HotfixProject.Table.ActivityTriggerType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 16:
					instance.hold_2 = (HotfixProject.Table.ActivityType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 24:
					instance.hold_3 = (HotfixProject.Table.AdType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 32:
					instance.hold_4 = (HotfixProject.Table.AdventureChooseType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				// A nested message reads its own prefix and stops at its own limit. The outer
				// position then lands just after the nested body, and the outer limit test keeps
				// working.
				case 42:
					if (instance.hold_5 == null)
						instance.hold_5 = HotfixProject.Table.AwardSet.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.AwardSet.DeserializeLengthDelimited(stream, instance.hold_5);
					continue;
				case 48:
					instance.hold_6 = (HotfixProject.Table.AwardType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 56:
					instance.hold_7 = (HotfixProject.Table.BountyResetType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 66:
					if (instance.hold_8 == null)
						instance.hold_8 = HotfixProject.Table.ChapterEpisodePair.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.ChapterEpisodePair.DeserializeLengthDelimited(stream, instance.hold_8);
					continue;
				case 74:
					if (instance.hold_9 == null)
						instance.hold_9 = HotfixProject.Table.ChestConfig.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.ChestConfig.DeserializeLengthDelimited(stream, instance.hold_9);
					continue;
				case 80:
					instance.hold_10 = (HotfixProject.Table.ChestType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 90:
					if (instance.hold_11 == null)
						instance.hold_11 = HotfixProject.Table.ChipKeyValuePair.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.ChipKeyValuePair.DeserializeLengthDelimited(stream, instance.hold_11);
					continue;
				case 96:
					instance.hold_12 = (HotfixProject.Table.CleanRoomDropType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 104:
					instance.hold_13 = (HotfixProject.Table.ClubPermission)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 112:
					instance.hold_14 = (HotfixProject.Table.CurrencyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 122:
					if (instance.hold_15 == null)
						instance.hold_15 = HotfixProject.Table.Date.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.Date.DeserializeLengthDelimited(stream, instance.hold_15);
					continue;
				// ReadKey may consume continuation bytes. A key whose bytes straddle limit is
				// therefore caught only by the final Position check, not by the test at the top of
				// the loop.
				default:
					SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
					switch (key.Field)
					{
						// A zero field number aborts even inside a bounded body; there is no
						// attempt to resync.
						case 0:
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						case 16:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_16 = (HotfixProject.Table.Difficulty)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 17:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_17 = (HotfixProject.Table.ExclusiveActivationType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 18:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_18 = (HotfixProject.Table.ExtraAwardFrom)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 19:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_19 = (HotfixProject.Table.GachaRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 20:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_20 == null)
								instance.hold_20 = HotfixProject.Table.IntKeyValuePair.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.IntKeyValuePair.DeserializeLengthDelimited(stream, instance.hold_20);
							continue;
						case 21:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_21 == null)
								instance.hold_21 = HotfixProject.Table.IntKVWPair.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.IntKVWPair.DeserializeLengthDelimited(stream, instance.hold_21);
							continue;
						case 22:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_22 == null)
								instance.hold_22 = HotfixProject.Table.ItemNumPair.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ItemNumPair.DeserializeLengthDelimited(stream, instance.hold_22);
							continue;
						case 23:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_23 == null)
								instance.hold_23 = HotfixProject.Table.ItemNumPairs.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ItemNumPairs.DeserializeLengthDelimited(stream, instance.hold_23);
							continue;
						case 24:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_24 = (HotfixProject.Table.ItemRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 25:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_25 = (HotfixProject.Table.ItemType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 26:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_26 = (HotfixProject.Table.JumpPage)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 27:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_27 = (HotfixProject.Table.LabelCondition)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 28:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_28 == null)
								instance.hold_28 = HotfixProject.Table.ModEnhanceData.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ModEnhanceData.DeserializeLengthDelimited(stream, instance.hold_28);
							continue;
						case 29:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_29 = (HotfixProject.Table.ModEnhanceType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 30:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_30 = (HotfixProject.Table.ModType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 31:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_31 = (HotfixProject.Table.MushroomType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_32 = (HotfixProject.Table.PlatformType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 33:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_33 = (HotfixProject.Table.RandomType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 34:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_34 = (HotfixProject.Table.Rarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 35:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_35 = (HotfixProject.Table.RefreshTimeType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 36:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_36 = (HotfixProject.Table.RelicObeliskSelectType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 37:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_37 = (HotfixProject.Table.ReliveMode)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 38:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_38 = (HotfixProject.Table.SceneDropType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 39:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_39 == null)
								instance.hold_39 = HotfixProject.Table.SColor.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.SColor.DeserializeLengthDelimited(stream, instance.hold_39);
							continue;
						case 40:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_40 == null)
								instance.hold_40 = HotfixProject.Table.SelectAward.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.SelectAward.DeserializeLengthDelimited(stream, instance.hold_40);
							continue;
						case 41:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_41 = (HotfixProject.Table.ServerAffix)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 42:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_42 = (HotfixProject.Table.ShareType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 43:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_43 = (HotfixProject.Table.ShelfShowType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 44:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_44 == null)
								instance.hold_44 = HotfixProject.Table.ShopSpecifyData.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ShopSpecifyData.DeserializeLengthDelimited(stream, instance.hold_44);
							continue;
						case 45:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_45 == null)
								instance.hold_45 = HotfixProject.Table.ShopTab.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ShopTab.DeserializeLengthDelimited(stream, instance.hold_45);
							continue;
						case 46:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_46 = (HotfixProject.Table.ShopType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 47:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_47 == null)
								instance.hold_47 = HotfixProject.Table.TaskCondition.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.TaskCondition.DeserializeLengthDelimited(stream, instance.hold_47);
							continue;
						case 48:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_48 = (HotfixProject.Table.TaskIdentify)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 49:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_49 = (HotfixProject.Table.TCRefreshType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 50:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_50 == null)
								instance.hold_50 = HotfixProject.Table.Time.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.Time.DeserializeLengthDelimited(stream, instance.hold_50);
							continue;
						case 51:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_51 = (HotfixProject.Table.UnlockFunction)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 52:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_52 = (HotfixProject.Table.VAFodderType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 53:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_53 = (HotfixProject.Table.VoidArtifactEnergyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 54:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_54 = (HotfixProject.Table.VoidArtifactRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						// Skipped fields also advance Position. An unknown field whose data runs
						// past limit is caught by the check after the loop.
						default:
							SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
							continue;
					}
					continue;
			}
		}
	// After the loop, Position must equal limit exactly. Being past it means the last field
	// crossed the message boundary, for example a three-byte varint that started one byte before
	// limit.
	if (stream.Position != limit)
		throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
		// Leaves the while loop; this is the only normal exit, reached once Position equals limit.
		break;
	}
	// Returns the instance that was passed in, now filled up to the end of the length-prefixed
	// body.
	return instance;
}

/// <summary>
/// Bounded like DeserializeLengthDelimited, but the caller passes the body length instead of a
/// prefix being read, for example when the prefix was already consumed elsewhere.
/// </summary>
public static CommonTypeHolder DeserializeLength(global::System.IO.Stream stream, int length, CommonTypeHolder instance)
{
	// Same reset list as the other readers. A new enum property needs its default added to all
	// three lists, or a reused instance would keep its old value when the field is absent.
	instance.hold_1 = HotfixProject.Table.ActivityTriggerType.ATT_FixedTime;
	instance.hold_2 = HotfixProject.Table.ActivityType.EA_PlayerFirstPay;
	instance.hold_3 = HotfixProject.Table.AdType.AT_ResetUpgradeCard;
	instance.hold_4 = HotfixProject.Table.AdventureChooseType.AdventureChooseCoin;
	instance.hold_6 = HotfixProject.Table.AwardType.AwardTypeFirst;
	instance.hold_7 = HotfixProject.Table.BountyResetType.ResetByDay;
	instance.hold_10 = HotfixProject.Table.ChestType.ChestNormal;
	instance.hold_12 = HotfixProject.Table.CleanRoomDropType.CleanRoomDropTypeItem;
	instance.hold_13 = HotfixProject.Table.ClubPermission.ClubDemise;
	instance.hold_14 = HotfixProject.Table.CurrencyType.CurrencyTypeFree;
	instance.hold_16 = HotfixProject.Table.Difficulty.DifficultAll;
	instance.hold_17 = HotfixProject.Table.ExclusiveActivationType.Skill;
	instance.hold_18 = HotfixProject.Table.ExtraAwardFrom.EAF_None;
	instance.hold_19 = HotfixProject.Table.GachaRarity.GachaRare;
	instance.hold_24 = HotfixProject.Table.ItemRarity.ItemD;
	instance.hold_25 = HotfixProject.Table.ItemType.Cassette;
	instance.hold_26 = HotfixProject.Table.JumpPage.JPNone;
	instance.hold_27 = HotfixProject.Table.LabelCondition.Win;
	instance.hold_29 = HotfixProject.Table.ModEnhanceType.AllEnhance;
	instance.hold_30 = HotfixProject.Table.ModType.ModTypeArms;
	instance.hold_31 = HotfixProject.Table.MushroomType.Strength;
	instance.hold_32 = HotfixProject.Table.PlatformType.Platform_Unknow;
	instance.hold_33 = HotfixProject.Table.RandomType.Fixed;
	instance.hold_34 = HotfixProject.Table.Rarity.D;
	instance.hold_35 = HotfixProject.Table.RefreshTimeType.Never;
	instance.hold_36 = HotfixProject.Table.RelicObeliskSelectType.RelicObeliskSelectTypeRarity;
	instance.hold_37 = HotfixProject.Table.ReliveMode.CannotRelive;
	instance.hold_38 = HotfixProject.Table.SceneDropType.SceneDropTypeNone;
	instance.hold_41 = HotfixProject.Table.ServerAffix.None;
	instance.hold_42 = HotfixProject.Table.ShareType.ST_MissionSucceedPerDay;
	instance.hold_43 = HotfixProject.Table.ShelfShowType.SST_ShowAll;
	instance.hold_46 = HotfixProject.Table.ShopType.CurrencyShop;
	instance.hold_48 = HotfixProject.Table.TaskIdentify.TaskNone;
	instance.hold_49 = HotfixProject.Table.TCRefreshType.TCRefreshTypeNever;
	instance.hold_51 = HotfixProject.Table.UnlockFunction.UF_FirstPay;
	instance.hold_52 = HotfixProject.Table.VAFodderType.VAFodderTypeNormal;
	instance.hold_53 = HotfixProject.Table.VoidArtifactEnergyType.ArtifactEnergyArms;
	instance.hold_54 = HotfixProject.Table.VoidArtifactRarity.Rare;
	// limit is absolute: with Position 20 and length 5, fields are read from 20 up to 25. A
	// negative length puts limit below Position, so the loop skips straight to the check, which
	// then throws.
	long limit = stream.Position + length;
	while (true)
	{
		// The bound test is the same as in DeserializeLengthDelimited, so everything below is the
		// identical field dispatch.
		if (stream.Position < limit)
		{
			// Inside the bounds an end of stream throws EndOfStreamException; only reaching limit
			// ends the loop normally.
			int keyByte = stream.ReadByte();
			if (keyByte == -1)
				throw new System.IO.EndOfStreamException();
			switch (keyByte)
			{
				case 8:
					instance.hold_1 = (HotfixProject.Table.ActivityTriggerType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 16:
					instance.hold_2 = (HotfixProject.Table.ActivityType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 24:
					instance.hold_3 = (HotfixProject.Table.AdType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 32:
					instance.hold_4 = (HotfixProject.Table.AdventureChooseType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				// Field 5 here fills or creates the AwardSet exactly as in the other readers. The
				// nested length is not compared with this outer limit before reading; only the
				// final Position check notices an overrun.
				case 42:
					if (instance.hold_5 == null)
						instance.hold_5 = HotfixProject.Table.AwardSet.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.AwardSet.DeserializeLengthDelimited(stream, instance.hold_5);
					continue;
				case 48:
					instance.hold_6 = (HotfixProject.Table.AwardType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 56:
					instance.hold_7 = (HotfixProject.Table.BountyResetType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 66:
					if (instance.hold_8 == null)
						instance.hold_8 = HotfixProject.Table.ChapterEpisodePair.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.ChapterEpisodePair.DeserializeLengthDelimited(stream, instance.hold_8);
					continue;
				case 74:
					if (instance.hold_9 == null)
						instance.hold_9 = HotfixProject.Table.ChestConfig.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.ChestConfig.DeserializeLengthDelimited(stream, instance.hold_9);
					continue;
				case 80:
					instance.hold_10 = (HotfixProject.Table.ChestType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 90:
					if (instance.hold_11 == null)
						instance.hold_11 = HotfixProject.Table.ChipKeyValuePair.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.ChipKeyValuePair.DeserializeLengthDelimited(stream, instance.hold_11);
					continue;
				case 96:
					instance.hold_12 = (HotfixProject.Table.CleanRoomDropType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 104:
					instance.hold_13 = (HotfixProject.Table.ClubPermission)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 112:
					instance.hold_14 = (HotfixProject.Table.CurrencyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
				case 122:
					if (instance.hold_15 == null)
						instance.hold_15 = HotfixProject.Table.Date.DeserializeLengthDelimited(stream);
					else
						HotfixProject.Table.Date.DeserializeLengthDelimited(stream, instance.hold_15);
					continue;
				// Keys of two or more bytes, and one-byte keys with an unexpected wire type, are
				// decoded by ReadKey and dispatched by field number below.
				default:
					SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
					switch (key.Field)
					{
						case 0:
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						case 16:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_16 = (HotfixProject.Table.Difficulty)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 17:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_17 = (HotfixProject.Table.ExclusiveActivationType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 18:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_18 = (HotfixProject.Table.ExtraAwardFrom)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 19:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_19 = (HotfixProject.Table.GachaRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 20:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_20 == null)
								instance.hold_20 = HotfixProject.Table.IntKeyValuePair.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.IntKeyValuePair.DeserializeLengthDelimited(stream, instance.hold_20);
							continue;
						case 21:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_21 == null)
								instance.hold_21 = HotfixProject.Table.IntKVWPair.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.IntKVWPair.DeserializeLengthDelimited(stream, instance.hold_21);
							continue;
						case 22:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_22 == null)
								instance.hold_22 = HotfixProject.Table.ItemNumPair.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ItemNumPair.DeserializeLengthDelimited(stream, instance.hold_22);
							continue;
						case 23:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_23 == null)
								instance.hold_23 = HotfixProject.Table.ItemNumPairs.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ItemNumPairs.DeserializeLengthDelimited(stream, instance.hold_23);
							continue;
						case 24:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_24 = (HotfixProject.Table.ItemRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 25:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_25 = (HotfixProject.Table.ItemType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 26:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_26 = (HotfixProject.Table.JumpPage)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 27:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_27 = (HotfixProject.Table.LabelCondition)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 28:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_28 == null)
								instance.hold_28 = HotfixProject.Table.ModEnhanceData.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ModEnhanceData.DeserializeLengthDelimited(stream, instance.hold_28);
							continue;
						case 29:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_29 = (HotfixProject.Table.ModEnhanceType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 30:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_30 = (HotfixProject.Table.ModType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 31:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_31 = (HotfixProject.Table.MushroomType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_32 = (HotfixProject.Table.PlatformType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 33:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_33 = (HotfixProject.Table.RandomType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 34:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_34 = (HotfixProject.Table.Rarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 35:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_35 = (HotfixProject.Table.RefreshTimeType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 36:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_36 = (HotfixProject.Table.RelicObeliskSelectType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 37:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_37 = (HotfixProject.Table.ReliveMode)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 38:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_38 = (HotfixProject.Table.SceneDropType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 39:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_39 == null)
								instance.hold_39 = HotfixProject.Table.SColor.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.SColor.DeserializeLengthDelimited(stream, instance.hold_39);
							continue;
						case 40:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_40 == null)
								instance.hold_40 = HotfixProject.Table.SelectAward.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.SelectAward.DeserializeLengthDelimited(stream, instance.hold_40);
							continue;
						case 41:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_41 = (HotfixProject.Table.ServerAffix)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 42:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_42 = (HotfixProject.Table.ShareType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 43:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_43 = (HotfixProject.Table.ShelfShowType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 44:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_44 == null)
								instance.hold_44 = HotfixProject.Table.ShopSpecifyData.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ShopSpecifyData.DeserializeLengthDelimited(stream, instance.hold_44);
							continue;
						case 45:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_45 == null)
								instance.hold_45 = HotfixProject.Table.ShopTab.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.ShopTab.DeserializeLengthDelimited(stream, instance.hold_45);
							continue;
						case 46:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_46 = (HotfixProject.Table.ShopType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 47:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_47 == null)
								instance.hold_47 = HotfixProject.Table.TaskCondition.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.TaskCondition.DeserializeLengthDelimited(stream, instance.hold_47);
							continue;
						case 48:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_48 = (HotfixProject.Table.TaskIdentify)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 49:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_49 = (HotfixProject.Table.TCRefreshType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 50:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
								break;
							if (instance.hold_50 == null)
								instance.hold_50 = HotfixProject.Table.Time.DeserializeLengthDelimited(stream);
							else
								HotfixProject.Table.Time.DeserializeLengthDelimited(stream, instance.hold_50);
							continue;
						case 51:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_51 = (HotfixProject.Table.UnlockFunction)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 52:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_52 = (HotfixProject.Table.VAFodderType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 53:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_53 = (HotfixProject.Table.VoidArtifactEnergyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 54:
							if(key.WireType != SilentOrbit.ProtocolBuffers.Wire.Varint)
								break;
							instance.hold_54 = (HotfixProject.Table.VoidArtifactRarity)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						// Unlisted fields are skipped by wire type, and the bytes they cover count
						// toward the limit like any other field.
						default:
							SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
							continue;
					}
					continue;
			}
		}
	// As in DeserializeLengthDelimited, Position must land exactly on limit. Overshooting throws,
	// so a caller passing too short a length gets an exception rather than a cut-off value.
	if (stream.Position != limit)
		throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
		// Exits the loop once Position equals limit, the only normal way out.
		break;
	}
	// Returns the caller's instance, filled from exactly length bytes.
	return instance;
}

/// <summary>
/// Writes every enum property unconditionally, and each message property only when it is not null,
/// in ascending field order with no outer length prefix. SerializeLengthDelimited adds that prefix.
/// The output is what Deserialize(stream, instance) reads back.
/// </summary>
public static void Serialize(global::System.IO.Stream stream, CommonTypeHolder instance)
{
	// msField is a MemoryStream taken from ProtocolParser.Stack. It is the scratch buffer for
	// every nested message in this method and is pushed back at the end.
	var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
	// Key byte 8 is field 1 with wire type 0, matching case 8 in the readers. The enum is cast to
	// ulong and written as a varint, even when it equals the reset member.
	stream.WriteByte(8);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_1);
	stream.WriteByte(16);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_2);
	stream.WriteByte(24);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_3);
	stream.WriteByte(32);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_4);
	// hold_5 is written only when set. A null nested message leaves no bytes, and a reader then
	// leaves hold_5 null.
	if (instance.hold_5 != null)
	{
		stream.WriteByte(42);
		// msField is reused for every nested message, so it is cleared first. Otherwise bytes from
		// an earlier nested message would stay in front of this one, and the size written next
		// would include them.
		msField.SetLength(0);
		HotfixProject.Table.AwardSet.Serialize(msField, instance.hold_5);
		// The nested body has to be fully written before its size is known, which is why it goes
		// to msField first: the varint size must come before the body on the wire. Example: a
		// 300-byte body gets the size bytes 172, 2.
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		// WriteTo copies msField's contents to the output stream, right after the size.
		msField.WriteTo(stream);
	}
	stream.WriteByte(48);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_6);
	stream.WriteByte(56);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_7);
	if (instance.hold_8 != null)
	{
		// Key 66 is field 8, length-delimited; the same clear, serialize, size, copy sequence
		// follows.
		stream.WriteByte(66);
		msField.SetLength(0);
		HotfixProject.Table.ChapterEpisodePair.Serialize(msField, instance.hold_8);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	if (instance.hold_9 != null)
	{
		stream.WriteByte(74);
		msField.SetLength(0);
		HotfixProject.Table.ChestConfig.Serialize(msField, instance.hold_9);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	// Key 80 is field 10 as a varint (10 << 3 = 80).
	stream.WriteByte(80);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_10);
	if (instance.hold_11 != null)
	{
		stream.WriteByte(90);
		msField.SetLength(0);
		HotfixProject.Table.ChipKeyValuePair.Serialize(msField, instance.hold_11);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	stream.WriteByte(96);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_12);
	stream.WriteByte(104);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_13);
	stream.WriteByte(112);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_14);
	if (instance.hold_15 != null)
	{
		// Key 122 is field 15, the last field with a one-byte key.
		stream.WriteByte(122);
		msField.SetLength(0);
		HotfixProject.Table.Date.Serialize(msField, instance.hold_15);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	// From field 16 on, each key is two bytes; 128 then 1 is the varint for 16 << 3 = 128 with
	// wire type 0.
	stream.WriteByte(128);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_16);
	stream.WriteByte(136);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_17);
	stream.WriteByte(144);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_18);
	stream.WriteByte(152);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_19);
	if (instance.hold_20 != null)
	{
		// 162, 1 encodes 20 << 3 | 2 = 162, field 20 as length-delimited.
		stream.WriteByte(162);
		stream.WriteByte(1);
		msField.SetLength(0);
		HotfixProject.Table.IntKeyValuePair.Serialize(msField, instance.hold_20);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	if (instance.hold_21 != null)
	{
		stream.WriteByte(170);
		stream.WriteByte(1);
		msField.SetLength(0);
		HotfixProject.Table.IntKVWPair.Serialize(msField, instance.hold_21);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	if (instance.hold_22 != null)
	{
		stream.WriteByte(178);
		stream.WriteByte(1);
		msField.SetLength(0);
		HotfixProject.Table.ItemNumPair.Serialize(msField, instance.hold_22);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	if (instance.hold_23 != null)
	{
		stream.WriteByte(186);
		stream.WriteByte(1);
		msField.SetLength(0);
		HotfixProject.Table.ItemNumPairs.Serialize(msField, instance.hold_23);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	// 192, 1 is field 24 as a varint; the enum fields 24 to 27 follow with first bytes rising by
	// 8.
	stream.WriteByte(192);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_24);
	stream.WriteByte(200);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_25);
	stream.WriteByte(208);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_26);
	stream.WriteByte(216);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_27);
	if (instance.hold_28 != null)
	{
		// 226, 1 encodes 28 << 3 | 2 = 226, field 28 as length-delimited.
		stream.WriteByte(226);
		stream.WriteByte(1);
		msField.SetLength(0);
		HotfixProject.Table.ModEnhanceData.Serialize(msField, instance.hold_28);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	stream.WriteByte(232);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_29);
	stream.WriteByte(240);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_30);
	stream.WriteByte(248);
	stream.WriteByte(1);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_31);
	// The second key byte becomes 2 at field 32. 32 << 3 = 256 has 0 in its low seven bits,
	// written as 128 with the continuation bit, and 256 >> 7 = 2.
	stream.WriteByte(128);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_32);
	stream.WriteByte(136);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_33);
	stream.WriteByte(144);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_34);
	stream.WriteByte(152);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_35);
	stream.WriteByte(160);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_36);
	stream.WriteByte(168);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_37);
	stream.WriteByte(176);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_38);
	if (instance.hold_39 != null)
	{
		// Field 39 uses the two-byte key 186, 2, the same one the readers' case 39 decodes through
		// ReadKey.
		stream.WriteByte(186);
		stream.WriteByte(2);
		msField.SetLength(0);
		HotfixProject.Table.SColor.Serialize(msField, instance.hold_39);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	if (instance.hold_40 != null)
	{
		stream.WriteByte(194);
		stream.WriteByte(2);
		msField.SetLength(0);
		HotfixProject.Table.SelectAward.Serialize(msField, instance.hold_40);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	stream.WriteByte(200);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_41);
	stream.WriteByte(208);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_42);
	stream.WriteByte(216);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_43);
	if (instance.hold_44 != null)
	{
		stream.WriteByte(226);
		stream.WriteByte(2);
		msField.SetLength(0);
		HotfixProject.Table.ShopSpecifyData.Serialize(msField, instance.hold_44);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	if (instance.hold_45 != null)
	{
		stream.WriteByte(234);
		stream.WriteByte(2);
		msField.SetLength(0);
		HotfixProject.Table.ShopTab.Serialize(msField, instance.hold_45);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	stream.WriteByte(240);
	stream.WriteByte(2);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_46);
	if (instance.hold_47 != null)
	{
		// 250, 2 is field 47, length-delimited. 47 << 3 | 2 = 378; its low seven bits are 122,
		// plus 128 makes 250, and 378 >> 7 = 2.
		stream.WriteByte(250);
		stream.WriteByte(2);
		msField.SetLength(0);
		HotfixProject.Table.TaskCondition.Serialize(msField, instance.hold_47);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	// At field 48 the second byte becomes 3, since 48 << 3 = 384 and 384 >> 7 = 3.
	stream.WriteByte(128);
	stream.WriteByte(3);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_48);
	stream.WriteByte(136);
	stream.WriteByte(3);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_49);
	if (instance.hold_50 != null)
	{
		// 146, 3 is field 50, length-delimited: 50 << 3 | 2 = 402, low bits 18 plus 128 makes 146,
		// and 402 >> 7 = 3.
		stream.WriteByte(146);
		stream.WriteByte(3);
		msField.SetLength(0);
		HotfixProject.Table.Time.Serialize(msField, instance.hold_50);
		uint pbs6size = (uint)msField.Length;
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, pbs6size);
		msField.WriteTo(stream);
	}
	stream.WriteByte(152);
	stream.WriteByte(3);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_51);
	stream.WriteByte(160);
	stream.WriteByte(3);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_52);
	stream.WriteByte(168);
	stream.WriteByte(3);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_53);
	// Field 54 is written last with key 176, 3, so output from this method always ends with the
	// varint of hold_54.
	stream.WriteByte(176);
	stream.WriteByte(3);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.hold_54);
	// Returns the scratch buffer to ProtocolParser.Stack so a later Serialize call can take it
	// again.
	SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
}

/// <summary>
/// Serializes into a new MemoryStream and copies out its contents with ToArray. The result has no
/// length prefix, so it pairs with Deserialize(byte[]).
/// </summary>
public static byte[] SerializeToBytes(CommonTypeHolder instance)
{
	using (var ms = new global::System.IO.MemoryStream())
	{
		Serialize(ms, instance);
		return ms.ToArray();
	}
}

/// <summary>
/// Writes the body length as a varint and then the body, the layout DeserializeLengthDelimited
/// expects. Example: a 130-byte body is preceded by the bytes 130, 1.
/// </summary>
public static void SerializeLengthDelimited(global::System.IO.Stream stream, CommonTypeHolder instance)
{
	// The body is built in full first because its length has to be written before it.
	var data = SerializeToBytes(instance);
	SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
	stream.Write(data, 0, data.Length);
}

}

}
