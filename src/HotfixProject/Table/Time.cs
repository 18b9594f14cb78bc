/*
 * Stores an hour, minute and second as three integers and converts them to and from protocol
 * buffers bytes through the SilentOrbit ProtocolParser helpers. Every read passes through one of
 * three loops, which end at end of stream, at the end of a varint-length-prefixed body, or after a
 * byte count the caller supplies. Each loop zeroes the three properties, assigns fields 1, 2 and 3
 * from varints and skips unknown fields. Serialize writes all three fields in order, and
 * SerializeToBytes and SerializeLengthDelimited wrap it to produce the shapes the readers accept.
 */
namespace HotfixProject.Table
{
  public class Time
  {
    /// <summary>
    /// No range is enforced on any of the three values, so 25 hours or 90 minutes are stored and
    /// written unchanged. Setters are private to this class.
    /// </summary>
    public int Hour { get; private set; }
    public int Minute { get; private set; }
    public int Second { get; private set; }

    public static int PID { get { return 0; } }

    #region Deserialize

    /// <summary>
    /// Reads to the end of the stream, which must therefore hold only this message.
    /// </summary>
    public static Time Deserialize(System.IO.Stream stream)
    {
      Time instance = new Time();
      Time.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads a varint length first, then a body of that length.
    /// </summary>
    public static Time DeserializeLengthDelimited(System.IO.Stream stream)
    {
      Time instance = new Time();
      Time.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static Time DeserializeLength(System.IO.Stream stream, int length)
    {
      Time instance = new Time();
      Time.DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// The whole buffer is taken as one message with no length prefix.
    /// </summary>
    public static Time Deserialize(byte[] buffer)
    {
      Time instance = new Time();
      using (var ms = new System.IO.MemoryStream(buffer))
        Time.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Writes into the supplied instance; all three properties are zeroed before parsing, so a
    /// reused object keeps nothing from before.
    /// </summary>
    public static Time Deserialize(byte[] buffer, Time instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Time.Deserialize(ms, instance);
      return instance;
    }

    public static Time Deserialize(System.IO.Stream stream, Time instance)
    {
      instance.Hour = (int)0;
      instance.Minute = (int)0;
      instance.Second = (int)0;
      while (true)
      {
        int keyByte = stream.ReadByte();
        // Reaching end of stream ends the message; no bytes at all give 00:00:00.
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte)
        {
          // 8, 16 and 24 are fields 1, 2 and 3 with the varint wire type; a field seen twice keeps
          // its last value.
          case 8:
            // The unsigned 64-bit varint is narrowed to int, which in the default unchecked
            // context keeps its low 32 bits.
            instance.Hour = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Minute = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Second = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Other key bytes are read as a complete key; field 0 is rejected, and any other field
            // is skipped by wire type.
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

    public static Time DeserializeLengthDelimited(System.IO.Stream stream, Time instance)
    {
      instance.Hour = (int)0;
      instance.Minute = (int)0;
      instance.Second = (int)0;

      // The prefix is read first, then Position is added. A one-byte prefix 0x06 at position 20
      // leaves Position at 21, so limit is 27.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;

      while (true)
      {
        // Finishing exactly at limit is success; ending beyond it means a field crossed the
        // boundary, and the read is rejected.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Data running out before the limit is an error here.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Hour = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Minute = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Second = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

    public static Time DeserializeLength(System.IO.Stream stream, int length, Time instance)
    {
      instance.Hour = (int)0;
      instance.Minute = (int)0;
      instance.Second = (int)0;

      // The caller gives the body length; no prefix is read from the stream.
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
            instance.Hour = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Minute = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Second = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
    /// All three fields are written even when zero: 13:05:00 becomes the six bytes 08 0D 10 05 18
    /// 00.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, Time instance)
    {
      var tempStream = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Hour);
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Minute);
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Second);

      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(tempStream);
    }

    /// <summary>
    /// Returns only the bytes written, as a new array, with no length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(Time instance)
    {
      using (var stream = new System.IO.MemoryStream())
      {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }

    public static void SerializeLengthDelimited(System.IO.Stream stream, Time instance)
    {
      byte[] protobufferByteArray = SerializeToBytes(instance);
      // Writes the varint length before the body. The six-byte example becomes 06 08 0D 10 05 18
      // 00, which DeserializeLengthDelimited reads back.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobufferByteArray.Length);
      stream.Write(protobufferByteArray, 0, protobufferByteArray.Length);
    }
    #endregion
  }

}
