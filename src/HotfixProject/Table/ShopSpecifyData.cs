/*
 * Reads and writes a four-integer record in the protocol buffers wire format through the
 * SilentOrbit ProtocolParser helpers. Every read entry point either creates an instance or takes
 * one, then runs one of three loops. The loops differ only in where they stop: at end of stream,
 * at a length read from a varint prefix, or at a length the caller gives. Each loop first zeroes
 * all four properties, then dispatches on the key byte, overwriting a property for each matching
 * field and skipping unknown fields. Serialize writes all four fields in field order, and
 * SerializeToBytes and SerializeLengthDelimited build on it so their output matches the readers.
 */
namespace HotfixProject.Table
{
  public class ShopSpecifyData
  {
    /// <summary>
    /// Setters are private, so values change only through this class's Deserialize methods; a field
    /// absent from the input reads back as 0.
    /// </summary>
    public int ID { get; private set; }
    public int Level { get; private set; }
    public int ShelfIndex { get; private set; }
    public int ShopItemIndex { get; private set; }

    public static int PID { get { return 0; } }

    #region Deserialize

    /// <summary>
    /// Reads until the stream ends, so the stream must hold this message and nothing after it.
    /// </summary>
    public static ShopSpecifyData Deserialize(System.IO.Stream stream)
    {
      ShopSpecifyData instance = new ShopSpecifyData();
      ShopSpecifyData.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint length prefix before the message body, the layout SerializeLengthDelimited
    /// writes.
    /// </summary>
    public static ShopSpecifyData DeserializeLengthDelimited(System.IO.Stream stream)
    {
      ShopSpecifyData instance = new ShopSpecifyData();
      ShopSpecifyData.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads exactly length bytes from the current position; the caller supplies the size instead
    /// of a prefix in the stream.
    /// </summary>
    public static ShopSpecifyData DeserializeLength(System.IO.Stream stream, int length)
    {
      ShopSpecifyData instance = new ShopSpecifyData();
      ShopSpecifyData.DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// The whole array is taken as one message with no length prefix.
    /// </summary>
    public static ShopSpecifyData Deserialize(byte[] buffer)
    {
      ShopSpecifyData instance = new ShopSpecifyData();
      using (var ms = new System.IO.MemoryStream(buffer))
        ShopSpecifyData.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills the given instance rather than allocating one, so callers can reuse objects; every
    /// property is reset first, so nothing from the earlier contents survives.
    /// </summary>
    public static ShopSpecifyData Deserialize(byte[] buffer, ShopSpecifyData instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        ShopSpecifyData.Deserialize(ms, instance);
      return instance;
    }

    public static ShopSpecifyData Deserialize(System.IO.Stream stream, ShopSpecifyData instance)
    {
      instance.ID = (int)0;
      instance.Level = (int)0;
      instance.ShelfIndex = (int)0;
      instance.ShopItemIndex = (int)0;
      while (true)
      {
        // A key byte of -1 means end of stream, the only normal exit of this loop; an empty stream
        // yields an all-zero instance.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte)
        {
          // A key byte is the field number shifted left three bits plus the wire type, here 0 for
          // varint: 8, 16, 24 and 32 are fields 1 to 4. If a field appears twice, the later value
          // wins.
          case 8:
            // The 64-bit varint is narrowed to int. In the default unchecked context, a negative
            // value written by Serialize as a sign-extended varint comes back unchanged; for
            // example, -1 travels as 0xFFFFFFFFFFFFFFFF and returns as -1.
            instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Level = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.ShelfIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.ShopItemIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Any other first byte is parsed as a full key, which may span several bytes. Field 0
            // is never valid in the format and aborts the read. Other unknown fields are skipped
            // by wire type, so input with extra fields still loads.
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

    public static ShopSpecifyData DeserializeLengthDelimited(System.IO.Stream stream, ShopSpecifyData instance)
    {
      instance.ID = (int)0;
      instance.Level = (int)0;
      instance.ShelfIndex = (int)0;
      instance.ShopItemIndex = (int)0;

      // The prefix is read before Position is added, so the limit counts from the first body byte.
      // If a one-byte prefix 0x08 is read at position 10, Position becomes 11 and limit is 19. The
      // stream must support Position.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;

      while (true)
      {
        // Stopping exactly at limit ends the message; being past it means a field straddled the
        // boundary, and the read fails.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Unlike the unbounded loop, running out of data before the limit is an error here.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Level = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.ShelfIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.ShopItemIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

    public static ShopSpecifyData DeserializeLength(System.IO.Stream stream, int length, ShopSpecifyData instance)
    {
      instance.ID = (int)0;
      instance.Level = (int)0;
      instance.ShelfIndex = (int)0;
      instance.ShopItemIndex = (int)0;

      // Same bounds checks as the prefixed reader, but the caller's length replaces the prefix.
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
            instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Level = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.ShelfIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.ShopItemIndex = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
    /// Every field is written, zeros included, each as a key byte followed by a varint. ID 5, Level
    /// 2, ShelfIndex 0 and ShopItemIndex 1 give the eight bytes 08 05 10 02 18 00 20 01.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, ShopSpecifyData instance)
    {
      var tempStream = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

      stream.WriteByte(8);
      // Casting an int to ulong sign-extends, so a negative value takes ten varint bytes.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Level);
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ShelfIndex);
      stream.WriteByte(32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ShopItemIndex);

      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(tempStream);
    }

    /// <summary>
    /// Collects one unprefixed message into a new array; ToArray returns only the bytes written.
    /// </summary>
    public static byte[] SerializeToBytes(ShopSpecifyData instance)
    {
      using (var stream = new System.IO.MemoryStream())
      {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }

    public static void SerializeLengthDelimited(System.IO.Stream stream, ShopSpecifyData instance)
    {
      byte[] protobufferByteArray = SerializeToBytes(instance);
      // Writes the byte count as a varint before the body, the layout DeserializeLengthDelimited
      // reads back. The eight-byte example above becomes 08 followed by those eight bytes.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobufferByteArray.Length);
      stream.Write(protobufferByteArray, 0, protobufferByteArray.Length);
    }
    #endregion
  }

}
