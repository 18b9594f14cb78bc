/*
 * Builds, once for the singleton, an in-memory table loaded from a Resources text asset. It
 * decrypts the bytes, parses them into a PersonalInfoCollectSettingArray and requires the parsed
 * hash to equal a fixed constant. It then indexes the row positions by key, and lookups go through
 * that key-to-index map into the parsed Items list.
 */
namespace HotfixProject.Table
{
  using System;
  using System.Collections.Generic;
  using UnityEngine;
  using HotfixProject.Table;

  public class PersonalInfoCollectSettingManager
  {
    
    /// <summary>
    /// 单例
    /// </summary>
    private static readonly PersonalInfoCollectSettingManager msInstance = new PersonalInfoCollectSettingManager(); 
    public static PersonalInfoCollectSettingManager Instance { get
      {
        return msInstance;
      }
    }

    internal PersonalInfoCollectSettingManager()
    {

      TextAsset tableData = null;
      if (0 == string.Compare("HotfixProject.Table", "HotfixProject.Table"))
      {
        tableData = Resources.Load<TextAsset>("ILTableData/PersonalInfoCollectSetting");
      }
      else
      {
        tableData = Resources.Load<TextAsset>("TableData/PersonalInfoCollectSetting");
      }

      // A missing asset leaves tableData null, so construction fails on this line.
      var bytes = tableData.bytes;
      //判断是否开启Aes加密
      if(HasAes)
      {
        var aes = AesSecret.AESKEY();

        if (string.IsNullOrEmpty(aes))
          throw new System.Exception("表格数据已加密，请在AesSecret.cs定义密钥");

        bytes = AesSecret.AesDecrypt(bytes, aes);
      }

      mItemArray = PersonalInfoCollectSettingArray.Deserialize(bytes);

      // Construction fails unless the stored hash text equals the constant exactly, and that
      // includes data with no hash field at all.
      if (mItemArray.TableHash != TableTash)
        throw new System.Exception("表格结构与存储数据结构不一致，请检查！！");
      
      // 填充映射信息
      for (int i = 0; i < mItemArray.Keys.Count; ++i)
        mKeyIndexMap[mItemArray.Keys[i]] = i;
    }
    
    public PersonalInfoCollectSetting GetItem(int id)
    {
      long key = id;
      int index = 0;
      if (mKeyIndexMap.TryGetValue(key, out index))
        return mItemArray.Items[index];
      // An unknown id returns null rather than throwing.
      return null;
    }

    public List<PersonalInfoCollectSetting> GetAllItem()
    {
      // Returns the live list, so changes made by callers show up in every later lookup.
      return mItemArray.Items;
    }

    private const string TableTash = "FD0BC80CE90A6C698B2588463B048E6F";
    private PersonalInfoCollectSettingArray mItemArray;
    Dictionary<long, int> mKeyIndexMap = new Dictionary<long, int>();
    private bool HasAes = true;
  }
}
