/*
 * Loads a keyed table of ResonanceCrystalExpConfig rows once and serves rows by key.
 * ResonanceCrystalExpConfigArray is the table container: it decodes a message of repeated varint
 * keys, repeated length-delimited rows and a hash string, and it can write the same form back.
 * ResonanceCrystalExpConfigManager is a singleton whose constructor loads the table resource,
 * decrypts it, checks the stored hash against a compiled-in constant, and maps each key to its
 * position. Lookups rely on Keys and Items being parallel lists, so the key at position i belongs
 * to the row at position i.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SilentOrbit.ProtocolBuffers;
using System.Text;
using UnityEngine;

namespace HotfixProject.Table
{
	public class ResonanceCrystalExpConfigArray
	{
		public static int PID { get { return 0; } }

		public static ResonanceCrystalExpConfigArray Deserialize(Stream stream)
		{
			ResonanceCrystalExpConfigArray instance = new ResonanceCrystalExpConfigArray();
			Deserialize(stream, instance);
			return instance;
		}

		public static ResonanceCrystalExpConfigArray DeserializeLengthDelimited(Stream stream)
		{
			ResonanceCrystalExpConfigArray instance = new ResonanceCrystalExpConfigArray();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ResonanceCrystalExpConfigArray DeserializeLength(Stream stream, int length)
		{
			ResonanceCrystalExpConfigArray instance = new ResonanceCrystalExpConfigArray();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		public static ResonanceCrystalExpConfigArray Deserialize(byte[] buffer)
		{
			var instance = new ResonanceCrystalExpConfigArray();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ResonanceCrystalExpConfigArray Deserialize(byte[] buffer, ResonanceCrystalExpConfigArray instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ResonanceCrystalExpConfigArray Deserialize(Stream stream, ResonanceCrystalExpConfigArray instance)
		{
			// Lists are created only when missing, so a reused instance gets new entries appended
			// after its existing ones.
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ResonanceCrystalExpConfig>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				{
					break;
				}
				switch (keyByte)
				{
					// Tag 8 is field 1 as a varint; a repeated field carries one tag per value, so
					// each occurrence adds one key.
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						break;
					// Tag 18 is field 2 with wire type 2 (2<<3 | 2): each row is its own
					// length-prefixed sub-message, and the row's bounded reader stops exactly at
					// that row's end.
					case 18:
						instance.Items.Add(ResonanceCrystalExpConfig.DeserializeLengthDelimited(stream));
						break;
					// Tag 26 is field 3 with wire type 2, a length-prefixed string; if it appears
					// more than once, the last value wins.
					case 26:
						instance.TableHash = ProtocolParser.ReadString(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						break;
				}
			}
			return instance;
		}

		public static ResonanceCrystalExpConfigArray DeserializeLengthDelimited(Stream stream, ResonanceCrystalExpConfigArray instance)
		{
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ResonanceCrystalExpConfig>();
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			// Same field handling as the unbounded read, but stops at the prefixed end offset and
			// rejects data that ends early or overshoots.
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Keys.Add((long)ProtocolParser.ReadUInt64(stream));
						break;
					case 18:
						instance.Items.Add(ResonanceCrystalExpConfig.DeserializeLengthDelimited(stream));
						break;
					case 26:
						instance.TableHash = ProtocolParser.ReadString(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						break;
				}
			}
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static ResonanceCrystalExpConfigArray DeserializeLength(Stream stream, int length, ResonanceCrystalExpConfigArray instance)
		{
			if (instance.Keys == null)
				instance.Keys = new List<long>();
			if (instance.Items == null)
				instance.Items = new List<ResonanceCrystalExpConfig>();
			// The caller supplies the body length, so the end offset is computed without reading a
			// prefix.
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
						break;
					case 18:
						instance.Items.Add(ResonanceCrystalExpConfig.DeserializeLengthDelimited(stream));
						break;
					case 26:
						instance.TableHash = ProtocolParser.ReadString(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						break;
				}
			}
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static void Serialize(Stream stream, ResonanceCrystalExpConfigArray instance)
		{
			// msField is a MemoryStream borrowed from ProtocolParser's shared stack and pushed
			// back at the end, and it is reused as scratch space for every row.
			var msField = ProtocolParser.Stack.Pop();
			if (instance.Keys != null)
			{
				foreach (var i in instance.Keys)
				{
					stream.WriteByte(8);
					ProtocolParser.WriteUInt64(stream, (ulong)i);
				}
			}
			if (instance.Items != null)
			{
				foreach (var i in instance.Items)
				{
					stream.WriteByte(18);
					// The scratch stream is emptied before each row, so its Length is exactly that
					// row's size, which is written as the length prefix before its bytes are
					// copied out.
					msField.SetLength(0);
					ResonanceCrystalExpConfig.Serialize(msField, i);
					uint length = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, length);
					msField.WriteTo(stream);
				}
			}
			// A null hash writes no field 3, and reading such data into a fresh instance leaves
			// TableHash null.
			if (instance.TableHash != null)
			{
				stream.WriteByte(26);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.TableHash));
			}
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(ResonanceCrystalExpConfigArray instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, ResonanceCrystalExpConfigArray instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		public List<long> Keys { get; private set; }
		public List<ResonanceCrystalExpConfig> Items { get; private set; }
		public string TableHash { get; private set; }
	}
	/// <summary>
	/// Instance comes from a static field initializer, so the constructor runs once when the type
	/// is first used, and a failure there surfaces as a TypeInitializationException.
	/// </summary>
	public class ResonanceCrystalExpConfigManager
	{

		public static ResonanceCrystalExpConfigManager Instance
		{
			get
			{
				return msInstance;
			}
		}

		/// <summary>
		/// Filled once by the constructor; GetItem indexes into its Items, and GetAllItem returns
		/// that same list.
		/// </summary>
		ResonanceCrystalExpConfigArray mItemArray;

		/// <summary>
		/// Compared with the hash string stored in the loaded table data; the constructor rejects
		/// data whose hash differs.
		/// </summary>
		private const string TableTash = "4522114E2EC7186D28F73CCBD5F4A01D";

		/// <summary>
		/// Maps each value in Keys to its index, which is then used to index Items.
		/// </summary>
		private Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();

		private static readonly ResonanceCrystalExpConfigManager msInstance = new ResonanceCrystalExpConfigManager();

		/// <summary>
		/// When true, the loaded bytes are decrypted with AesSecret before parsing.
		/// </summary>
		bool HasAes = true;

		internal ResonanceCrystalExpConfigManager()
		{
			TextAsset ta = null;
			// The type's namespace here is exactly HotfixProject.Table, so the comparison returns
			// 0 and the ILTableData resource path is the one loaded.
			if (string.Compare(typeof(ResonanceCrystalExpConfigArray).Namespace, "HotfixProject.Table") == 0)
			{
				ta = Resources.Load<TextAsset>("ILTableData/ResonanceCrystalExpConfig");
			}
			else
			{
				ta = Resources.Load<TextAsset>("TableData/ResonanceCrystalExpConfig");
			}
			byte[] bytesData = ta.bytes;
			if (HasAes)
			{
				// A null or empty key is rejected with an exception before any decryption is
				// attempted.
				string key = AesSecret.AESKEY();
				if (string.IsNullOrEmpty(key))
					throw new System.Exception("表格数据已加密，请在AesSecret.cs定义密钥");
				bytesData = AesSecret.AesDecrypt(bytesData, key);
			}
			// The whole buffer is one message, so the unbounded reader is used and stops at the
			// end of the decrypted bytes.
			mItemArray = ResonanceCrystalExpConfigArray.Deserialize(bytesData);
			if (mItemArray.TableHash != TableTash)
				throw new System.Exception("表格结构与存储数据结构不一致，请检查！！");
			// Assigning through the indexer instead of calling Add means a duplicate key does not
			// throw: its later position replaces the earlier one.
			for (int i = 0; i < mItemArray.Keys.Count; ++i)
				mKeyIndexMap[mItemArray.Keys[i]] = i;
		}

		public ResonanceCrystalExpConfig GetItem(int resonancelevel)
		{
			// The int argument is widened to long to match the map's key type.
			long key = resonancelevel;
			int index = 0;
			if (mKeyIndexMap.TryGetValue(key, out index))
				return mItemArray.Items[index];
			// A key with no row gives null rather than an exception, so callers must check the
			// result.
			return null;
		}

		public List<ResonanceCrystalExpConfig> GetAllItem()
		{
			// Returns the manager's own list, not a copy, so a caller's changes are seen by every
			// later lookup.
			return mItemArray.Items;
		}
	}
}
