/*
 * Loads the club configuration table into a singleton built during type initialization and answers
 * lookups by key. The constructor loads a TextAsset from Resources and decrypts it through
 * AesSecret when HasAes is set. It then parses it with ClubConfigArray.Deserialize, checks
 * TableHash against TableTash, and maps each key to its row index in mKeyIndexMap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotfixProject.Table
{
    public class ClubConfigManager
    {
        private ClubConfigArray mItemArray;
        /// <summary>
        /// An exception thrown by the constructor surfaces as a TypeInitializationException on
        /// first use of the type.
        /// </summary>
        private static readonly ClubConfigManager msInstance = new ClubConfigManager();
        private const string TableTash = "B5B2A3A12DD4D983326745F333EC9075";

        public static ClubConfigManager Instance
        {
            get { return msInstance; }
        }

        /// <summary>
        /// Filled by the constructor after its field initializer has run. With duplicate keys the
        /// last index wins: Keys [7, 9, 7] map 7 to 2 and 9 to 1.
        /// </summary>
        Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();

        private bool HasAes = true;

        internal ClubConfigManager()
        {
            TextAsset asset=null;
            if (string.Compare(this.GetType().Namespace, "HotfixProject.Table") == 0)
            {
                asset = Resources.Load<TextAsset>("ILTableData/ClubConfig");
            }
            else
            {
                asset = Resources.Load<TextAsset>("TableData/ClubConfig");
            }
            var bytes = asset.bytes;
            if (HasAes)
            {
                var key = AesSecret.AESKEY();
                if (string.IsNullOrEmpty(key))
                    throw new Exception("表格数据已加密，请在AesSecret.cs定义密钥");
                bytes = AesSecret.AesDecrypt(bytes, key);
            }

            mItemArray = Table.ClubConfigArray.Deserialize(bytes);

            if (mItemArray.TableHash != TableTash)
                throw new Exception("表格结构与存储数据结构不一致，请检查！！");

            for (var i = 0; i < mItemArray.Keys.Count; i++)
                mKeyIndexMap[mItemArray.Keys[i]] = i;
        }

        public ClubConfig GetItem(int id)
        {
            long item = id;
            int index=0;
            // The int id is widened to long to match the keys, and an unknown id returns null
            // instead of throwing.
            if(mKeyIndexMap.TryGetValue(item,out index))
                return mItemArray.Items[index];
            return null;
        }

		public List<ClubConfig> GetAllItem()
        {
            return mItemArray.Items;
        }
    }
}
