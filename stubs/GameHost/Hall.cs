// Stand-in for the game's hall screens outside this DLL (QuaviNor.UI): PortailtHallUIManager and the host panels the
// DLL's screens open or ask. Each Show call is recorded in HostCalls as "PortailtHallUIManager.<name>" with its
// arguments, callbacks included, for a test to read or press.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GameLogic;
using purchase;
using QuaviNor.General;
using QuaviNor.Table;
using UnityEngine;

namespace QuaviNor.General
{
    /// <summary>A host manager, one per type, made when first asked for and again after Frames.Reset.</summary>
    public class ManagerBase<T> where T : class, new()
    {
        private static T current;

        static ManagerBase()
        {
            Frames.Resetting += () => current = null;
        }

        public static T instance
        {
            get { return current ?? (current = new T()); }
        }
    }
}

namespace QuaviNor.UI
{
    public enum ShopJumpType
    {
        CASSETTE,
        DIAMOND,
        Diamond = DIAMOND,
    }

    public enum MissionType
    {
        TodayMission,
    }

    public enum VerifiedPanelShowType
    {
        NotRewarded,
    }

    public partial class PortailtHallUIManager : ManagerBase<PortailtHallUIManager>
    {
        private Transform page;
        private readonly Dictionary<Type, object> panels = new Dictionary<Type, object>();

        /// <summary>Sub pages open over the hall (host state a test sets).</summary>
        public int SubPageCount;

        /// <summary>The hall's effect layer, where fly-in icons are put.</summary>
        public Transform fxPage
        {
            get { return page != null ? page : (page = new GameObject("fxPage", typeof(RectTransform)).transform); }
        }

        /// <summary>The hall's panel of that type.</summary>
        public T GetWindow<T>() where T : new()
        {
            object panel;
            if (!panels.TryGetValue(typeof(T), out panel))
                panels[typeof(T)] = panel = new T();
            return (T)panel;
        }

        private static void Record(object[] args, [CallerMemberName] string name = "")
        {
            HostCalls.Record("PortailtHallUIManager." + name, args);
        }

        public static void CheckAndShowSomeThingUnlock() { Record(new object[0]); }
        public void ShowTowerPanel() { Record(new object[0]); }
        public void ShowBountyPanel() { Record(new object[0]); }
        public void ShowMissionAndJump(MissionType type) { Record(new object[] { type }); }
        public void ShowPlayerDetail(FriendSimpleData data, Action onClose) { Record(new object[] { data, onClose }); }
        public void LevelMapShowShopPanel(ShopJumpType type) { Record(new object[] { type }); }
        public void ShowAgentDetailLite(int heroId) { Record(new object[] { heroId }); }
        public void ShowAgentStoryAndSkinPanel(int heroId, bool fromShop) { Record(new object[] { heroId, fromShop }); }

        /// <summary>The pack's confirm window; onBuy is what its buy button runs.</summary>
        public void ShowShopItemPackage(ShopCategory category, int shopItemIndex, ShopItem item, int shelfIndex, int level, Action onBuy, bool showPrice)
        {
            Record(new object[] { category, shopItemIndex, item, shelfIndex, level, onBuy, showPrice });
        }

        public void Back(bool refresh) { Record(new object[] { refresh }); }
        public void ShowInternalWebURL(string url) { Record(new object[] { url }); }
        public void ShowFirstRecharge() { Record(new object[0]); }
        public void ShowSevenDay() { Record(new object[0]); }
        public void ShowBindAccountPanel() { Record(new object[0]); }
        public void ShowShopPanel() { Record(new object[0]); }
        public void ShowVerifiedPanel(VerifiedPanelShowType type) { Record(new object[] { type }); }
        public void ShowTurntable() { Record(new object[0]); }
        public void ShowAdventureLevelPanel() { Record(new object[0]); }
        public void ShowMission() { Record(new object[0]); }
        public void ShowMail() { Record(new object[0]); }
        public void ShowBag() { Record(new object[0]); }
        public void ShowCommonUpgradePanel(bool fromLab) { Record(new object[] { fromLab }); }
        public void ShowCommonShopPanel() { Record(new object[0]); }
        public void ShowGachaPanel() { Record(new object[0]); }
        public void ShowChipHandBook() { Record(new object[0]); }
        public void ShowWeaponUpgrade() { Record(new object[0]); }
        public void ShowStaminna(bool fromTopBar) { Record(new object[] { fromTopBar }); }
        public void ShowSetting() { Record(new object[0]); }
    }

