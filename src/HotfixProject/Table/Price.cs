/*
 * Holds one price row and converts it to and from protocol-buffer form. The row has eleven fields
 * numbered 1 to 11: numbers and the enum are varints, while the product ids, name key and display
 * key are length-prefixed strings. Three reading loops share one field switch and differ only in
 * where they stop: end of stream, a varint length prefix, or a length the caller gives. Each loop
 * first resets the numeric and enum properties, so absent fields read as zero. Serialize always
 * writes those properties but writes strings only when set. ProductName and DisplayPrice turn the
 * stored keys into display text.
 */
namespace HotfixProject.Table
{
  using System;
  using System.IO;
  using System.Collections.Generic;
  using UnityEngine;
  using System.ComponentModel;
  
  public class Price
  {
    /// <summary>
    /// 编号
    /// </summary>
    [Description("编号")]
    public Int32 ID { get; private set; }
    /// <summary>
    /// 默认产品编号
    /// </summary>
    [Description("默认产品编号")]
    public String ProductIDForDefault { get; private set; }
    /// <summary>
    /// Android产品编号
    /// </summary>
    [Description("Android产品编号")]
    public String ProductIDForAndroid { get; private set; }
    /// <summary>
    /// 产品名
    /// </summary>
    [Description("产品名")]
    public String ProductNameKey { get; private set; }
    /// <summary>
    /// 货币类型
    /// </summary>
    [Description("货币类型")]
    public CurrencyType CurrencyType { get; private set; }
    /// <summary>
    /// 子类型
    /// </summary>
    [Description("子类型")]
    public Int32 TargetID { get; private set; }
    /// <summary>
    /// 货币数量
    /// </summary>
    [Description("货币数量")]
    public Int32 Num { get; private set; }
    /// <summary>
    /// 美元价格(单位分)
    /// </summary>
    [Description("美元价格(单位分)")]
    public Int32 USDNum { get; private set; }
    /// <summary>
    /// 人民币价格(单位分)
    /// </summary>
    [Description("人民币价格(单位分)")]
    public Int32 RMBNum { get; private set; }
    /// <summary>
    /// 获得积分
    /// </summary>
    [Description("获得积分")]
    public Int32 ConsumeScore { get; private set; }
    /// <summary>
    /// 价格显示字符串
    /// </summary>
    [Description("价格显示字符串")]
    public String DisplayPriceKey { get; private set; }
    
    public Price()
    {
    }
    
    public static Int32 PID { get { return 0; } }
    
