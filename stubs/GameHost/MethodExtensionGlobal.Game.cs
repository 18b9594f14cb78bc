// Stand-in for the game's global MethodExtensionGlobal, the helpers the game's screens call: formats, local data, item
// sprites, prices, activities, void artifacts, pooled clones and sounds.
using System;
using System.Collections.Generic;
using FMOD.Studio;
using GameLogic;
using purchase;
using QuaviNor;
using QuaviNor.Table;
using UnityEngine;

public static partial class MethodExtensionGlobal
{
    /// <summary>A server UTC timestamp in milliseconds, as local time.</summary>
    public static DateTime ServerUTCTimeMillsToLocalTime(this long milliseconds)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).LocalDateTime;
    }

    /// <summary>A countdown: "1d 02:03:04", or "02:03:04" under a day.</summary>
    public static string ToGameCountDown(this TimeSpan span)
    {
        string time = string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
        return span.Days > 0 ? span.Days + "d " + time : time;
    }

    /// <summary>A cooldown: hours, minutes and seconds, "01:02:03".</summary>
    public static string ToCDFormat(TimeSpan span)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes, span.Seconds);
    }

    /// <summary>A cooldown given in ticks.</summary>
    public static string ToCDFormat(this long ticks)
    {
        return ToCDFormat(TimeSpan.FromTicks(ticks));
    }

    /// <summary>A count with thousands separators: "12,345".</summary>
    public static string ToCurrencyFormat(this int value)
    {
        return value.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>A count shortened: "950", "12.3K", "4.5M".</summary>
    public static string ToCurrencyFormat(this int value, NumberFormatType format)
    {
        var culture = System.Globalization.CultureInfo.InvariantCulture;
        if (Math.Abs(value) >= 1000000)
            return (Math.Floor(value / 100000.0) / 10).ToString("0.#", culture) + "M";
        if (Math.Abs(value) >= 1000)
            return (Math.Floor(value / 100.0) / 10).ToString("0.#", culture) + "K";
        return value.ToString(culture);
    }

    public static int ToInt(this long value)
    {
        return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, value));
    }

    /// <summary>The item's icon (blank art named for the item).</summary>
    public static Sprite GetSprite(this Item item)
    {
        return Resources.Load<Sprite>("Item/item_" + item.ID);
    }

    /// <summary>The price (a Price table id) as shown on a buy button: "¥6" for money, else the amount.</summary>
    public static string GetCurrencyDisPlay(this int priceId)
    {
        var price = PriceManager.Instance.GetItem(priceId);
        if (price == null)
            return "";
        return price.CurrencyType == CurrencyType.Money ? "¥" + price.Amount : price.Amount.ToString();
    }

    /// <summary>The money charged (a charge score, in cents) as a price: "¥6".</summary>
    public static string ChargeScoreToDisplayPrice(this long chargeScore)
    {
        return "¥" + (chargeScore / 100m).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>A player-preference key of the logged-in user.</summary>
    public static string ToPlayerPrefsKeyByUserID(string key)
    {
        return PlatformManager.Instance.GetUserId() + "_" + key;
    }

    public static int LocalDataGetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void LocalDataSetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetMailToURL(string to, string subject, string body)
    {
        return "mailto:" + to + "?subject=" + Uri.EscapeDataString(subject ?? "") + "&body=" + Uri.EscapeDataString(body ?? "");
    }

    /// <summary>A mail may be deleted once it is read and holds no items to take.</summary>
    public static bool CanDeleteThis(pbs.Mail mail)
    {
        return mail.State != pbs.MailState.Unread && !mail.HasAttachment;
    }

    /// <summary>The player's activity of that kind and its step: running until endTime, closing until closeTime, then
    /// ended (ended too when the player has none).</summary>
    public static ActivityStep GetActivityStep(ActivityType type, out int id, out ActivityData info, out Activity activity)
    {
        if (!GameLogic.GameManager.Instance.savedData.TryGetActivity(type, out id, out info, out activity))
            return ActivityStep.ENDED;
        var now = ServerTimeManager.Instance.CurrentServerTime;
        if (now < info.endTime.ServerUTCTimeToLocalTime())
            return ActivityStep.STARTED;
        return now < info.closeTime.ServerUTCTimeToLocalTime() ? ActivityStep.CLOSEING : ActivityStep.ENDED;
    }

    /// <summary>Whether the hall shows the activity: the player has it and it has not ended.</summary>
    public static bool CanShowOnUI(ActivityType type)
    {
        int id;
        ActivityData info;
        Activity activity;
        return GetActivityStep(type, out id, out info, out activity) != ActivityStep.ENDED;
    }

    /// <summary>The artifact of that id, in the bag or worn (null when the player has none).</summary>
    public static VoidArtifactValue GetVoidArtifactValueByID(this int id)
    {
        var save = GameLogic.GameManager.Instance.savedData;
        VoidArtifactValue found;
        if (save.voidArtifactInBag.TryGetValue(id, out found))
            return found;
        foreach (var worn in save.voidArtifactOnBody.Values)
            if (worn.id == id)
                return worn;
        return null;
    }

    /// <summary>What the artifact adds in the resonance crystal: its data's attack and life per level, times its level.</summary>
    public static void GetResonanceCrystalAtt(this VoidArtifactValue artifact, out int dmg, out int hp)
    {
        var data = artifact == null ? null : artifact.GetArtifactData();
        dmg = data == null ? 0 : data.crystalDmgPerLevel * artifact.FinalLevel();
        hp = data == null ? 0 : data.crystalHpPerLevel * artifact.FinalLevel();
    }

    /// <summary>
    /// The index-th clone of the template under spawnRoot: reused from spawned, or cloned (and added) when index has
    /// reached spawned.Count; the template stays hidden. index moves on.
    /// </summary>
    public static T GetOne<T>(this T template, ref int index, List<T> spawned, Transform spawnRoot, bool toLast = false) where T : Component
    {
        T item;
        if (index < spawned.Count)
            item = spawned[index];
        else
        {
            item = UnityEngine.Object.Instantiate(template, spawnRoot);
            spawned.Add(item);
        }
        template.gameObject.SetActive(false);
        if (item.transform.parent != spawnRoot)
            item.transform.SetParent(spawnRoot);
        item.gameObject.SetActive(true);
        if (toLast)
            item.transform.SetAsLastSibling();
        index++;
        return item;
    }

    /// <summary>Stops the sound and lets it go (recorded).</summary>
    public static void DetachAndStopAudio(this EventInstance instance)
    {
        if (instance.handle == null)
            return;
        instance.handle.stopped = true;
        HostCalls.Record("FmodPlayer.Stop", instance.handle.eventName);
    }
}
