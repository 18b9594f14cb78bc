// Stand-in for the game's GameLogic save data and game data, the parts the game's screens read: the player's items,
// club, activities, shops, heroes, void artifacts and resonance crystal, in-memory stores a test or the example fills,
// fresh after Frames.Reset.
using System.Collections.Generic;
using purchase;
using QuaviNor.Table;
using UnityEngine;

namespace GameLogic
{
    public partial class GameManager
    {
        public const int MAX_HERO_COUNT = 4;

        public ConfigData configData = new ConfigData();
    }

    /// <summary>The player's settings, saved to the game server (SaveManager.SaveConfigData).</summary>
    public partial class ConfigData
    {
        public string currentLanguage = "English";
    }

    public partial class PlayerSaveData
    {
        /// <summary>Item id -> amount owned (diamonds and cassettes are kept in diamond and cassette).</summary>
        public Dictionary<int, long> items = new Dictionary<int, long>();
        public ClubInfo clubInfo = new ClubInfo();
        /// <summary>Activity id (the Activity table's) -> the player's state in it.</summary>
        public Dictionary<int, ActivityData> activityInfo = new Dictionary<int, ActivityData>();
        /// <summary>Shop category id -> the player's state in it.</summary>
        public Dictionary<int, ShopInfo> shopInfos = new Dictionary<int, ShopInfo>();
        public SavedValue<LevelInfo> adventureLevel = new SavedValue<LevelInfo> { Value = new LevelInfo() };
        public ResonanceCrystalData resonanceCrystal = new ResonanceCrystalData();
        /// <summary>Void artifacts by id: in the bag, and worn (keyed by body slot).</summary>
        public Dictionary<int, VoidArtifactValue> voidArtifactInBag = new Dictionary<int, VoidArtifactValue>();
        public Dictionary<int, VoidArtifactValue> voidArtifactOnBody = new Dictionary<int, VoidArtifactValue>();
        public List<int> unlockHeroIndex = new List<int>();
        /// <summary>Hero index -> level.</summary>
        public Dictionary<int, LevelInfo> heroLevel = new Dictionary<int, LevelInfo>();
        public long lastGiftInfoUpdateTime;
        /// <summary>When the player's real-name check was last done (server UTC seconds).</summary>
        public SavedValue<long> localRealNameAuthData = new SavedValue<long>();
        /// <summary>Newly unlocked functions the hall has not shown yet.</summary>
        public List<int> newUnlocks = new List<int>();

        public bool AnyNewUnlock2Show()
        {
            return newUnlocks.Count > 0;
        }

        public long GetItemNum(int id)
        {
            if (id == GameConfig.Item_Material_Diamond_ID)
                return diamond.Value;
            if (id == GameConfig.Item_Material_Cassette_ID)
                return cassette.Value;
            long num;
            return items.TryGetValue(id, out num) ? num : 0;
        }

        private void SetItemNum(int id, long num)
        {
            if (id == GameConfig.Item_Material_Diamond_ID)
                diamond.Value = (int)num;
            else if (id == GameConfig.Item_Material_Cassette_ID)
                cassette.Value = (int)num;
            else
                items[id] = num;
        }

        /// <summary>Adds the items a reply gives; the host then shows them (recorded).</summary>
        public void SaveGetItems(GetItemInfo getItems, bool showReward = false, bool fly = false)
        {
            if (getItems != null && getItems.items != null)
                foreach (var pair in getItems.items)
                    SetItemNum(pair.Key, GetItemNum(pair.Key) + pair.Value);
            HostCalls.Record("PlayerSaveData.SaveGetItems", getItems, showReward, fly);
        }

        /// <summary>Sets the amounts a reply says are left.</summary>
        public void SaveAllItemValue(Dictionary<int, long> leftItems)
        {
            if (leftItems != null)
                foreach (var pair in leftItems)
                    SetItemNum(pair.Key, pair.Value);
        }

        /// <summary>The first activity of that kind the player has state in: its id, the state and its table row.</summary>
        public bool TryGetActivity(ActivityType type, out int id, out ActivityData info, out Activity table)
        {
            foreach (var pair in activityInfo)
            {
                var row = ActivityManager.Instance.GetItem(pair.Key);
                if (row != null && row.Type == type && pair.Value != null)
                {
                    id = pair.Key;
                    info = pair.Value;
                    table = row;
                    return true;
                }
            }
            id = 0;
            info = null;
            table = null;
            return false;
        }
    }

    public partial class LevelInfo
    {
        public int level;
    }

    /// <summary>The player's exploration in the club: explorations started today, state (0 idle, 1 exploring) and the
    /// time it can be finished (server UTC seconds).</summary>
    public partial class ClubInfo
    {
        public int todayExploreCount;
        public long nextExploreTime;
        public int exploreState;
    }

