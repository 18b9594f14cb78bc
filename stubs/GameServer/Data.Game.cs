// Stand-in for the game server's data types (namespace purchase), the members the game's screens read and write.
using System.Collections.Generic;
using GameLogic;
using QuaviNor.Table;

namespace purchase
{
    public partial class GetItemInfo
    {
        /// <summary>Item id -> amount got.</summary>
        public Dictionary<int, long> items = new Dictionary<int, long>();
    }

    public partial class ActivityData
    {
        public Dictionary<string, string> customData;
        /// <summary>Player stat (PlayerStatType) -> value.</summary>
        public Dictionary<int, long> statData;
        /// <summary>Server UTC seconds: the activity runs until endTime; its rewards can be taken until closeTime.</summary>
        public long endTime;
        public long closeTime;

        /// <summary>The custom value as a number; 0 when missing or not a number.</summary>
        public long GetCustomDataLong(string key)
        {
            string text;
            long value;
            return customData != null && customData.TryGetValue(key, out text) && long.TryParse(text, out value) ? value : 0;
        }
    }

    /// <summary>The player's state in one shop category.</summary>
    public partial class ShopInfo
    {
        /// <summary>Shop item index -> times bought.</summary>
        public Dictionary<int, int> buyCount;
        public int shelfIndex;
        /// <summary>Server UTC seconds of the next reset.</summary>
        public long nextResetTime;
    }

    /// <summary>One void artifact the player owns.</summary>
    public partial class VoidArtifactValue
    {
        public int id;
        public int itemID;
        public int level;
        public int startNum;
        public int awakeLevel;

        public int FinalLevel()
        {
            return level + awakeLevel;
        }

        /// <summary>The artifact's data (its item's TargetID in the artifact database).</summary>
        public VoidArtifactData GetArtifactData()
        {
            var item = ItemManager.Instance.GetItem(itemID);
            return item == null ? null : VoidArtifactDatabase.Instance.Get(item.TargetID);
        }

        /// <summary>Whether an artifact of the same item (this one too) sits in a slot of the resonance crystal.</summary>
        public bool IsSameItemArtifactInResonanceCrystal()
        {
            var crystal = GameManager.Instance.savedData.resonanceCrystal;
            foreach (var slot in crystal.slots.Values)
            {
                var other = MethodExtensionGlobal.GetVoidArtifactValueByID(slot.voidArtifactId);
                if (other != null && other.itemID == itemID)
                    return true;
            }
            return false;
        }
    }

    public partial class ConsumableItemValue
    {
    }
}
