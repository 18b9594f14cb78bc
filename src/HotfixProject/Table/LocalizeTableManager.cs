/*
 * Loads the localization table once into a shared instance and looks up rows by ID. The
 * constructor reads bytes from Resources, decrypts them with AesSecret and deserializes a
 * LocalizeTableArray. It then checks the hash and maps each ID to its position for GetItem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using HotfixProject.Table;


namespace HotfixProject.Table
{
    public class LocalizeTableManager
    {
        private LocalizeTableArray mItemArray;

        private const string TableTash = "BEB0ED9903E1863C6765B6C9E8AB04F9";

        public static LocalizeTableManager Instance
        {
            get
            {
                return msInstance;
            }
        }
        private static readonly LocalizeTableManager msInstance = new LocalizeTableManager();

        //根据ID做Key的索引
        private Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();
        internal LocalizeTableManager()
        {
            TextAsset textAsset = null;
            // The two literals are equal, so the ILTableData path is always the one loaded.
            if (("HotfixProject.Table") == "HotfixProject.Table")
            {
                textAsset = Resources.Load<TextAsset>("ILTableData/LocalizeTable");
            }
            else
            {
                textAsset = Resources.Load<TextAsset>("TableData/LocalizeTable");
            }
            var buffer = textAsset.bytes;

            // HasAes is declared below, but its initializer runs before this constructor body, so
            // it is already true here.
            if (HasAes)
            {
                string key = AesSecret.AESKEY();
                if (string.IsNullOrEmpty(key))
                    throw new Exception("表格数据已加密，请在AesSecret.cs定义密钥");


                buffer = AesSecret.AesDecrypt(buffer, key);
            }

            mItemArray = LocalizeTableArray.Deserialize(buffer);

            // A mismatch means the data was written for a different row layout, so loading stops.
            // Exceptions here surface as TypeInitializationException when Instance is first read.
            if (mItemArray.TableHash != TableTash)
                throw new Exception("表格结构与存储数据结构不一致，请检查！！");

            //初始化索引字典
            for (int i = 0; i < mItemArray.Keys.Count; i++)
            {
                // A repeated ID keeps its last position.
                mKeyIndexMap[mItemArray.Keys[i]] = i;
            }
        }

        //数据是否已加密
        private bool HasAes = true;

        public LocalizeTable GetItem(long id)
        {
            long key = (long)id;
            int index = 0;
            if (mKeyIndexMap.TryGetValue(key, out index))
                return mItemArray.Items[index];
            else
                return null;
        }

        //获取全部数据
        public List<LocalizeTable> GetAllItem()
        {
            return mItemArray.Items;
        }
    }
}
