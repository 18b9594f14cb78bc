/*
 * Loads a protocol-buffer table of ResonanceLockTime rows and serves them by integer id.
 * ResonanceLockTimeArray reads and writes the wire form, which has a repeated varint key field, a
 * repeated length-delimited row field and a string hash, kept as the Keys and Items lists plus
 * TableHash. ResonanceLockTimeManager is a singleton built during static initialization. It reads
 * a TextAsset from Resources, runs the bytes through AesSecret.AesDecrypt, decodes them, rejects
 * data whose TableHash differs from its constant, and indexes row positions by key. Lookups then
 * go through that index without touching the bytes again.
 */
namespace HotfixProject.Table
{ 
    using System;
    using System.Collections.Generic;
    using SilentOrbit.ProtocolBuffers;

	/// <summary>
	/// Keys and Items are filled independently in stream order, and the manager pairs Keys[i] with
	/// Items[i], so the data must list them in matching order.
	/// </summary>
	public class ResonanceLockTimeArray
	{
		public List<long> Keys { get; private set; }
		
		public List<ResonanceLockTime> Items { get; private set; }
		
		/// <summary>
		/// hash值，验证表结构一致性用
		/// </summary>
		public string TableHash { get; private set; }

        public static int PID { get { return 0; } }
		
		public static ResonanceLockTimeArray Deserialize(System.IO.Stream stream)
		{
			var instance = new ResonanceLockTimeArray();
			Deserialize(stream, instance);
			return instance;
		}
        
