/*
 * Reads and writes one row of function-unlock settings, and a whole table of such rows, in
 * protocol buffer wire format, using SilentOrbit's ProtocolParser for varints, booleans and
 * strings. FunctionUnlockArray holds a list of keys, a parallel list of FunctionUnlock rows and a
 * hash string. Each row is nested in the table as a length-prefixed message, and each row nests
 * its TaskCondition entries the same way. Both classes offer three read framings: to the end of
 * the stream, after a varint length, or for a length the caller gives. The byte-array overloads
 * wrap the stream reader in a MemoryStream, and the four properties at the end turn the stored
 * text keys into display strings through TableLocalization.
 */
#pragma warning disable CS1591, CS0612, CS3021

using SilentOrbit.ProtocolBuffers;

namespace HotfixProject.Table
{
  /// <summary>
  /// One table row: the UnlockFunction value this entry is for, a list of TaskCondition entries,
  /// two flags and four text keys that resolve to localized strings.
  /// </summary>
  public class FunctionUnlock
  {
    public static int PID { get { return 0; } }
    [global::System.ComponentModel.Description("类型")]
    public UnlockFunction Type { get; private set; }
    [global::System.ComponentModel.Description("解锁条件")]
    public global::System.Collections.Generic.List<TaskCondition> UnlockConditions { get; private set; }
    [global::System.ComponentModel.Description("新解锁是否提示")]
    public bool ShowTipIfNewUnlock { get; private set; }
    [global::System.ComponentModel.Description("是否在冒险等级界面解锁提示")]
    public bool ShowTipInAdventureLevelPanel { get; private set; }
    [global::System.ComponentModel.Description("提示文本")]
    public string TipsKey { get; private set; }
    [global::System.ComponentModel.Description("在冒险等级界面显示的描述")]
    public string DescInAdventureLevelPanelKey { get; private set; }
    [global::System.ComponentModel.Description("在新功能解锁界面显示的描述")]
    public string DescInNewUnlockPanelKey { get; private set; }
    [global::System.ComponentModel.Description("模块名字（恭喜解锁界面）")]
    public string NameKey { get; private set; }

