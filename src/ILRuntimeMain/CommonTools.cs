/*
 * Shared static helpers for the UI layer. Util covers the club unlock check, avatar and frame
 * sprites from head JSON, red colouring of costs the player cannot afford, last-online text,
 * lookup in name/value metadata, localization that logs missing keys, and emoji and
 * special-character filtering. TranUtil converts points between world, screen and UI-local space
 * through one lazily found camera kept in a static field. ILLog prefixes messages with a coloured
 * tag and sends them to Unity's log, formatting them only when arguments are given.
 */
using UnityEngine;
using UnityEngine.UI;
using QuaviNor.UI;
using ILRuntimeMain;
using LitJson;
using GameLogic;
using pbs;
using HotfixProject.Table;
using I2.Loc;


using System.Text.RegularExpressions;
using System.Collections.Generic;
using QuaviNor;
using GameManager = GameLogic.GameManager;

public class Util
{
    public static bool ClubUnlockCheck(out FunctionUnlock config)
    {
        var player = GameManager.Instance.savedData;
        config = FunctionUnlockManager.Instance.GetItem(UnlockFunction.UF_Club);
        // Returns whether the saved player's unlocked functions contain the type of the club
        // unlock row; config is filled even when the result is false.
        return player.unlockFunctions.Contains((int)config.Type);
    }

    public static void SetHeadAndBoard(string json, Image icon, Image board)
    {
        var headIcon = JSON.Parse(json);
        icon.sprite = QuaviNorConfig.GetAvatarSprite(headIcon["Icon"].AsInt);
        board.sprite = QuaviNorConfig.GetAvatarFrameSprite(headIcon["Frame"].AsInt);

    }

    //钻石不足红字显示
    public static string FormatClr(int cnt)
    {
        var str = "";
        var player = GameManager.Instance.savedData;
        // Wraps the number in a red rich-text tag when the saved diamond count is below it. For
        // example, 50 diamonds with cnt 80 gives "<color=red>80</color>", while an equal balance
        // stays plain.
        if (player.diamond.Value < cnt)
        {
            str = "<color=red>" + cnt.ToString() + "</color>";
        }
        else
        {
            str = cnt.ToString();
        }
        return str;
    }

    public static string FormatClrExt(int cnt, Price price)
    {
        var player = GameManager.Instance.savedData;
        // Only item prices for cassettes or diamonds are checked against a balance. Reputation,
        // HiggsBoson, other items and other currency types fall through to plain text.
        switch (price.CurrencyType)
        {
            case CurrencyType.CurrencyTypeItem:
                if (price.TargetID == GameConfig.Item_Material_Cassette_ID)
                {
                    if (player.cassette.Value < cnt)
                        return "<color=red>" + cnt.ToString() + "</color>";
                }
                else if (price.TargetID == GameConfig.Item_Material_Diamond_ID)
                {
                    if (player.diamond.Value < cnt)
                        return "<color=red>" + cnt.ToString() + "</color>";
                }
                else if (price.TargetID == GameConfig.Item_Material_Reputation_ID || price.TargetID == GameConfig.HiggsBoson)
                {
                }
                break;
        }

        return cnt.ToString();
    }

    //最大活跃时间 显示的文字提示
    public static string GetLastOnLineTime(string lasttime)
    {
        var time = long.Parse(lasttime);
        // Parses the server timestamp and converts it to local time, formats its gap from the
        // current server time, and then appends the translated suffix.
        var str = MethodExtensionGlobal.ToLastOnlineTime(ServerTimeManager.Instance.CurrentServerTime - MethodExtensionGlobal.ServerUTCTimeToLocalTime(time));
        str = str + LocalizationManager.GetTranslation("UI_Window_Before");
        return str;
    }

    //meta 信息
    public static Value GetMetaData(ValuePair[] Meta, string key)
    {
        // Linear scan that returns the value of the first entry whose Name matches key, or null
        // when none does.
        for (int i = 0, max = Meta.Length; i < max; ++i)
        {
            if (string.Compare(Meta[i].Name, key) == 0)
                return Meta[i].Value;
        }
        return null;
    }

    //文本翻译
    public static string GetI2Translation(string I2Key)
    {
        string translatedStr = LocalizationManager.GetTranslation(I2Key);
        // A missing or empty translation gives an empty string and an error log instead of the
        // key.
        if (string.IsNullOrEmpty(translatedStr))
        {
            translatedStr = "";
            ILLog.Error($" I2Key = {I2Key} is Missing ");
        }

        return translatedStr;
    }

    public static string GetI2TranslationExt(string I2Key, params object[] args)
    {
        string translatedStr = LocalizationManager.GetTranslation(I2Key);
        if (string.IsNullOrEmpty(translatedStr))
        {
            translatedStr = "";
            ILLog.Error($" I2Key = {I2Key} is Missing ");
            // Returns before string.Format, so args are never applied to an empty template.
            return translatedStr;
        }
        else
            return string.Format(translatedStr, args);
    }

    public static void ShowTransHint(string I2Key)
    {

        string translatedStr = LocalizationManager.GetTranslation(I2Key);

        // Shows a hint only when a translation exists; otherwise it only logs.
        if (!string.IsNullOrEmpty(translatedStr))
            UIManager.Instance.commonHint.ShowErrorHint(translatedStr);
        else
        {
            ILLog.Error($" I2Key = {I2Key} is Missing ");
        }
    }