    /// <summary>
    /// Standard deserializer
    /// </summary>
    public static Price Deserialize(Stream stream)
    {
      var instance = new Price();
      Deserialize(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Standard deserializer
    /// </summary>
    public static Price DeserializeLengthDelimited(Stream stream)
    {
      // Expects a varint length before the row, as written by SerializeLengthDelimited.
      var instance = new Price();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    

    /// <summary>
    /// Standard deserializer
    /// </summary>
    public static Price DeserializeLength(Stream stream, int length)
    {
      var instance = new Price();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    /// <summary>
    /// Standard byte[] deserializer
    /// </summary>
    public static Price Deserialize(byte[] buffer)
    {
      var instance = new Price();
      // The whole buffer is parsed as one row, because the stream overload stops only at end of
      // stream.
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Standard byte[] deserializer
    /// </summary>
    public static Price Deserialize(byte[] buffer, Price instance)
    {
      // Fills the given instance. String properties missing from the buffer keep whatever the
      // instance held before.
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static Price Deserialize(Stream stream, Price instance)
    {
      // Only the numeric and enum properties are reset here, not the four strings. A reused
      // instance can therefore keep a string from an earlier row when the new data leaves that
      // field out.
      instance.ID = 0;
      instance.CurrencyType = CurrencyType.CurrencyTypeFree;
      instance.TargetID = 0;
      instance.Num = 0;
      instance.USDNum = 0;
      instance.RMBNum = 0;
      instance.ConsumeScore = 0;
      while(true)
      {
        // Reaching end of stream between fields is the only normal exit from this overload.
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        // Each case byte is field number times 8 plus wire type. 8 and 40 to 80 in steps of 8 are
        // fields 1 and 5 to 10 as varints. 18, 26, 34 and 90 are fields 2, 3, 4 and 11 as
        // length-delimited strings.
        switch(keyByte)
        {
          default:
          {
            // Any other byte begins a key that may span several bytes. Field 0 is rejected, and
            // any other unknown field is skipped by wire type, so extra columns in the data do not
            // break parsing.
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
            // Casting the varint to int keeps its low 32 bits. A negative ID that Serialize wrote
            // as a sign-extended 64-bit pattern therefore reads back as the same negative number.
            instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 18:
          {
            instance.ProductIDForDefault = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 26:
          {
            instance.ProductIDForAndroid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 34:
          {
            instance.ProductNameKey = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 40:
          {
            // The number is cast to the enum without a range check, so a value with no named
            // member is kept as its raw number.
            instance.CurrencyType = (HotfixProject.Table.CurrencyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 48:
          {
            instance.TargetID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 56:
          {
            instance.Num = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 64:
          {
            instance.USDNum = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 72:
          {
            instance.RMBNum = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 80:
          {
            instance.ConsumeScore = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 90:
          {
            instance.DisplayPriceKey = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
        }
      }
      
      return instance;
    }

    public static Price DeserializeLengthDelimited(Stream stream, Price instance)
    {
      instance.ID = 0;
      instance.CurrencyType = CurrencyType.CurrencyTypeFree;
      instance.TargetID = 0;
      instance.Num = 0;
      instance.USDNum = 0;
      instance.RMBNum = 0;
      instance.ConsumeScore = 0;
      // The limit is counted from the position after the prefix. A prefix of 20 read at position 0
      // takes one byte, so the loop stops at 1 + 20 = 21. The stream must support Position.
      long length = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      long limit = stream.Position + length;
      while(true)
      {
        // Ending exactly on the limit finishes the row. Overshooting means the last field ran past
        // the declared length, and the row is rejected.
        if(stream.Position >= limit)
        {
          if(stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Running out of bytes inside a declared length is an error here, unlike in the unbounded
        // overload.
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
            instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 18:
          {
            instance.ProductIDForDefault = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 26:
          {
            instance.ProductIDForAndroid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 34:
          {
            instance.ProductNameKey = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 40:
          {
            instance.CurrencyType = (HotfixProject.Table.CurrencyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 48:
          {
            instance.TargetID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 56:
          {
            instance.Num = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 64:
          {
            instance.USDNum = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 72:
          {
            instance.RMBNum = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 80:
          {
            instance.ConsumeScore = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 90:
          {
            instance.DisplayPriceKey = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
        }
      }
      
      return instance;
    }
    

    public static Price DeserializeLength(Stream stream, int length, Price instance)
    {
      instance.ID = 0;
      instance.CurrencyType = CurrencyType.CurrencyTypeFree;
      instance.TargetID = 0;
      instance.Num = 0;
      instance.USDNum = 0;
      instance.RMBNum = 0;
      instance.ConsumeScore = 0;
      // Uses the same bounds as the length-delimited reader, but the byte count is supplied by the
      // caller rather than read from the stream.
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
            instance.ID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 18:
          {
            instance.ProductIDForDefault = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 26:
          {
            instance.ProductIDForAndroid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 34:
          {
            instance.ProductNameKey = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 40:
          {
            instance.CurrencyType = (HotfixProject.Table.CurrencyType)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 48:
          {
            instance.TargetID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 56:
          {
            instance.Num = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 64:
          {
            instance.USDNum = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 72:
          {
            instance.RMBNum = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 80:
          {
            instance.ConsumeScore = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 90:
          {
            instance.DisplayPriceKey = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
        }
      }
      
      return instance;
    }

    public static void Serialize(Stream stream, Price instance)
    {
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      
      // Numeric fields are written even when zero, so every serialized row carries fields 1 and 5
      // to 10.
      stream.WriteByte(8);
      // Casting a negative int to UInt64 sign-extends it, so -1 is written as a ten-byte varint.
      // Readers recover the original value through their int cast.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (UInt64)instance.ID);
      // A null string is left out, and readers then leave the property as it was. An empty string
      // is still written, as a zero-length field.
      if(instance.ProductIDForDefault != null)
      {
        
        stream.WriteByte(18);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.ProductIDForDefault));
      }
      if(instance.ProductIDForAndroid != null)
      {
        
        stream.WriteByte(26);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.ProductIDForAndroid));
      }
      if(instance.ProductNameKey != null)
      {
        
        stream.WriteByte(34);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.ProductNameKey));
      }
      
      stream.WriteByte(40);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (UInt64)instance.CurrencyType);
      
      stream.WriteByte(48);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (UInt64)instance.TargetID);
      
      stream.WriteByte(56);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (UInt64)instance.Num);
      
      stream.WriteByte(64);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (UInt64)instance.USDNum);
      
      stream.WriteByte(72);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (UInt64)instance.RMBNum);
      
      stream.WriteByte(80);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (UInt64)instance.ConsumeScore);
      if(instance.DisplayPriceKey != null)
      {
        
        stream.WriteByte(90);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.DisplayPriceKey));
      }
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    
    public static byte[] SerializeToBytes(Price instance)
    {
      // Serialize writes only this row's fields, so the array holds a bare row with no length
      // prefix.
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public static void SerializeLengthDelimited(Stream stream, Price instance)
    {
      // Serializing into an array first gives the length that must come before the body, so the
      // target stream needs no seeking.
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    
    public string ProductName
    {
      get
      {
        // The lookup runs on every access, and nothing is cached on the row.
        return TableLocalization.Get(ProductNameKey);
      }
    }
    
    public string DisplayPrice
    {
      get
      {
        // Makes the same per-access lookup, using DisplayPriceKey.
        return TableLocalization.Get(DisplayPriceKey);
      }
    }
  }
  
}