    public partial class InGameUIManager : ManagerBase<InGameUIManager>
    {
        public void ShowSetting(bool pause)
        {
            HostCalls.Record("InGameUIManager.ShowSetting", pause);
        }
    }

    public partial class PortraitUIMobileMainBottomBar
    {
        public BottomBarButton spaceStationBtn = new BottomBarButton { name = "spaceStationBtn" };

        public partial class BottomBarButton
        {
            public string name;

            public void SwitchTo()
            {
                HostCalls.Record("PortraitUIMobileMainBottomBar.SwitchTo", name);
            }
        }
    }

    public partial class PortrailUIMobileLevelMapPage
    {
        /// <summary>Whether a tutorial waits for the hall's pages to close, and whether one is blocked (host state).</summary>
        public static bool TutorialShowNeedWait;
        public static bool BlockTutorialShow;

        static PortrailUIMobileLevelMapPage()
        {
            Frames.Resetting += () => TutorialShowNeedWait = BlockTutorialShow = false;
        }

        /// <summary>The level map's battle-pass button (none unless the host sets one).</summary>
        public GameObject mainBattlePass;
    }

    public static partial class PortrailUIMobileBag
    {
        /// <summary>Mushrooms the player can use (host state a test sets).</summary>
        public static int mushroomRedDots;

        static PortrailUIMobileBag()
        {
            Frames.Resetting += () => mushroomRedDots = 0;
        }

        public static int GetMushroomRedDotNum()
        {
            return mushroomRedDots;
        }

        public static IObservable<UniRx.Unit> GetNotification()
        {
            return null;
        }
    }

    public static partial class UIMobileMissionSlot
    {
        public static void JumpPageLogic(JumpPage page, int param1, int param2)
        {
            HostCalls.Record("UIMobileMissionSlot.JumpPageLogic", page, param1, param2);
        }
    }

    /// <summary>
    /// The first-pay tiers, read from the player's FirstPayFress activity: customData "days_{tier}" is the number of days
    /// reached since the tier was bought, "taken_{tier}_{day}" is "1" once that day's reward is taken.
    /// </summary>
    public static partial class PortraitUIMobileFirstRecharge
    {
        public static int GetMaxDay(int awardId, int id)
        {
            int max = 0;
            foreach (var row in Activity_PlayerFirstPayManager.Instance.GetAllItem())
                if (row.AwardID == awardId && row.ID == id)
                    max = Math.Max(max, row.Day);
            return max;
        }

        public static bool IsEnable(int id, int day)
        {
            return day <= State().GetCustomDataLong("days_" + id);
        }

        public static bool IsTaken(int id, int day)
        {
            return State().GetCustomDataLong("taken_" + id + "_" + day) > 0;
        }

        private static ActivityData State()
        {
            int key;
            ActivityData info;
            Activity table;
            return GameLogic.GameManager.Instance.savedData.TryGetActivity(ActivityType.FirstPayFress, out key, out info, out table) ? info : new ActivityData();
        }
    }

    public static partial class PortraitUIMobieAgentDetailLitePanel
    {
        /// <summary>The name of the hero's default skin.</summary>
        public static string GetHeroName(int heroId)
        {
            var skin = HeroSkinManager.Instance.GetAllItem().Find(s => s.HeroID == heroId && s.IsDefault);
            return skin == null ? "" : skin.Name;
        }
    }

    public static partial class PortraitUIMobileAdventureLevelUpPanel
    {
        public static string GetStepFullName(int level)
        {
            return "Lv." + level;
        }
    }

    public static partial class PortraitUIMobileShopSlot
    {
        /// <summary>The host saves the items a paid shop item leaves the player with and shows what it gave.</summary>
        public static void OnBuySucceed(Callback reply)
        {
            GameLogic.GameManager.Instance.savedData.SaveAllItemValue(reply.leftItems);
            HostCalls.Record("PortraitUIMobileShopSlot.OnBuySucceed", reply);
        }
    }
}