		public static ResonanceLockTimeArray DeserializeLengthDelimited(System.IO.Stream stream)
		{
			var instance = new ResonanceLockTimeArray();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ResonanceLockTimeArray DeserializeLength(System.IO.Stream stream, int length)
		{
			var instance = new ResonanceLockTimeArray();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		/// <summary>
		/// Wrapping the buffer in a MemoryStream makes the end of the buffer the end of the read
		/// loop.
		/// </summary>
		public static ResonanceLockTimeArray Deserialize(byte[] buffer)
		{
			var instance = new ResonanceLockTimeArray();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ResonanceLockTimeArray Deserialize(byte[] buffer, ResonanceLockTimeArray instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads until the stream reports end of data, so it consumes everything left in the
		/// stream. The lists are created only when null, so decoding into an instance that already
		/// holds rows appends to them. A repeated hash field leaves the last value.
		/// </summary>
		public static ResonanceLockTimeArray Deserialize(System.IO.Stream stream, ResonanceLockTimeArray instance)
		{ if (instance.Keys == null) instance.Keys = new List<long>(); if (instance.Items == null) instance.Items = new List<ResonanceLockTime>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Single-byte keys follow the protocol-buffer rule tag = (field << 3) | wire type.
				// So 8 is field 1 as a varint, 18 is (2 << 3) | 2, which is field 2
				// length-delimited, and 26 is field 3 length-delimited.
				switch (keyByte)
				{
					
					case 8:
						// A negative long written by Serialize as a 64-bit unsigned varint comes
						// back unchanged through this cast.
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
                        // Each row carries its own length prefix, which the row reader consumes
                        // and stops at, so the outer loop resumes on the next key.
                        instance.Items.Add(ResonanceLockTime.DeserializeLengthDelimited(stream));
                        continue;
                    case 26:
                        instance.TableHash = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        // Any other byte begins an unknown or multi-byte key. ReadKey completes
                        // it, field 0 is rejected as corrupt, and every other field is skipped
                        // according to its wire type.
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
		
	
		public static ResonanceLockTimeArray DeserializeLengthDelimited(System.IO.Stream stream, ResonanceLockTimeArray instance)
		{ if (instance.Keys == null) instance.Keys = new List<long>(); if (instance.Items == null) instance.Items = new List<ResonanceLockTime>();
			// The varint prefix gives the body size, and adding the position after it turns that
			// into an absolute end. For example, a prefix of 5 that leaves the position at 11
			// gives an end of 16.
			long length = (long)ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int keyByte = stream.ReadByte();
				// Running out of bytes before the end position means the message was cut short. In
				// the top-level reader, by contrast, end of stream is the normal stop.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
						instance.Items.Add(ResonanceLockTime.DeserializeLengthDelimited(stream));continue;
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
			// A field that crossed the end position leaves Position past it, and that is reported
			// rather than silently eating into whatever follows.
			if (stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");

			return instance;
		}
		
		public static ResonanceLockTimeArray DeserializeLength(System.IO.Stream stream, int length, ResonanceLockTimeArray instance)
		{ if (instance.Keys == null) instance.Keys = new List<long>(); if (instance.Items == null) instance.Items = new List<ResonanceLockTime>();
			// Works like the length-delimited reader, except that the caller supplies the body
			// length instead of it being read from the stream.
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
						instance.Items.Add(ResonanceLockTime.DeserializeLengthDelimited(stream));continue;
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

		
		public static void Serialize(System.IO.Stream stream, ResonanceLockTimeArray instance)
		{
			// A scratch MemoryStream is borrowed from the library's shared stack and pushed back
			// at the end. Each row is written into it first because the row's length prefix must
			// come before its bytes.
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
					// Clearing the scratch stream for each row keeps one row's bytes out of the
					// next row's length and body.
					msField0.SetLength(0);
					ResonanceLockTime.Serialize(msField0, element);
					uint length = (uint)msField0.Length;
					ProtocolParser.WriteUInt32(stream, length);
					msField0.WriteTo(stream);
				}
			}
            // The hash is written last and only when set. A null hash produces no field, so the
            // manager's hash check would reject the result.
            if (instance.TableHash != null)
            {
                stream.WriteByte(26);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.TableHash));
            }
            ProtocolParser.Stack.Push(msField0);

		}
		
		public static byte[] SerializeToBytes(ResonanceLockTimeArray instance)
		{
			using(var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(System.IO.Stream stream, ResonanceLockTimeArray instance)
		{
			// The body is built in memory first because its varint length must be known before it
			// is written. For example, a 300-byte body gets the prefix bytes 0xAC 0x02.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}

	}

    public class ResonanceLockTimeManager
    {
        ResonanceLockTimeArray mItemArray = null;
		
		
        /// <summary>
        /// The static initializer runs the constructor's loading and checks before Instance first
        /// returns. An exception thrown there reaches callers as a TypeInitializationException.
        /// </summary>
        static readonly ResonanceLockTimeManager msInstance = new ResonanceLockTimeManager();
        public static ResonanceLockTimeManager Instance
        {
            get
            {
                return msInstance;
            }
        }
        /// <summary>
        /// Must equal the TableHash stored in the data, or loading stops with an exception.
        /// </summary>
        const string TableTash = "7E374683706335A9B40FBD26670AB452";
		
        /// <summary>
        /// Maps each key to its position in Keys, and that position is then used as the index into
        /// Items.
        /// </summary>
        Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();

        // true表示读取已加密数据，需要解密
        bool HasAes = true;
        internal ResonanceLockTimeManager()
        {
            UnityEngine.TextAsset itemText = null;
            
            
            if (string.Compare("HotfixProject.Table", "HotfixProject.Table") == 0)
            {
                itemText = UnityEngine.Resources.Load<UnityEngine.TextAsset>("ILTableData/ResonanceLockTime");
            }
            else
            {
                itemText = UnityEngine.Resources.Load<UnityEngine.TextAsset>("TableData/ResonanceLockTime");
            }
            
            // Resources.Load returns null when the asset is missing, which makes this line throw.
            var buff = itemText.bytes;
            if (HasAes)
            {
                string aesKey = AesSecret.AESKEY();
                // A null or empty key stops loading before any decoding is attempted.
                if (string.IsNullOrEmpty(aesKey))
                    throw new Exception("表格数据已加密，请在AesSecret.cs定义密钥");
                // 调用统一解密接口
                buff = AesSecret.AesDecrypt(buff, aesKey);
            }
			
            mItemArray = ResonanceLockTimeArray.Deserialize(buff);
            if (mItemArray.TableHash != TableTash)
                throw new Exception("表格结构与存储数据结构不一致，请检查！！");
            for (int i = 0; i < mItemArray.Keys.Count; ++i)
            {
                // Indexer assignment lets a duplicate key overwrite its earlier entry, so the last
                // row wins. For example, keys 5, 7, 5 map 5 to index 2.
                mKeyIndexMap[mItemArray.Keys[i]] = i;
            }
        }

        public ResonanceLockTime GetItem(int id)
        {
            // The int id widens to long to match the stored keys, and an id that is not in the
            // table yields null rather than an exception.
            long key = id;
            int index = 0;
            if (mKeyIndexMap.TryGetValue(key,out index))
                return mItemArray.Items[index];
            return null;
        }
        public List<ResonanceLockTime> GetAllItem()
        {
            // Returns the manager's own list, not a copy, so changes a caller makes are seen by
            // every later GetItem and GetAllItem.
            return mItemArray.Items;
        }
    }
}
