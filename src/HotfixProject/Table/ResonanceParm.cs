/*
 * Defines a row type, ResonanceParm, with an id, a description string, an amount and an item id,
 * and a table wrapper that holds rows with their keys and a structure hash. Both can read and
 * write the protocol-buffer wire form. ResonanceParmManager is a singleton whose construction
 * loads a TextAsset from Resources, runs its bytes through AesSecret.AesDecrypt, decodes the table
 * and refuses it when the stored hash differs from its constant. It then builds a key-to-position
 * index, through which GetItem resolves ids. The wrapper decodes each row with ResonanceParm's
 * length-delimited reader as it meets one.
 */
namespace HotfixProject.Table
{ 
    using System;
    using System.Collections.Generic;
    using SilentOrbit.ProtocolBuffers;
	using System.ComponentModel;

	/// <summary>
	///共鸣功能价格
	/// </summary>
	public class ResonanceParm
	{
        /// <summary>
        ///编号
        /// </summary>
		[global::System.ComponentModel.Description("编号")]
		public int ID { get; private set; }

        /// <summary>
        ///共鸣功能
        /// </summary>
		[global::System.ComponentModel.Description("功能")]
		public string FunctionDesc { get; private set; }

        /// <summary>
        ///价格
        /// </summary>
		[global::System.ComponentModel.Description("价格")]
		public int Amount { get; private set; }

        /// <summary>
        ///道具ID
        /// </summary>
		[global::System.ComponentModel.Description("道具ID")]
		public int ItemID { get; private set; }

        public static int PID { get { return 0; } }
		
		public static ResonanceParm Deserialize(System.IO.Stream stream)
		{
			var instance = new ResonanceParm();
			Deserialize(stream, instance);
			return instance;
		}
        
		public static ResonanceParm DeserializeLengthDelimited(System.IO.Stream stream)
		{
			var instance = new ResonanceParm();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ResonanceParm DeserializeLength(System.IO.Stream stream, int length)
		{
			var instance = new ResonanceParm();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ResonanceParm Deserialize(byte[] buffer)
		{
			var instance = new ResonanceParm();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ResonanceParm Deserialize(byte[] buffer, ResonanceParm instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads until the stream ends, so the stream must hold this row alone. The numeric fields
		/// are reset to 0 first, so an absent field reads as 0. FunctionDesc is not reset, so when
		/// it is absent it keeps its prior value, which is null on a new instance.
		/// </summary>
		public static ResonanceParm Deserialize(System.IO.Stream stream, ResonanceParm instance)
		{
			instance.ID = 0;
			instance.Amount = 0;
			instance.ItemID = 0;
            while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// The tags are 8 for field 1 (ID) as a varint, 18 for field 2 (FunctionDesc)
				// length-delimited, 24 = (3 << 3) | 0 for field 3 (Amount) as a varint, and 32 for
				// field 4 (ItemID) as a varint.
				switch (keyByte)
				{
					
					case 8:
						// Casting the 64-bit varint to int keeps its low 32 bits, which restores
						// negatives written by Serialize. For example, -1 is sent as
						// 0xFFFFFFFFFFFFFFFF and reads back as -1.
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.FunctionDesc = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.ItemID = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// An unrecognised byte is completed into a full key. Field 0 is treated as
						// corruption, and any other field is skipped by its wire type so the loop
						// stays aligned.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							default:
								if (key.Field == 0)
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
			

			return instance;
		}
		
	
		public static ResonanceParm DeserializeLengthDelimited(System.IO.Stream stream, ResonanceParm instance)
		{
			instance.ID = 0;
			instance.Amount = 0;
			instance.ItemID = 0;
			// The prefix is the body length, and adding the current position gives the absolute
			// end. For example, a prefix of 12 that leaves the position at 40 gives an end of 52.
			long length = (long)ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int keyByte = stream.ReadByte();
				// Inside a delimited body, reaching the end of the stream means the data is
				// truncated, so it throws instead of returning a partial row.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					
					case 8:
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.FunctionDesc = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.ItemID = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							default:
								if (key.Field == 0)
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
				
				}
			}
			// A value that ran past the end leaves Position beyond the limit, and this check turns
			// that into an error.
			if (stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");

			return instance;
		}
		
		public static ResonanceParm DeserializeLength(System.IO.Stream stream, int length, ResonanceParm instance)
		{
			instance.ID = 0;
			instance.Amount = 0;
			instance.ItemID = 0;
			// Same loop as the delimited reader, but the caller supplies the body length instead
			// of it being read from the stream.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					
					case 8:
						instance.ID = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.FunctionDesc = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.ItemID = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							default:
								if (key.Field == 0)
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
			
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
				
			return instance;
		}

		
		public static void Serialize(System.IO.Stream stream, ResonanceParm instance)
		{
			var msField0 = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// ID, Amount and ItemID are always written, even when 0, while FunctionDesc is written
			// only when not null. The fields go out in tag order.
			stream.WriteByte(8);
			// Widening the int to ulong sign-extends it, so a negative value takes a full ten-byte
			// varint.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ID);
            if (instance.FunctionDesc != null)
            {
                stream.WriteByte(18);
                // The UTF-8 byte count, not the character count, becomes the field's length, which
                // ReadString uses to read it back.
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.FunctionDesc));
            }
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Amount);
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ItemID);
			ProtocolParser.Stack.Push(msField0);

		}
		
