// Stand-in for the game's host config tables (QuaviNor.Table): in-memory tables that a test or the example fills with
// Add, emptied by Frames.Reset. Rows carry the columns the game's screens read.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuaviNor.Table
{
    /// <summary>A host table: its rows in the order added.</summary>
    public abstract class HostTable<TManager, TRow> where TManager : HostTable<TManager, TRow>, new()
    {
        public static TManager Instance { get; private set; } = new TManager();

        static HostTable()
        {
            Frames.Resetting += () => Instance = new TManager();
        }

        protected readonly List<TRow> rows = new List<TRow>();

        /// <summary>Host side: adds rows.</summary>
        public TManager Add(params TRow[] items)
        {
            rows.AddRange(items);
            return (TManager)this;
        }

        public List<TRow> GetAllItem()
        {
            return rows;
        }

        /// <summary>The first row that matches, or null.</summary>
        protected TRow Find(Predicate<TRow> match)
        {
            return rows.Find(match);
        }
    }

    public enum ItemType
    {
        CAS,
        DIAMOND,
        ENERGY,
        EXP,
        BATTLEPASS,
    }

    public enum Rarity
    {
        White,
    }

    /// <summary>The activity kinds; the exchange screen's prefab names its kind in its "activity_type" parameter.</summary>
    public enum ActivityType
    {
        TYPE_FUND,
        FirstPayFress,
        TYPE_EXCHANGE,
    }

    public enum CurrencyType
    {
        Item,
        Money,
    }

    public enum JumpPage
    {
        AGENT_DETAIL,
    }

    public partial class ItemNumPair
    {
        public int ID;
        public long Num;
    }

    /// <summary>An item; for a void chunk TargetID is the energy one chunk gives, for an artifact its artifact id.</summary>
    public partial class Item
    {
        public int ID;
        public int TargetID;
        public ItemType Type;
        public string Name;
        public Rarity DisplayRarity;
    }

    public class ItemManager : HostTable<ItemManager, Item>
    {
        public Item GetItem(int id) { return Find(r => r.ID == id); }
    }

    public partial class Activity
    {
        public int ID;
        public int AwardID;
        public ActivityType Type;
    }

    public class ActivityManager : HostTable<ActivityManager, Activity>
    {
        public Activity GetItem(int id) { return Find(r => r.ID == id); }
    }

    public partial class Activity_Exchange
    {
        public int AwardID;
        public int ID;
        public ItemNumPair Awards;
        public ItemNumPair Price;
        /// <summary>How many times a player may exchange; -1 is unlimited.</summary>
        public int Limit;
    }

    public class Activity_ExchangeManager : HostTable<Activity_ExchangeManager, Activity_Exchange>
    {
    }

    public partial class Activity_GrowFund
    {
        public int AwardID;
        public int Level;
        public List<ItemNumPair> FreeAwards = new List<ItemNumPair>();
        public List<bool> FreeHightlight = new List<bool>();
        public List<ItemNumPair> PayedAwards = new List<ItemNumPair>();
        public List<bool> PayedHightlight = new List<bool>();
    }

    public class Activity_GrowFundManager : HostTable<Activity_GrowFundManager, Activity_GrowFund>
    {
    }

    public partial class Activity_GrowFundConfig
    {
        public int ID;
        public int PriceID;
    }

    public class Activity_GrowFundConfigManager : HostTable<Activity_GrowFundConfigManager, Activity_GrowFundConfig>
    {
        public Activity_GrowFundConfig GetItem(int id) { return Find(r => r.ID == id); }
    }

    /// <summary>The awards of one day of a first-pay tier (ID) in an activity's award group.</summary>
    public partial class Activity_PlayerFirstPay
    {
        public int AwardID;
        public int ID;
        public int Day;
        public List<ItemNumPair> Awards = new List<ItemNumPair>();
        public List<bool> Highlight = new List<bool>();
    }

    public class Activity_PlayerFirstPayManager : HostTable<Activity_PlayerFirstPayManager, Activity_PlayerFirstPay>
    {
        public Activity_PlayerFirstPay GetItem(int awardId, int id, int day)
        {
            return Find(r => r.AwardID == awardId && r.ID == id && r.Day == day);
        }
    }

    public partial class HeroSkin
    {
        public int ID;
        public int HeroID;
        public string Name;
        public bool IsDefault;
    }

    public class HeroSkinManager : HostTable<HeroSkinManager, HeroSkin>
    {
        public HeroSkin GetItem(int id) { return Find(r => r.ID == id); }
    }

    public partial class ShopCategory
    {
        public int ID;
        public int Level;
        /// <summary>Shelf ids, by shelf index.</summary>
        public List<int> Shelves = new List<int>();
    }

    public class ShopCategoryManager : HostTable<ShopCategoryManager, ShopCategory>
    {
        public ShopCategory GetItem(int id, int level) { return Find(r => r.ID == id && r.Level == level); }
    }

    public partial class ShopShelf
    {
        public int ID;
        /// <summary>Shop item ids, by shop item index.</summary>
        public List<int> ShopItem = new List<int>();
    }

    public class ShopShelfManager : HostTable<ShopShelfManager, ShopShelf>
    {
        public ShopShelf GetItem(int id) { return Find(r => r.ID == id); }
    }

    public partial class ShopItem
    {
        public int ID;
        public List<int> Items = new List<int>();
        public List<long> ItemsNum = new List<long>();
        public List<bool> Highlight = new List<bool>();
        /// <summary>The Price row's id.</summary>
        public int Price;
    }

    public class ShopItemManager : HostTable<ShopItemManager, ShopItem>
    {
        public ShopItem GetItem(int id) { return Find(r => r.ID == id); }
    }

    public partial class Price
    {
        public int ID;
        public CurrencyType CurrencyType;
        /// <summary>The amount: money for a Money price, otherwise a count of an item.</summary>
        public long Amount;
    }

    public class PriceManager : HostTable<PriceManager, Price>
    {
        public Price GetItem(int id) { return Find(r => r.ID == id); }
    }
}