    public partial class ResonanceCrystalData
    {
        public int level;
        public long exp;
        /// <summary>Slot id (from 1) -> slot; a slot with no entry is locked.</summary>
        public Dictionary<int, ResonanceCrystalSlot> slots = new Dictionary<int, ResonanceCrystalSlot>();
        public List<int> baseVoidArtifactId = new List<int>();
    }

    public partial class ResonanceCrystalSlot
    {
        public int voidArtifactId;
        public bool invalid;
        /// <summary>Server UTC seconds until which the slot cools down.</summary>
        public long cooldown;
    }

    /// <summary>A hero's place in the hero list (prefab data); by default hero i shows i-th.</summary>
    public partial class PrefabDataPlayer
    {
        public static readonly Dictionary<int, PrefabDataPlayer> Players = new Dictionary<int, PrefabDataPlayer>();

        static PrefabDataPlayer()
        {
            Frames.Resetting += Players.Clear;
        }

        public int heroIndex;
        public int heroDisplayOrder;

        public static PrefabDataPlayer GetPlayerData(int index)
        {
            PrefabDataPlayer data;
            return Players.TryGetValue(index, out data) ? data : new PrefabDataPlayer { heroIndex = index, heroDisplayOrder = index };
        }
    }

    public static partial class GameConfig
    {
        public const int NewGiftCategory = 2001;

        /// <summary>The void chunk item ids, cheapest first.</summary>
        public static int[] VoidChunk = new int[0];

        /// <summary>Hero index -> its skins.</summary>
        public static Dictionary<int, List<HeroSkin>> HeroSkins = new Dictionary<int, List<HeroSkin>>();

        static GameConfig()
        {
            Frames.Resetting += () =>
            {
                VoidChunk = new int[0];
                HeroSkins = new Dictionary<int, List<HeroSkin>>();
            };
        }
    }

    public enum PlayerStatType
    {
        ChargeScore,
    }

    public enum NumberFormatType
    {
        Abbreviation,
    }

    public enum ActivityStep
    {
        STARTED,
        CLOSEING,
        ENDED,
    }

    public enum VoidArtifactType
    {
        Offense,
        Defense,
        Utilitarianism,
    }

    public enum VAOrderType
    {
        All,
        Arms,
        Survival,
        Explore,
    }

    public enum EquipmentType
    {
        VoidArtifactValues,
    }

    public enum ShowArtifactCase
    {
        Gambling,
    }

    /// <summary>A void artifact's data: icon, fodder kind, rarity, kind, and the attack and life it adds per level in the
    /// resonance crystal.</summary>
    public partial class VoidArtifactData
    {
        public int id;
        public string icon;
        public VAFodderType fodderType;
        public int rarity;
        public VoidArtifactType type;
        public int crystalDmgPerLevel;
        public int crystalHpPerLevel;
    }

    public partial class VoidArtifactDatabase
    {
        public static VoidArtifactDatabase Instance { get; private set; } = new VoidArtifactDatabase();

        static VoidArtifactDatabase()
        {
            Frames.Resetting += () => Instance = new VoidArtifactDatabase();
        }

        private readonly Dictionary<int, VoidArtifactData> data = new Dictionary<int, VoidArtifactData>();

        /// <summary>Host side: adds artifact data.</summary>
        public void Add(params VoidArtifactData[] items)
        {
            foreach (var item in items)
                data[item.id] = item;
        }

        public VoidArtifactData Get(int id, bool quiet = false)
        {
            VoidArtifactData found;
            if (!data.TryGetValue(id, out found) && !quiet)
                Debug.LogError("VoidArtifactDatabase: no artifact " + id);
            return found;
        }
    }

    /// <summary>One entry of an equipment list view.</summary>
    public partial class EquipmentItemData
    {
        public EquipmentType equipmentType;
        public VoidArtifactValue voidArtifactValue;
        public ConsumableItemValue consumableItemValue;
        public int count;
        public object extra;
        public ShowArtifactCase showCase;

        public EquipmentItemData(EquipmentType equipmentType, VoidArtifactValue voidArtifactValue, ConsumableItemValue consumableItemValue, int count, object extra, ShowArtifactCase showCase)
        {
            this.equipmentType = equipmentType;
            this.voidArtifactValue = voidArtifactValue;
            this.consumableItemValue = consumableItemValue;
            this.count = count;
            this.extra = extra;
            this.showCase = showCase;
        }
    }
}

/// <summary>The fodder kind of a void artifact (the host's enum; the DLL's table enum of that name is another).</summary>
public enum VAFodderType
{
    None,
    Fixed,
    Default,
}