		public static byte[] SerializeToBytes(ResonanceParm instance)
		{
			using(var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(System.IO.Stream stream, ResonanceParm instance)
		{
			// The row is first serialized whole so its varint length can be written before the
			// bytes. For example, a 10-byte row gets the single prefix byte 0x0A.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}

	}
	
	/// <summary>
	/// Keys and Items are filled in stream order, and the manager pairs Keys[i] with Items[i], so
	/// both must be written in matching order.
	/// </summary>
	public class ResonanceParmArray
	{
        public List<long> Keys { get; private set; }
		public List<ResonanceParm> Items { get; private set; }
		
		/// <summary>
		/// hash值，验证表结构一致性用
		/// </summary>
		public string TableHash { get; private set; }

        public static int PID { get { return 0; } }
		
		public static ResonanceParmArray Deserialize(System.IO.Stream stream)
		{
			var instance = new ResonanceParmArray();
			Deserialize(stream, instance);
			return instance;
		}
        
		public static ResonanceParmArray DeserializeLengthDelimited(System.IO.Stream stream)
		{
			var instance = new ResonanceParmArray();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ResonanceParmArray DeserializeLength(System.IO.Stream stream, int length)
		{
			var instance = new ResonanceParmArray();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ResonanceParmArray Deserialize(byte[] buffer)
		{
			var instance = new ResonanceParmArray();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ResonanceParmArray Deserialize(byte[] buffer, ResonanceParmArray instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Consumes the stream to its end. The lists are created only when null, so reading into an
		/// already filled instance appends, and a later hash field replaces an earlier one.
		/// </summary>
		public static ResonanceParmArray Deserialize(System.IO.Stream stream, ResonanceParmArray instance)
		{ if (instance.Keys == null) instance.Keys = new List<long>(); if (instance.Items == null) instance.Items = new List<ResonanceParm>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Tag 8 carries a varint key, 18 a length-prefixed row, and 26 the table hash
				// string, following (field << 3) | wire type.
				switch (keyByte)
				{
					
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
                        // Each row is bounded by its own prefix, so unknown fields skipped inside
                        // a row cannot misalign this outer loop.
                        instance.Items.Add(ResonanceParm.DeserializeLengthDelimited(stream));
                        continue;
                    case 26:
                        instance.TableHash = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field == 0)
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
				}
			}
			

			return instance;
		}
		
	
		public static ResonanceParmArray DeserializeLengthDelimited(System.IO.Stream stream, ResonanceParmArray instance)
		{ if (instance.Keys == null) instance.Keys = new List<long>(); if (instance.Items == null) instance.Items = new List<ResonanceParm>();
			// The prefix becomes an absolute end position, which bounds the loop and the check
			// after it.
			long length = (long)ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int keyByte = stream.ReadByte();
				// End of stream before the end position means the message is truncated.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
						instance.Items.Add(ResonanceParm.DeserializeLengthDelimited(stream));continue;
                    case 26:
                        instance.TableHash = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field == 0)
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
				
				}
			}
			// A field that overran the declared end is reported rather than accepted.
			if (stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");

			return instance;
		}
		
		public static ResonanceParmArray DeserializeLength(System.IO.Stream stream, int length, ResonanceParmArray instance)
		{ if (instance.Keys == null) instance.Keys = new List<long>(); if (instance.Items == null) instance.Items = new List<ResonanceParm>();
			// The caller gives the body length, and the limit is measured from the current
			// position.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
						instance.Items.Add(ResonanceParm.DeserializeLengthDelimited(stream));continue;
                    case 26:
                        instance.TableHash = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field == 0)
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
				}
			}
			
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
				
			return instance;
		}

		
		public static void Serialize(System.IO.Stream stream, ResonanceParmArray instance)
		{
			// A pooled scratch stream holds each row's bytes so their length can be written first.
			// It is returned to the stack once all rows are written.
			var msField0 = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			if (instance.Keys != null)
			{
				foreach (var element in instance.Keys)
				{
					stream.WriteByte(8);
					ProtocolParser.WriteUInt64(stream, (ulong)element);
				}
			}
			if (instance.Items != null)
			{
				foreach(var element in instance.Items)
				{
					stream.WriteByte(18);
					// Resetting the length for each row discards the previous row's bytes before
					// the next row is written.
					msField0.SetLength(0);
					ResonanceParm.Serialize(msField0, element);
					uint length = (uint)msField0.Length;
					ProtocolParser.WriteUInt32(stream, length);
					msField0.WriteTo(stream);
				}
			}
            // The hash goes last and only when not null. Data written without it fails the
            // manager's hash check.
            if (instance.TableHash != null)
            {
                stream.WriteByte(26);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.TableHash));
            }
            ProtocolParser.Stack.Push(msField0);

		}
		
		public static byte[] SerializeToBytes(ResonanceParmArray instance)
		{
			using(var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(System.IO.Stream stream, ResonanceParmArray instance)
		{
			// The whole body is built first so its varint length is known before any byte is
			// written to the stream.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}

	}

    public class ResonanceParmManager
    {
        ResonanceParmArray mItemArray = null;
		
		
        /// <summary>
        /// Built by the static initializer, so loading happens before Instance first returns. A
        /// failure surfaces to callers as a TypeInitializationException.
        /// </summary>
        static readonly ResonanceParmManager msInstance = new ResonanceParmManager();
        public static ResonanceParmManager Instance
        {
            get
            {
                return msInstance;
            }
        }
        /// <summary>
        /// Compared with the TableHash decoded from the data, and any difference aborts
        /// construction.
        /// </summary>
        const string TableTash = "A507B5FBD9B9654CFB6E92FAF0EB9132";
		
        /// <summary>
        /// Maps a key to its index in Keys, and that index is then used to read from Items.
        /// </summary>
        Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();

        // true表示读取已加密数据，需要解密
        bool HasAes = true;
        internal ResonanceParmManager()
        {
            UnityEngine.TextAsset itemText = null;
            
            
            if (string.Compare("HotfixProject.Table", "HotfixProject.Table") == 0)
            {
                itemText = UnityEngine.Resources.Load<UnityEngine.TextAsset>("ILTableData/ResonanceParm");
            }
            else
            {
                itemText = UnityEngine.Resources.Load<UnityEngine.TextAsset>("TableData/ResonanceParm");
            }
            
            // Resources.Load gives null when the asset is missing, so reading its bytes here
            // throws in that case.
            var buff = itemText.bytes;
            if (HasAes)
            {
                string aesKey = AesSecret.AESKEY();
                // Construction stops when no key is available, so undecrypted bytes are never
                // handed to the decoder.
                if (string.IsNullOrEmpty(aesKey))
                    throw new Exception("表格数据已加密，请在AesSecret.cs定义密钥");
                // 调用统一解密接口
                buff = AesSecret.AesDecrypt(buff, aesKey);
            }
			
            mItemArray = ResonanceParmArray.Deserialize(buff);
            if (mItemArray.TableHash != TableTash)
                throw new Exception("表格结构与存储数据结构不一致，请检查！！");
            for (int i = 0; i < mItemArray.Keys.Count; ++i)
            {
                // Assigning through the indexer means a repeated key keeps its last position. For
                // example, keys 3, 4, 3 leave 3 mapped to index 2.
                mKeyIndexMap[mItemArray.Keys[i]] = i;
            }
        }

        public ResonanceParm GetItem(int id)
        {
            // Ids are widened to long to match the keys, and an unknown id returns null.
            long key = id;
            int index = 0;
            if (mKeyIndexMap.TryGetValue(key,out index))
                return mItemArray.Items[index];
            return null;
        }
        public List<ResonanceParm> GetAllItem()
        {
            // The list returned is the one the manager holds, so a caller that edits it changes
            // what later lookups return.
            return mItemArray.Items;
        }
    }
}