    /// <summary>
    /// Reads from the current position to the end of the stream into a new instance; the
    /// two-argument overload below holds the field handling.
    /// </summary>
    public static FunctionUnlock Deserialize(global::System.IO.Stream stream)
    {
      FunctionUnlock instance = new FunctionUnlock();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count before the message, which is the form SerializeLengthDelimited
    /// writes.
    /// </summary>
    public static FunctionUnlock DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      FunctionUnlock instance = new FunctionUnlock();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads exactly length bytes from the current position, so the stream must support Position.
    /// </summary>
    public static FunctionUnlock DeserializeLength(global::System.IO.Stream stream, int length)
    {
      FunctionUnlock instance = new FunctionUnlock();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static FunctionUnlock Deserialize(byte[] buffer)
    {
      FunctionUnlock instance = new FunctionUnlock();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills the given instance instead of a new one, so a condition list it already holds is kept
    /// and added to.
    /// </summary>
    public static FunctionUnlock Deserialize(byte[] buffer, FunctionUnlock instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Type and both flags are reset first, so a field missing from the input reads as UF_FirstPay
    /// or false. The four text keys are not reset and keep any value the instance already had.
    /// </summary>
    public static FunctionUnlock Deserialize(global::System.IO.Stream stream, FunctionUnlock instance)
    {
      instance.Type = UnlockFunction.UF_FirstPay;
      if (instance.UnlockConditions == null)
        instance.UnlockConditions = new global::System.Collections.Generic.List<TaskCondition>();
      instance.ShowTipIfNewUnlock = false;
      instance.ShowTipInAdventureLevelPanel = false;
      // Running out of data is the normal end of a message here, so input cut off between two
      // fields reads without an error.
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        // Each case matches a whole tag byte, the field number shifted left three bits plus the
        // wire type: 8 is field 1 as a varint, 18 is field 2 length-delimited, and 42 is 5<<3|2
        // for the string in field 5. A single-byte match only works for field numbers up to 15.
        switch (keyByte)
        {
          case 8:
            // The varint is cast to int and then to the enum. A negative enum value that Serialize
            // sign-extended to 64 bits therefore truncates back to the same number, e.g. -1 stays
            // -1.
            instance.Type = (UnlockFunction)(int)ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
            // Repeated field: each occurrence appends one condition, in stream order, and the
            // nested reader stops at that condition's own length prefix.
            instance.UnlockConditions.Add(TaskCondition.DeserializeLengthDelimited(stream));
            break;
          case 24:
            // Tags 24 and 32 are varint fields 3 and 4.
            instance.ShowTipIfNewUnlock = ProtocolParser.ReadBool(stream);
            break;
          case 32:
            instance.ShowTipInAdventureLevelPanel = ProtocolParser.ReadBool(stream);
            break;
          case 42:
            // If a string tag appears twice, the later value replaces the earlier one.
            instance.TipsKey = ProtocolParser.ReadString(stream);
            break;
          case 50:
            instance.DescInAdventureLevelPanelKey = ProtocolParser.ReadString(stream);
            break;
          case 58:
            instance.DescInNewUnlockPanelKey = ProtocolParser.ReadString(stream);
            break;
          case 66:
            instance.NameKey = ProtocolParser.ReadString(stream);
            break;
          default:
            // Tags not handled above, including any multi-byte tag, are decoded and their payload
            // skipped, so unknown fields are passed over. Field 0 never occurs in valid input, so
            // reading it means the parser is out of step with the data.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Same field handling as Deserialize, but the message ends where a varint length prefix says
    /// rather than at the end of the stream.
    /// </summary>
    public static FunctionUnlock DeserializeLengthDelimited(global::System.IO.Stream stream, FunctionUnlock instance)
    {
      instance.Type = UnlockFunction.UF_FirstPay;
      if (instance.UnlockConditions == null)
        instance.UnlockConditions = new global::System.Collections.Generic.List<TaskCondition>();
      instance.ShowTipIfNewUnlock = false;
      instance.ShowTipInAdventureLevelPanel = false;
      // limit becomes an absolute offset. A prefix of 12 read so that Position is then 5 means the
      // message must end at offset 17.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Landing exactly on limit ends normally. Going past it means a field ran across the
        // message boundary, and that throws.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Unlike the unprefixed reader, running out of data before limit is an error here.
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Type = (UnlockFunction)(int)ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
            instance.UnlockConditions.Add(TaskCondition.DeserializeLengthDelimited(stream));
            break;
          case 24:
            instance.ShowTipIfNewUnlock = ProtocolParser.ReadBool(stream);
            break;
          case 32:
            instance.ShowTipInAdventureLevelPanel = ProtocolParser.ReadBool(stream);
            break;
          case 42:
            instance.TipsKey = ProtocolParser.ReadString(stream);
            break;
          case 50:
            instance.DescInAdventureLevelPanelKey = ProtocolParser.ReadString(stream);
            break;
          case 58:
            instance.DescInNewUnlockPanelKey = ProtocolParser.ReadString(stream);
            break;
          case 66:
            instance.NameKey = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Same as DeserializeLengthDelimited, except the byte count comes from the caller instead of
    /// from the stream.
    /// </summary>
    public static FunctionUnlock DeserializeLength(global::System.IO.Stream stream, int length, FunctionUnlock instance)
    {
      instance.Type = UnlockFunction.UF_FirstPay;
      if (instance.UnlockConditions == null)
        instance.UnlockConditions = new global::System.Collections.Generic.List<TaskCondition>();
      instance.ShowTipIfNewUnlock = false;
      instance.ShowTipInAdventureLevelPanel = false;
      // Example: Position 40 and length 10 give a limit of 50.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Type = (UnlockFunction)(int)ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
            instance.UnlockConditions.Add(TaskCondition.DeserializeLengthDelimited(stream));
            break;
          case 24:
            instance.ShowTipIfNewUnlock = ProtocolParser.ReadBool(stream);
            break;
          case 32:
            instance.ShowTipInAdventureLevelPanel = ProtocolParser.ReadBool(stream);
            break;
          case 42:
            instance.TipsKey = ProtocolParser.ReadString(stream);
            break;
          case 50:
            instance.DescInAdventureLevelPanelKey = ProtocolParser.ReadString(stream);
            break;
          case 58:
            instance.DescInNewUnlockPanelKey = ProtocolParser.ReadString(stream);
            break;
          case 66:
            instance.NameKey = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Type and both flags are written on every call, even at their defaults. A null text key
    /// writes no tag at all, so it reads back as null on a new instance.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, FunctionUnlock instance)
    {
      // A scratch MemoryStream taken from ProtocolParser.Stack is reused for every condition and
      // handed back at the end.
      global::System.IO.MemoryStream buffer = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      // Casting through int sign-extends negative enum values to 64 bits, which the int cast in
      // the reader undoes.
      ProtocolParser.WriteUInt64(stream, (ulong)(int)instance.Type);
      if (instance.UnlockConditions != null)
      {
        foreach (TaskCondition condition in instance.UnlockConditions)
        {
          stream.WriteByte(18);
          // Each condition is first serialized into the cleared buffer, because its byte length
          // has to be written before its bytes.
          buffer.SetLength(0);
          TaskCondition.Serialize(buffer, condition);
          uint length = (uint)buffer.Length;
          ProtocolParser.WriteUInt32(stream, length);
          buffer.WriteTo(stream);
        }
      }
      stream.WriteByte(24);
      ProtocolParser.WriteBool(stream, instance.ShowTipIfNewUnlock);
      stream.WriteByte(32);
      ProtocolParser.WriteBool(stream, instance.ShowTipInAdventureLevelPanel);
      // An empty string still writes tag 42; only null leaves the field out.
      if (instance.TipsKey != null)
      {
        stream.WriteByte(42);
        // UTF-8 bytes are written through WriteBytes, and ReadString reads them back under tag 42.
        ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.TipsKey));
      }
      if (instance.DescInAdventureLevelPanelKey != null)
      {
        stream.WriteByte(50);
        ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.DescInAdventureLevelPanelKey));
      }
      if (instance.DescInNewUnlockPanelKey != null)
      {
        stream.WriteByte(58);
        ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.DescInNewUnlockPanelKey));
      }
      if (instance.NameKey != null)
      {
        stream.WriteByte(66);
        ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.NameKey));
      }
      // Handing the buffer back to the stack lets later Serialize calls reuse it.
      ProtocolParser.Stack.Push(buffer);
    }

