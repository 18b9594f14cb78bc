// 警告：该代码由工具自动生成，此代码的修改可能会丢失

using System.Collections.Generic;
using GALBENO.Core;
using UnityEngine;

namespace HotfixProject.Table
{
    /// <summary>
    /// Loads the whole FunctionUnlock table once, when Instance is first used, and indexes its rows
    /// by key.
    /// </summary>
    public class FunctionUnlockManager
    {
        private FunctionUnlockArray mItemArray;
        private Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();
        private bool HasAes = true;
        private const string TableTash = "26206B217460468C2AC5D84B9CDFDFFC";
        internal FunctionUnlockManager()
        {

            TextAsset res = null;
            // This class itself always loads ILTableData/FunctionUnlock; only a subclass in
            // another namespace takes the TableData branch.
            if (this.GetType().Namespace.CompareTo("HotfixProject.Table") == 0)
            {
                res = Resources.Load<TextAsset>("ILTableData/FunctionUnlock");
            }
            else
            {
                res = Resources.Load<TextAsset>("TableData/FunctionUnlock");
            }
            byte[] buffer = res.bytes;
            // HasAes is true, so the asset bytes always go through AesSecret.AesDecrypt. An empty
            // key from AESKEY stops loading with an exception.
            if (HasAes)
            {
                string aesKey = AesSecret.AESKEY();
                if (string.IsNullOrEmpty(aesKey))
                    throw new System.Exception("表格数据已加密，请在AesSecret.cs定义密钥");
                buffer = AesSecret.AesDecrypt(buffer, aesKey);
            }
            mItemArray = FunctionUnlockArray.Deserialize(buffer);
            // The stored hash must equal TableTash exactly, or the data is rejected.
            if (mItemArray.TableHash != TableTash)
                throw new System.Exception($"表格结构与存储数据结构不一致，请检查！！");
            // If a key appears twice, the index of its last occurrence wins.
            for (int i = 0; i < mItemArray.Keys.Count; ++i)
                mKeyIndexMap[this.mItemArray.Keys[i]] = i;
        }
        public FunctionUnlock GetItem(UnlockFunction type)
        {
            // The enum value widened to long is the lookup key, so an enum value of 7 finds the
            // row whose key is 7. An unknown value returns null.
            long key = (int)type;
            int index = 0;
            if (mKeyIndexMap.TryGetValue(key, out index))
                return mItemArray.Items[index];
            else
                return null;
        }
        public List<FunctionUnlock> GetAllItem()
        {
            // Returns the live list, so any change the caller makes affects later lookups.
            return mItemArray.Items;
        }

        public static FunctionUnlockManager Instance
        {
            get
            {
                return msInstance;
            }
        }
        /// <summary>
        /// Built during type initialization. An exception in the constructor surfaces as
        /// TypeInitializationException on first access to Instance.
        /// </summary>
        private static readonly FunctionUnlockManager msInstance = new FunctionUnlockManager();
    }

    public class TableLocalization
    {
        public static string defaultLanguage = "schinese";
        public static string fallbackLanguage = "schinese";

        public static string Get(string key)
        {
            bool succeed;
            return Get(key, out succeed, true);
        }

        public static string Get(string key, out bool succeed, bool showErrorLog)
        {
            string res = GetByLanguage(key, defaultLanguage, out succeed, showErrorLog);

            // Both languages default to schinese, so unless one is changed the fallback repeats
            // the same lookup. succeed reports the last lookup made.
            return string.IsNullOrEmpty(res) ? GetByLanguage(key, fallbackLanguage, out succeed, showErrorLog) : res;
        }

        public static string GetByLanguage(string key, string language, out bool succeed, bool showErrorLog)
        {
            succeed = false;

            // An empty key returns an empty string and logs no warning.
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            // Rows are found by the value CommonUtility.Crc32.Compute gives for the key text.
            var table = LocalizeTableManager.Instance.GetItem(CommonUtility.Crc32.Compute(key));
            if (table != null)
            {
                switch (language)
                {
                    case "schinese":
                        succeed = true;
                        return table.schinese;
                    case "tchinese":
                        succeed = true;
                        return table.tchinese;
                    // Any other language returns an empty string with succeed false and no
                    // warning.
                    default:
                        return string.Empty;
                }
            }
            if (showErrorLog)
                Debug.LogWarning(string.Format("Key: {0} is missing in Localization Table", key));
            return string.Empty;
        }
    }
}
