/*
 * Carries two integers, type and tabIndex, through protocol buffers encoding with the SilentOrbit
 * ProtocolParser helpers. The public Deserialize overloads either allocate an instance or fill one
 * passed in, and every one ends in one of three read loops. These loops stop at end of stream,
 * when a varint length prefix is used up, or when a caller-given byte count is used up. Each loop
 * zeroes both properties first, stores fields 1 and 2 from varints and skips anything else.
 * Serialize always writes both fields, and the byte-array and length-prefixed writers wrap it so
 * their output fits the matching readers.
 */
namespace HotfixProject.Table
{
  public class ShopTab
  {
    /// <summary>
    /// Both setters are private; only this class's readers assign them, and a field missing from
    /// the input leaves 0.
    /// </summary>
    public int type { get; private set; }
    public int tabIndex { get; private set; }

    public static int PID { get { return 0; } }

    #region Deserialize

    /// <summary>
    /// Consumes the stream to its end, so nothing may follow this message in it.
    /// </summary>
    public static ShopTab Deserialize(System.IO.Stream stream)
    {
      ShopTab instance = new ShopTab();
      ShopTab.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// The stream must start with the varint size of the message, as SerializeLengthDelimited
    /// writes it.
    /// </summary>
    public static ShopTab DeserializeLengthDelimited(System.IO.Stream stream)
    {
      ShopTab instance = new ShopTab();
      ShopTab.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static ShopTab DeserializeLength(System.IO.Stream stream, int length)
    {
      ShopTab instance = new ShopTab();
      ShopTab.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static ShopTab Deserialize(byte[] buffer)
    {
      ShopTab instance = new ShopTab();
      using (var ms = new System.IO.MemoryStream(buffer))
        ShopTab.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills the caller's instance in place; because both properties are reset first, reusing an
    /// object never leaks old values.
    /// </summary>
    public static ShopTab Deserialize(byte[] buffer, ShopTab instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        ShopTab.Deserialize(ms, instance);
      return instance;
    }

    public static ShopTab Deserialize(System.IO.Stream stream, ShopTab instance)
    {
      instance.type = (int)0;
      instance.tabIndex = (int)0;
      while (true)
      {
        int keyByte = stream.ReadByte();
        // End of stream is the normal way out; an empty stream gives type 0 and tabIndex 0.
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte)
        {
          // Key byte 8 is field 1 with the varint wire type, and 16 is field 2; a repeated field
          // overwrites the earlier value.
          case 8:
            instance.type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.tabIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Other keys are decoded in full. Field number 0 cannot occur in valid data and aborts
            // the read; any other unknown field is skipped according to its wire type.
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

    public static ShopTab DeserializeLengthDelimited(System.IO.Stream stream, ShopTab instance)
    {
      instance.type = (int)0;
      instance.tabIndex = (int)0;

      // The limit is the prefix value plus the position after the prefix, so it marks the end of
      // this message's body.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;

      while (true)
      {
        // Landing exactly on limit finishes the read; being past it means the last field ran over
        // the message boundary, and the read fails.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Data that ends before the limit is a truncated message and throws.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.tabIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

    public static ShopTab DeserializeLength(System.IO.Stream stream, int length, ShopTab instance)
    {
      instance.type = (int)0;
      instance.tabIndex = (int)0;

      // The caller passes the body length directly; there is no prefix in the stream.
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
            instance.type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.tabIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
    /// Writes 08, the varint of type, 10 hex, then the varint of tabIndex; zero values are still
    /// written. Type 3 and tabIndex 1 give the four bytes 08 03 10 01.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, ShopTab instance)
    {
      var tempStream = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

      stream.WriteByte(8);
      // A negative int becomes a sign-extended ulong and takes ten bytes; the (int) cast on read
      // restores it.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.type);
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.tabIndex);

      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(tempStream);
    }

    /// <summary>
    /// Returns a new array holding just the bytes of one message, without a length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(ShopTab instance)
    {
      using (var stream = new System.IO.MemoryStream())
      {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }

    public static void SerializeLengthDelimited(System.IO.Stream stream, ShopTab instance)
    {
      byte[] protobufferByteArray = SerializeToBytes(instance);
      // The length prefix lets several messages share one stream; the four-byte example becomes 04
      // 08 03 10 01.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobufferByteArray.Length);
      stream.Write(protobufferByteArray, 0, protobufferByteArray.Length);
    }
    #endregion
  }

}
