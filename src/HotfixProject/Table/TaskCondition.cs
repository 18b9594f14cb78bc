/*
 * Encodes a task condition, an enum value plus a list of strings, in protocol buffers format using
 * the SilentOrbit ProtocolParser helpers. Every Deserialize overload leads into one of three
 * loops, which stop at end of stream, at the end of a varint-prefixed body, or after a
 * caller-given byte count. Each loop resets TaskIdentify to TaskNone and makes sure Params exists.
 * It then sets the enum from field 1 and appends one string for each occurrence of field 2.
 * Serialize writes the enum and then each string in list order, and the byte-array and prefixed
 * writers are built on it.
 */
namespace HotfixProject.Table
{
  public class TaskCondition
  {
    /// <summary>
    /// Set only by the readers here; it reads back as TaskNone when field 1 is absent.
    /// </summary>
    public TaskIdentify TaskIdentify { get; private set; }
    /// <summary>
    /// Never null after a read. An instance created without reading has it null, which Serialize
    /// tolerates.
    /// </summary>
    public System.Collections.Generic.List<string> Params { get; private set; }

    public static int PID { get { return 0; } }

    #region Deserialize

    /// <summary>
    /// Reads until end of stream, so the stream must contain only this message.
    /// </summary>
    public static TaskCondition Deserialize(System.IO.Stream stream)
    {
      TaskCondition instance = new TaskCondition();
      TaskCondition.Deserialize(stream, instance);
      return instance;
    }

    public static TaskCondition DeserializeLengthDelimited(System.IO.Stream stream)
    {
      TaskCondition instance = new TaskCondition();
      TaskCondition.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static TaskCondition DeserializeLength(System.IO.Stream stream, int length)
    {
      TaskCondition instance = new TaskCondition();
      TaskCondition.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static TaskCondition Deserialize(byte[] buffer)
    {
      TaskCondition instance = new TaskCondition();
      using (var ms = new System.IO.MemoryStream(buffer))
        TaskCondition.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Params is created only when null and is never cleared, so reading into a reused instance
    /// appends the new strings after those already in the list. TaskIdentify, by contrast, is
    /// reset.
    /// </summary>
    public static TaskCondition Deserialize(byte[] buffer, TaskCondition instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        TaskCondition.Deserialize(ms, instance);
      return instance;
    }

    public static TaskCondition Deserialize(System.IO.Stream stream, TaskCondition instance)
    {
      instance.TaskIdentify = HotfixProject.Table.TaskIdentify.TaskNone;
      // Input without any field 2 leaves Params empty rather than null.
      if (instance.Params == null)
        instance.Params = new System.Collections.Generic.List<string>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte)
        {
          case 8:
            // The varint is cast straight to the enum with no range check, so numbers that match
            // no declared member are kept as they are.
            instance.TaskIdentify = (HotfixProject.Table.TaskIdentify)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // 18 is field 2 with wire type 2, a length-prefixed block. Each occurrence adds one
          // element, so repeated keys build the list in stream order.
          case 18:
            instance.Params.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
          default:
            // Unknown keys are decoded fully and skipped by wire type; field 0 marks broken data
            // and throws.
            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                {
                  throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }

      return instance;
    }

    public static TaskCondition DeserializeLengthDelimited(System.IO.Stream stream, TaskCondition instance)
    {
      instance.TaskIdentify = HotfixProject.Table.TaskIdentify.TaskNone;
      if (instance.Params == null)
        instance.Params = new System.Collections.Generic.List<string>();

      // The limit counts from the position after the prefix: a one-byte prefix of 0x0A read at
      // position 0 leaves Position at 1, so limit is 11.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;

      while (true)
      {
        // Only an exact landing on limit ends the message; going past it fails, as does running
        // out of data before it.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.TaskIdentify = (HotfixProject.Table.TaskIdentify)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Params.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
          default:
            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                {
                  throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }

      return instance;
    }

    public static TaskCondition DeserializeLength(System.IO.Stream stream, int length, TaskCondition instance)
    {
      instance.TaskIdentify = HotfixProject.Table.TaskIdentify.TaskNone;
      if (instance.Params == null)
        instance.Params = new System.Collections.Generic.List<string>();

      // The caller's length replaces the prefix; the limit is relative to the current position.
      long limit = stream.Position + length;

      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.TaskIdentify = (HotfixProject.Table.TaskIdentify)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Params.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
          default:
            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                {
                  throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }

      return instance;
    }
    #endregion

    #region  Serialize

    /// <summary>
    /// The enum is always written, even TaskNone. Enum value 1 with Params "a" and "bc" gives 08 01
    /// 12 01 61 12 02 62 63.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, TaskCondition instance)
    {
      var tempStream = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.TaskIdentify);
      // A null list writes nothing for field 2, the same as an empty list; both read back as an
      // empty list.
      if (instance.Params != null)
      {
        foreach (string element in instance.Params)
        {
          stream.WriteByte(18);
          // Each string is UTF-8 encoded and written as a length-prefixed block; a null element
          // makes Encoding.GetBytes throw ArgumentNullException.
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(element));
        }
      }

      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(tempStream);
    }

    /// <summary>
    /// Returns one unprefixed message as a new array.
    /// </summary>
    public static byte[] SerializeToBytes(TaskCondition instance)
    {
      using (var stream = new System.IO.MemoryStream())
      {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }

    public static void SerializeLengthDelimited(System.IO.Stream stream, TaskCondition instance)
    {
      byte[] protobufferByteArray = SerializeToBytes(instance);
      // This prefix is what DeserializeLengthDelimited reads; the nine-byte example above would be
      // preceded by 09.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobufferByteArray.Length);
      stream.Write(protobufferByteArray, 0, protobufferByteArray.Length);
    }
    #endregion
  }

}