    public static void ShowTransHintExt(string I2Key, params object[] args)
    {
        string translatedStr = LocalizationManager.GetTranslation(I2Key);

        if (!string.IsNullOrEmpty(translatedStr))
            UIManager.Instance.commonHint.ShowErrorHint(string.Format(translatedStr, args));
        else
        {
            ILLog.Error($" I2Key = {I2Key} is Missing ");
        }
    }

    //filter emoji
    public static string FilterEmoji(string msg)
    {
        // Removes surrogate, private-use and unassigned characters plus the U+2702–U+27B0 range,
        // one pattern after another. Because \p{Cs} matches each surrogate half, every character
        // outside the Basic Multilingual Plane is removed whole.
        List<string> emojiRangeList = new List<string>()
        {
            @"\p{Cs}",
            @"\p{Co}",
            @"\p{Cn}",
            @"[\u2702-\u27B0]",
        };
        for (int i = 0; i < emojiRangeList.Count; i++)
        {
            msg = Regex.Replace(msg, emojiRangeList[i], "");
        }

        return msg;
    }

    //匹配特殊字符  聊天框检测显示
    public static bool CheckSpecialFilter(string msg)
    {
        char[] filterChar = new char[] { '·', '—', '‘', '’', '“', '”', '…', '、', '。', '《', '》', '『', '』',
        '【', '】', '！', '（', '）', '，', '：', '；', '？', '￥', '|', '#', '$', '^', '*', '(', ')', '+', '{', '}',
        '?', '[', ']', '.', '\\' };

        // True when msg holds any listed character. The list mixes full-width CJK punctuation with
        // ASCII symbols such as '#', '.' and '\\'.
        int num = msg.IndexOfAny(filterChar);
        return !(num == -1);
    }
    //匹配emoji
    public static bool CheckEmojiFilter(string msg)
    {
        // Uses the same four patterns as FilterEmoji, so true means FilterEmoji would change the
        // string.
        List<string> emojiRangeList = new List<string>()
        {
            @"\p{Cs}",
            @"\p{Co}",
            @"\p{Cn}",
            @"[\u2702-\u27B0]",
        };
        for (int i = 0; i < emojiRangeList.Count; i++)
        {
            var isMatch = Regex.IsMatch(msg, emojiRangeList[i]);
            if (isMatch)
                return isMatch;
        }
        return false;
    }
}

public class TranUtil
{
    /// <summary>
    /// Shared by every conversion. While it is null, each call looks it up on the GameObject named
    /// "Camera".
    /// </summary>
    public static Camera UICamera;

    public static bool Transformation_WordToUI(RectTransform parent, Vector3 v3, out Vector2 v2)
    {
        if (UICamera == null)
        {
            UICamera = GameObject.Find("Camera").GetComponent<Camera>();
        }

        v2 = Vector2.zero;
        // Projects the world point to screen space, then maps it into the parent rect's local
        // space.
        var v4 = UICamera.WorldToScreenPoint(v3);
        Transformation_ScreenToUI(parent, v4, out v2);

        // Always returns true, whatever the rect mapping produced.
        return true;
    }

    public static bool Transformation_ScreenToUI(RectTransform parent, Vector3 v3, out Vector2 v2)
    {
        if (UICamera == null)
        {
            UICamera = GameObject.Find("Camera").GetComponent<Camera>();

        }

        v2 = Vector2.zero;
        // The bool result of ScreenPointToLocalPointInRectangle is ignored.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, v3, UICamera, out v2);

        return true;
    }

    public static Vector3 Transformation_UIToScreen(Vector2 v2)
    {
        if (UICamera == null)
        {
            UICamera = GameObject.Find("Camera").GetComponent<Camera>();
        }

        // The 2D point is projected as a world position with z 0, and the resulting screen depth
        // is dropped.
        float x = UICamera.WorldToScreenPoint(v2).x;
        float y = UICamera.WorldToScreenPoint(v2).y;

        return new Vector3(x, y, 0.0f);
    }

    public static Vector3 Transformation_UIToWord(Vector2 v2, float z)
    {
        if (UICamera == null)
        {
            UICamera = GameObject.Find("Camera").GetComponent<Camera>();
        }

        // Goes from UI to screen to world, replacing the screen z with the given distance before
        // unprojecting.
        Vector3 v3 = Transformation_UIToScreen(v2);
        v3.z = z;
        v3 = UICamera.ScreenToWorldPoint(v3);

        return v3;
    }
}

namespace ILRuntimeMain
{
    public static class ILLog
    {
        public static void Info(object msg, params object[] args)
        {
            string str = "<color=blue>ILRT_Frame:</color>" + _format(msg, args);
            Debug.Log(str);
        }

        public static void Warning(object msg, params object[] args)
        {
            string str = "<color=yellow>ILRT_Frame:</color>" + _format(msg, args);
            Debug.LogWarning(str);
        }

        public static void Error(object msg, params object[] args)
        {
            string str = "<color=red>ILRT_Frame:</color>" + _format(msg, args);
            Debug.LogError(str);
        }

        private static string _format(object msg, params object[] args)
        {
            var str = msg?.ToString();
            // With no args, or with a null or empty message, the text is returned as is, so braces
            // in messages without args reach the log unchanged.
            if (args.Length == 0 || string.IsNullOrEmpty(str))
            {
                return str;
            }
            else
            {
                return string.Format(str, args);
            }
        }
    }
}
