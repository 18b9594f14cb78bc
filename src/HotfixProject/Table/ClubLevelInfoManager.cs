/*
 * Loads the club level table once from a Unity resource, decrypts and parses it, and answers
 * lookups by level. The constructor decrypts with AesSecret, checks the table hash, and then
 * indexes Keys so that GetItem can return the matching row from Items.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace HotfixProject.Table
{
	public class ClubLevelInfoManager
	{
		public static ClubLevelInfoManager Instance { get {return msInstance;} }	
		private static readonly ClubLevelInfoManager msInstance = new ClubLevelInfoManager();
		
		private ClubLevelInfoArray mItemArray;
		private Dictionary<long,int> mKeyIndexMap = new Dictionary<long,int>();
		
		
		private const string TableTash = "38F1234BF550643158D0BFD4C6F651C9";
		
		bool HasAes = true;
		internal ClubLevelInfoManager()
		{
			TextAsset textAsset = null;
			// Both strings are the same literal, so the ILTableData path is the one loaded.
			if (string.Compare("HotfixProject.Table", "HotfixProject.Table") == 0)
			{
				textAsset = Resources.Load<TextAsset>("ILTableData/ClubLevelInfo");
			}
			else
			{
				textAsset = Resources.Load<TextAsset>("TableData/ClubLevelInfo");
			}

			byte[] buffer = textAsset.bytes;
		    if(HasAes)
		    {
		        string aesKey = global::AesSecret.AESKEY();
		        if(string.IsNullOrEmpty(aesKey))
		            throw new Exception("表格数据已加密，请在AesSecret.cs定义密钥");
		            
		        buffer = global::AesSecret.AesDecrypt(buffer,aesKey);
		    }

            mItemArray = ClubLevelInfoArray.Deserialize(buffer);
			// A mismatch means the stored data does not fit this table layout, so loading stops
			// with an exception.
			if(mItemArray.TableHash != TableTash)
				throw new Exception("表格结构与存储数据结构不一致，请检查！！");
			// If a key appears twice, it keeps the index of its last occurrence.
			for(int i=0; i<mItemArray.Keys.Count; ++i)
				mKeyIndexMap[mItemArray.Keys[i]] = i;
		}

		public ClubLevelInfo GetItem(int clublevel)
		{
			long lKey = clublevel;
			int idx = 0;
			// Returns null for a level that is not in the table.
			if(mKeyIndexMap.TryGetValue(lKey, out idx))
				return mItemArray.Items[idx];
			else
				return null;
		}
		
		/// <summary>
		/// Returns the manager's own list rather than a copy, so callers share it.
		/// </summary>
		public List<ClubLevelInfo> GetAllItem()
		{
			return mItemArray.Items;
		}
	}
}
