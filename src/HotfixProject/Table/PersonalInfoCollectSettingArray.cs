/*
 * Reads and writes a protocol-buffer message holding a table: repeated 64-bit keys in field 1,
 * repeated nested PersonalInfoCollectSetting rows in field 2 and a string hash in field 3. The
 * convenience overloads create or wrap their input and then hand off to one of three stream loops.
 * Those loops share the same field switch and differ only in where they stop: end of stream, a
 * varint length prefix, or a length the caller gives. Serialize borrows a scratch MemoryStream
 * from the ProtocolParser.Stack pool to size each nested row, and it pushes that stream back
 * before returning.
 */
namespace HotfixProject.Table
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  
  public class PersonalInfoCollectSettingArray
  {
    /// <summary>
    /// Filled one entry per field-1 tag, in stream order, alongside Items. Any code that pairs
    /// Keys[i] with Items[i] depends on the writer emitting keys and rows in matching order.
    /// </summary>
    public List<Int64> Keys { get; private set; }
    public List<PersonalInfoCollectSetting> Items { get; private set; }
    /// <summary>
    /// Stays null when the stream has no field-3 entry. When several appear, the last one wins.
    /// </summary>
    public String TableHash { get; private set; }
    
    public PersonalInfoCollectSettingArray()
    {
    }
    
    public static Int32 PID { get { return 0; } }
    
    /// <summary>
    /// Standard deserializer
    /// </summary>
    public static PersonalInfoCollectSettingArray Deserialize(Stream stream)
    {
      var instance = new PersonalInfoCollectSettingArray();
      Deserialize(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Standard deserializer
    /// </summary>
    public static PersonalInfoCollectSettingArray DeserializeLengthDelimited(Stream stream)
    {
      // Expects a varint length before the message, as written by SerializeLengthDelimited.
      var instance = new PersonalInfoCollectSettingArray();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    

    /// <summary>
    /// Standard deserializer
    /// </summary>
    public static PersonalInfoCollectSettingArray DeserializeLength(Stream stream, int length)
    {
      var instance = new PersonalInfoCollectSettingArray();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    /// <summary>
    /// Standard byte[] deserializer
    /// </summary>
    public static PersonalInfoCollectSettingArray Deserialize(byte[] buffer)
    {
      var instance = new PersonalInfoCollectSettingArray();
      // The whole buffer is parsed as one message, because the stream overload stops only at end
      // of stream.
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Standard byte[] deserializer
    /// </summary>
    public static PersonalInfoCollectSettingArray Deserialize(byte[] buffer, PersonalInfoCollectSettingArray instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static PersonalInfoCollectSettingArray Deserialize(Stream stream, PersonalInfoCollectSettingArray instance)
    {
      // The lists are only created when missing. Passing a reused instance therefore appends the
      // new entries after the old ones instead of replacing them.
      if(instance.Keys == null)
        instance.Keys = new List<Int64>();
      if(instance.Items == null)
        instance.Items = new List<PersonalInfoCollectSetting>();
      while(true)
      {
        // Reaching end of stream between fields is the normal way this overload ends, since it has
        // no length limit.
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        // Common tags are matched as single raw bytes, each equal to field number times 8 plus
        // wire type. 8 is field 1 as a varint, 18 is field 2 length-delimited and 26 is field 3
        // length-delimited.
        switch(keyByte)
        {
          default:
          {
            // Any other byte starts a key that may span several varint bytes, and ReadKey decodes
            // the whole key so the field can be rejected or skipped.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch(key.Field)
            {
              case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                // Unknown fields are skipped according to their wire type, so data with extra
                // fields still parses.
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                break;
            }
            continue;
          }
          case 8:
          {
            // The varint is read as unsigned and cast back, so negative keys round-trip. For
            // example, -1 arrives as 0xFFFFFFFFFFFFFFFF and becomes -1 again.
            instance.Keys.Add((Int64)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
            continue;
          }
          case 18:
          {
            // Each row carries its own length prefix, so the nested reader stops at the row
            // boundary and leaves the stream at the next tag.
            instance.Items.Add(PersonalInfoCollectSetting.DeserializeLengthDelimited(stream));
            continue;
          }
          case 26:
          {
            instance.TableHash = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
        }
      }
      
      return instance;
    }

    public static PersonalInfoCollectSettingArray DeserializeLengthDelimited(Stream stream, PersonalInfoCollectSettingArray instance)
    {
      if(instance.Keys == null)
        instance.Keys = new List<Int64>();
      if(instance.Items == null)
        instance.Items = new List<PersonalInfoCollectSetting>();
      // The limit is counted from the position after the prefix. A prefix of 40 read at position
      // 10 takes one byte, so reading stops at 11 + 40 = 51. The stream must report Position.
      long length = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      long limit = stream.Position + length;
      while(true)
      {
        // Landing exactly on the limit ends the message. Going past it means a field straddled the
        // boundary, and the message is rejected.
        if(stream.Position >= limit)
        {
          if(stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Inside a declared length, running out of bytes is an error rather than a normal end.
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch(keyByte)
        {
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch(key.Field)
            {
              case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                break;
            }
            continue;
          }
          case 8:
          {
            instance.Keys.Add((Int64)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
            continue;
          }
          case 18:
          {
            instance.Items.Add(PersonalInfoCollectSetting.DeserializeLengthDelimited(stream));
            continue;
          }
          case 26:
          {
            instance.TableHash = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
        }
      }
      
      return instance;
    }
    

    public static PersonalInfoCollectSettingArray DeserializeLength(Stream stream, int length, PersonalInfoCollectSettingArray instance)
    {
      if(instance.Keys == null)
        instance.Keys = new List<Int64>();
      if(instance.Items == null)
        instance.Items = new List<PersonalInfoCollectSetting>();
      // Works like the length-delimited loop, except that the byte count comes from the caller
      // instead of a prefix in the stream.
      long limit = stream.Position + length;
      while(true)
      {
        if(stream.Position >= limit)
        {
          if(stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch(keyByte)
        {
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch(key.Field)
            {
              case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                break;
            }
            continue;
          }
          case 8:
          {
            instance.Keys.Add((Int64)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
            continue;
          }
          case 18:
          {
            instance.Items.Add(PersonalInfoCollectSetting.DeserializeLengthDelimited(stream));
            continue;
          }
          case 26:
          {
            instance.TableHash = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
        }
      }
      
      return instance;
    }

    public static void Serialize(Stream stream, PersonalInfoCollectSettingArray instance)
    {
      // Scratch buffer taken from the shared pool. It holds each nested row until that row's
      // length is known.
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // A null list writes nothing, so null and empty lists both read back as empty lists.
      if(instance.Keys != null)
      {
        foreach(var i in instance.Keys)
        {
          
          // Keys are written with one tag per value rather than packed, which matches the readers'
          // case-8 branch.
          stream.WriteByte(8);
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (UInt64)i);
        }
      }
      if(instance.Items != null)
      {
        foreach(var iList in instance.Items)
        {
          
          stream.WriteByte(18);
          // Clearing the buffer before each row keeps the previous row's bytes out of this row's
          // length and content.
          msField.SetLength(0);
          PersonalInfoCollectSetting.Serialize(msField, iList);
          uint length = (uint)msField.Length;
          // Example: a row that serializes to 300 bytes gets the two-byte varint prefix 0xAC 0x02
          // before its content is copied out.
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
          msField.WriteTo(stream);
        }
      }
      if(instance.TableHash != null)
      {
        
        stream.WriteByte(26);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.TableHash));
      }
      // Returning the scratch stream to the pool lets later Serialize calls reuse it.
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    
    public static byte[] SerializeToBytes(PersonalInfoCollectSettingArray instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public static void SerializeLengthDelimited(Stream stream, PersonalInfoCollectSettingArray instance)
    {
      // The body is serialized to an array first because its length must be written before it.
      // This means the target stream never needs to seek.
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