    /// <summary>
    /// Writes the unprefixed form into a new MemoryStream and returns a copy of its bytes.
    /// </summary>
    public static byte[] SerializeToBytes(FunctionUnlock instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Serializes to a byte array first, so that the varint length can be written ahead of the
    /// data; DeserializeLengthDelimited reads this form.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, FunctionUnlock instance)
    {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }

    /// <summary>方法导出结构新增获取本地化属性</summary>
    /// <returns>返回翻译后的值</returns>
    public string Tips
    {
        // Resolves the key again on every access. A null or empty key gives an empty string.
        get { return TableLocalization.Get(TipsKey); }
    }
    /// <summary>方法导出结构新增获取本地化属性</summary>
    /// <returns>返回翻译后的值</returns>
    public string DescInAdventureLevelPanel
    {
        get { return TableLocalization.Get(DescInAdventureLevelPanelKey); }
    }
    /// <summary>方法导出结构新增获取本地化属性</summary>
    /// <returns>返回翻译后的值</returns>
    public string DescInNewUnlockPanel
    {
        get { return TableLocalization.Get(DescInNewUnlockPanelKey); }
    }
    /// <summary>方法导出结构新增获取本地化属性</summary>
    /// <returns>返回翻译后的值</returns>
    public string Name
    {
        get { return TableLocalization.Get(NameKey); }
    }

  }

  /// <summary>
  /// A whole table. Keys and Items are filled in stream order, and FunctionUnlockManager maps
  /// Keys[i] to Items[i], so the two lists stay paired by position.
  /// </summary>
  public class FunctionUnlockArray
  {
    public static int PID { get { return 0; } }
    public global::System.Collections.Generic.List<long> Keys { get; private set; }
    public global::System.Collections.Generic.List<FunctionUnlock> Items { get; private set; }
    /// <summary>
    /// Compared by FunctionUnlockManager against its expected value when the table loads.
    /// </summary>
    public string TableHash { get; private set; }

    public static FunctionUnlockArray Deserialize(global::System.IO.Stream stream)
    {
      FunctionUnlockArray instance = new FunctionUnlockArray();
      Deserialize(stream, instance);
      return instance;
    }

