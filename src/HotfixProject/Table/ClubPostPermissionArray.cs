/*
 * Loads one table of ClubPostPermission records and answers lookups by ClubPermission value.
 * ClubPostPermissionArray is the stored form: a repeated varint key list, a repeated nested
 * message list and a hash string, read and written in protocol buffer format with the same three
 * stop rules as the other table records. ClubPostPermissionManager is a single instance built
 * during type initialization. It loads the resource bytes, passes them through AesSecret
 * decryption, deserializes them, checks the stored hash against a constant and builds a map from
 * key to position. Lookups then rely on Keys[i] and Items[i] describing the same record.
 */
namespace HotfixProject.Table
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::System.Text;
	using SilentOrbit.ProtocolBuffers;
	
	public class ClubPostPermissionArray
	{
		public List<long> Keys { get; private set; }
		public List<ClubPostPermission> Items { get; private set; }
		public string TableHash { get; private set; }
	
		public static int PID { get { return 0; } }
	
	
		public static ClubPostPermissionArray Deserialize(Stream stream)
		{
			ClubPostPermissionArray instance = new ClubPostPermissionArray();
			Deserialize(stream, instance);
			return instance;
		}
		
	
		public static ClubPostPermissionArray DeserializeLengthDelimited(Stream stream)
		{
		    ClubPostPermissionArray instance = new ClubPostPermissionArray();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static ClubPostPermissionArray DeserializeLength(Stream stream, int length)
		{
		    ClubPostPermissionArray instance = new ClubPostPermissionArray();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static ClubPostPermissionArray Deserialize(byte[] buffer)
		{
			ClubPostPermissionArray instance = new ClubPostPermissionArray();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static ClubPostPermissionArray Deserialize(byte[] buffer, ClubPostPermissionArray instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// The lists are created only when null, so filling a reused instance appends to what it
		/// already holds. TableHash is not reset and keeps an earlier value if the stream has no
		/// field 3.
		/// </summary>
		public static ClubPostPermissionArray Deserialize(Stream stream, ClubPostPermissionArray instance)
		{
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ClubPostPermission>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) {
					break;
				}
				switch (keyByte)
				{
					// The three keys are decoded as follows: 8 is field 1 as a varint; 18 is field
					// 2, length-delimited, each read as a ClubPostPermission through its prefixed
					// reader; 26 is field 3, length-delimited, read as a string. Each occurrence
					// appends, so stream order sets list order.
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
						instance.Items.Add(ClubPostPermission.DeserializeLengthDelimited(stream));
						continue;
					case 26:
						instance.TableHash = ProtocolParser.ReadString(stream);
						continue;
					default:
						// Other keys are decoded in full. Field 0 is treated as corruption, and
						// the rest are skipped by wire type.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
					    switch (key.Field)
				        {
		                    case 0:
		                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					    }
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			
			return instance;
		}

		
		public static ClubPostPermissionArray DeserializeLengthDelimited(Stream stream, ClubPostPermissionArray instance)
		{
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ClubPostPermission>();
			// Example: a prefix of 20, read with Position then at 3, sets the limit to 23. The
			// check after the loop rejects any element, nested messages included, that ends past
			// 23.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				    throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
						instance.Items.Add(ClubPostPermission.DeserializeLengthDelimited(stream));
						continue;
					case 26:
						instance.TableHash = ProtocolParser.ReadString(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
					    switch (key.Field)
				        {
		                    case 0:
		                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					    }
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");

			
			return instance;
		}
		
		public static ClubPostPermissionArray DeserializeLength(Stream stream, int length, ClubPostPermissionArray instance)
		{
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ClubPostPermission>();
			// The caller gives the length instead of a prefix. A length of 0 reads nothing and
			// leaves the lists as they were.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				    throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						continue;
					case 18:
						instance.Items.Add(ClubPostPermission.DeserializeLengthDelimited(stream));
						continue;
					case 26:
						instance.TableHash = ProtocolParser.ReadString(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
					    switch (key.Field)
				        {
		                    case 0:
		                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					    }
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");

			
			return instance;
		}
	
		/// <summary>
		/// Writes all keys, then all items, then the hash, so a round trip groups fields by number.
		/// A null list or a null hash writes nothing.
		/// </summary>
		public static void Serialize(Stream stream, ClubPostPermissionArray instance)
		{
			// msField is a scratch stream taken from ProtocolParser.Stack and pushed back at the
			// end. Each item is serialized into it first because the item's byte length must be
			// written before its body.
			var msField = ProtocolParser.Stack.Pop ();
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
				foreach (var element in instance.Items)
				{
					stream.WriteByte(18);
					// Clearing the buffer makes each written length cover only the current item,
					// not the bytes of the one before it.
					msField.SetLength (0);
					ClubPostPermission.Serialize(msField, element);
					uint length = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, length);
					msField.WriteTo (stream);
				}

			}

			if (instance.TableHash != null)
			{
				stream.WriteByte(26);
				// The hash is written as its UTF-8 bytes, with the length written by WriteBytes.
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.TableHash));
			}

			ProtocolParser.Stack.Push (msField);
		}
		
		public static byte[] SerializeToBytes(ClubPostPermissionArray instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, ClubPostPermissionArray instance)
		{
			var data = SerializeToBytes (instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	

    /// <summary>
    /// A single shared instance whose constructor runs during type initialization. Any exception it
    /// throws reaches callers of Instance wrapped in TypeInitializationException, and later
    /// accesses fail the same way.
    /// </summary>
    public class ClubPostPermissionManager
    {
        private ClubPostPermissionArray mItemArray;
        private static readonly ClubPostPermissionManager msInstance = new ClubPostPermissionManager();

        public static ClubPostPermissionManager Instance
        {
            get
            {
                 return msInstance;
            }
            
        }

        /// <summary>
        /// Maps a record key to its position in Keys and Items, and is filled once in the
        /// constructor.
        /// </summary>
        private Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();

        /// <summary>
        /// This is always true, so the loaded bytes are always decrypted before parsing.
        /// </summary>
        private bool HasAes = true;

        /// <summary>
        /// Expected TableHash for the loaded table. Data whose stored hash differs fails the check
        /// in the constructor.
        /// </summary>
        private const string TableTash = "E1B39F6C973F67630CA3F03E39640EF5";


        internal ClubPostPermissionManager()
        {
          
            UnityEngine.TextAsset text = null;

            // The class is declared in HotfixProject.Table, so the ILTableData path is the one
            // taken. The TableData path would apply only in another namespace.
            if (this.GetType().Namespace.CompareTo("HotfixProject.Table") == 0)
            {
                 text = UnityEngine.Resources.Load<UnityEngine.TextAsset>("ILTableData/ClubPostPermission");
            }
            else
            {
                text = UnityEngine.Resources.Load<UnityEngine.TextAsset>("TableData/ClubPostPermission");
            }

            // If the resource is missing, text is null and this line throws
            // NullReferenceException.
            var bytes = text.bytes;
            if (HasAes)
            {
                string key = AesSecret.AESKEY();
                // A null or empty key stops loading with an exception before any decryption.
                if (string.IsNullOrEmpty(key))
                    throw new Exception("表格数据已加密，请在AesSecret.cs定义密钥");
                bytes = AesSecret.AesDecrypt(bytes, key);
            }
       
            // The whole decrypted buffer is read as one message, ending at its last byte.
            mItemArray = ClubPostPermissionArray.Deserialize(bytes);

            // A different or absent hash throws, so no lookup runs against data whose layout
            // differs.
            if(mItemArray.TableHash != TableTash)
                throw new Exception("表格结构与存储数据结构不一致，请检查！！");

            // If a key appears twice, the later position wins.
            for (int i = 0; i < mItemArray.Keys.Count; i++)
                mKeyIndexMap[mItemArray.Keys[i]] = i;
        }


        /// <summary>
        /// The enum value is converted through int to long to match the stored keys. A value with
        /// no record returns null rather than throwing.
        /// </summary>
        public ClubPostPermission GetItem(ClubPermission permission)
        {
            long key = (int)permission;

            int index = 0;
            if(mKeyIndexMap.TryGetValue(key, out index))
                return mItemArray.Items[index];
                
            return null;
        }

        /// <summary>
        /// Returns the manager's own list, so changes a caller makes affect every later lookup.
        /// </summary>
        public List<ClubPostPermission> GetAllItem()
        {
            return mItemArray.Items;
        }
        
    }
    }
