/*
 * Builds the exploration table once for a process-wide singleton and serves its rows by key.
 * Construction loads the ClubExplore TextAsset and decrypts it with AesSecret, since HasAes starts
 * true. It then deserializes a ClubExploreArray, rejects it if TableHash differs from TableTash,
 * and indexes Keys into mKeyIndexMap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotfixProject.Table
{
    public class ClubExploreManager
    {
        private ClubExploreArray mItemArray;
        private static readonly ClubExploreManager msInstance = new ClubExploreManager();
        private const string TableTash = "39C43908F0C6715977FA1288DCC5477E";

        public static ClubExploreManager Instance
        {
            get { return msInstance; }
        }

        Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();

        private bool HasAes = true;

        internal ClubExploreManager()
        {
            TextAsset asset=null;
            // For this class itself the namespace is HotfixProject.Table, which selects the
            // ILTableData folder. If the asset is missing, Resources.Load returns null and reading
            // asset.bytes throws.
            if (string.Compare(this.GetType().Namespace, "HotfixProject.Table") == 0)
            {
                asset = Resources.Load<TextAsset>("ILTableData/ClubExplore");
            }
            else
            {
                asset = Resources.Load<TextAsset>("TableData/ClubExplore");
            }
            var bytes = asset.bytes;
            if (HasAes)
            {
                var key = AesSecret.AESKEY();
                if (string.IsNullOrEmpty(key))
                    throw new Exception("表格数据已加密，请在AesSecret.cs定义密钥");
                bytes = AesSecret.AesDecrypt(bytes, key);
            }

            mItemArray = Table.ClubExploreArray.Deserialize(bytes);

            if (mItemArray.TableHash != TableTash)
                throw new Exception("表格结构与存储数据结构不一致，请检查！！");

            for (var i = 0; i < mItemArray.Keys.Count; i++)
                mKeyIndexMap[mItemArray.Keys[i]] = i;
        }

        public ClubExplore GetItem(int exploresequence)
        {
            long item = exploresequence;
            int index=0;
            // The argument is widened to long and looked up among the table keys; an absent key
            // yields null.
            if(mKeyIndexMap.TryGetValue(item,out index))
                return mItemArray.Items[index];
            return null;
        }

		/// <summary>
		/// Returns the manager's own list, so changes a caller makes are seen by every later
		/// lookup.
		/// </summary>
		public List<ClubExplore> GetAllItem()
        {
            return mItemArray.Items;
        }
    }
}