    public static FunctionUnlockArray DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      FunctionUnlockArray instance = new FunctionUnlockArray();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static FunctionUnlockArray DeserializeLength(global::System.IO.Stream stream, int length)
    {
      FunctionUnlockArray instance = new FunctionUnlockArray();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static FunctionUnlockArray Deserialize(byte[] buffer)
    {
      FunctionUnlockArray instance = new FunctionUnlockArray();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static FunctionUnlockArray Deserialize(byte[] buffer, FunctionUnlockArray instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// The lists are created only when missing, so reading into a reused instance appends to them.
    /// TableHash keeps its old value when field 3 is absent.
    /// </summary>
    public static FunctionUnlockArray Deserialize(global::System.IO.Stream stream, FunctionUnlockArray instance)
    {
      if (instance.Keys == null)
        instance.Keys = new global::System.Collections.Generic.List<long>();
      if (instance.Items == null)
        instance.Items = new global::System.Collections.Generic.List<FunctionUnlock>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 8:
            // Serialize writes a key as the unsigned bit pattern of a long, so this (long) cast
            // restores negative keys: -1 travels as 0xFFFFFFFFFFFFFFFF.
            instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
            break;
          case 18:
            // Each row carries its own length prefix, so the nested reader stops at the end of
            // that row and this loop resumes at the next tag.
            instance.Items.Add(FunctionUnlock.DeserializeLengthDelimited(stream));
            break;
          case 26:
            instance.TableHash = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Same as Deserialize, but bounded by a varint length read from the stream; reading past that
    /// bound throws.
    /// </summary>
    public static FunctionUnlockArray DeserializeLengthDelimited(global::System.IO.Stream stream, FunctionUnlockArray instance)
    {
      if (instance.Keys == null)
        instance.Keys = new global::System.Collections.Generic.List<long>();
      if (instance.Items == null)
        instance.Items = new global::System.Collections.Generic.List<FunctionUnlock>();
      // Example: a prefix of 300 read so that Position is 2 gives a limit of 302.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
            break;
          case 18:
            instance.Items.Add(FunctionUnlock.DeserializeLengthDelimited(stream));
            break;
          case 26:
            instance.TableHash = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Same as DeserializeLengthDelimited, with the byte count given by the caller.
    /// </summary>
    public static FunctionUnlockArray DeserializeLength(global::System.IO.Stream stream, int length, FunctionUnlockArray instance)
    {
      if (instance.Keys == null)
        instance.Keys = new global::System.Collections.Generic.List<long>();
      if (instance.Items == null)
        instance.Items = new global::System.Collections.Generic.List<FunctionUnlock>();
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
            break;
          case 18:
            instance.Items.Add(FunctionUnlock.DeserializeLengthDelimited(stream));
            break;
          case 26:
            instance.TableHash = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Writes keys first, then rows, then the hash. Each key is its own tag-8 entry, not a packed
    /// list.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, FunctionUnlockArray instance)
    {
      global::System.IO.MemoryStream buffer = ProtocolParser.Stack.Pop();
      if (instance.Keys != null)
      {
        foreach (long key in instance.Keys)
        {
          stream.WriteByte(8);
          ProtocolParser.WriteUInt64(stream, (ulong)key);
        }
      }
      if (instance.Items != null)
      {
        foreach (FunctionUnlock item in instance.Items)
        {
          stream.WriteByte(18);
          // Clearing the buffer for each row keeps the previous row's bytes out of the length and
          // the copy.
          buffer.SetLength(0);
          FunctionUnlock.Serialize(buffer, item);
          uint length = (uint)buffer.Length;
          ProtocolParser.WriteUInt32(stream, length);
          buffer.WriteTo(stream);
        }
      }
      // A null hash writes nothing, so the table reads back with a null TableHash.
      if (instance.TableHash != null)
      {
        stream.WriteByte(26);
        ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.TableHash));
      }
      ProtocolParser.Stack.Push(buffer);
    }

    public static byte[] SerializeToBytes(FunctionUnlockArray instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Same framing as FunctionUnlock.SerializeLengthDelimited: a varint byte count, then the table
    /// bytes.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, FunctionUnlockArray instance)
    {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }

}

#pragma warning restore CS1591, CS0612, CS3021
