using System.Collections.Generic;
using System.Linq;
using GameLogic;
using HotfixProject;
using HotfixProject.Component;
using HotfixProject.UI;
using ILRuntimeMain;
using pbs;
using QuaviNor;
using QuaviNor.General;
using QuaviNor.Table;
using QuaviNor.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GameManager = GameLogic.GameManager;

namespace HotfixTests
{
    /// <summary>Issue 8: the game's start wiring, the hubs, the bars, fly-in items, settings, privacy and account screens.</summary>
    public class HubTests
    {
        /// <summary>The hall's fly-in manager and bars, as the host makes them, with their targets placed apart.</summary>
        private static void Hall()
        {
            GameScreens.Component("HotfixProject.UI.FlyingItemManager");
            var top = GameScreens.Component("HotfixProject.UI.UITopBar");
            var side = GameScreens.Component("HotfixProject.UI.UISideBar");
            Place(top, "cassetteTarget", 1);
            Place(top, "diamondTarget", 2);
            Place(top, "staminaTarget", 3);
            Place(top, "expTarget", 4);
            Place(side, "bagTarget", 5);
        }

        private static Transform Place(ILRuntimeComponent owner, string name, float x)
        {
            var target = GameScreens.Part(owner, name).transform;
            target.position = new Vector3(x, 0, 100);
            return target;
        }

        /// <summary>The icons flying in the hall's effect layer.</summary>
        private static List<PortraitUIMobileFlyingItem> Flying()
        {
            return ManagerBase<PortailtHallUIManager>.instance.fxPage.GetComponentsInChildren<PortraitUIMobileFlyingItem>().Where(i => i.Flying).ToList();
        }

        [Fact]
        public void InitWiresTheHostsHooksAndAddRedDotNodeCountsAPendingApplication()
        {
            GameScreens.Start();
            var manager = GameScreens.Component("HotfixProject.UI.FlyingItemManager");
            Assert.Same(FlyingItemManager.instance, GameScreens.Panel<FlyingItemManager>(manager));
            GameScreens.Component("HotfixProject.UI.UITopBar");
            PortraitUIMobileFlyingItemManager.FlyExpV2(6, Vector3.zero, new Vector3(0, -5, 0));
            Assert.NotEmpty(Flying());

            GameScreens.ServeClub(GameScreens.Club());
            ClubManager.UpdateMyClubData();
            Frames.Run();
            HotfixManager.AddRedDotNode();
            Assert.Equal(1, RedDotManager.GetCount(HotfixManager.Path_Club_Manage));
            Assert.Equal(1, RedDotManager.GetCount(HotfixManager.Path_Club_Apply));
            int club = RedDotManager.GetCount(HotfixManager.Path_Club_Explore) + 2;
            Assert.Equal(club, RedDotManager.GetCount(HotfixManager.Path_Club));
            Assert.Equal(club, RedDotManager.GetCount("root.spacestation"));

            HotfixManager.DeInit();
            Assert.Null(ILRuntimeComponent.getILComponent);
            ComponentManager.TryGetComponent(manager, out var left);
            Assert.Null(left);
            HotfixManager.Init();
        }

        [Fact]
        public void ADiamondRewardFliesToTheTopBarWithTheConfiguredIconCount()
        {
            GameScreens.Start();
            Hall();
            ManagerBase<PortraitUIMobileFlyingItemManager>.instance.diamondConfig = new ResourceItemFlyNumber { minCount = 2, addOneCount = 10, maxCount = 8 };
            var diamond = new Item { ID = 1, Type = ItemType.DIAMOND };
            var start = new Vector3(9, 9, 0);
            PortraitUIMobileFlyingItemManager.FlyItem(diamond, 50, start, null);
            var icons = Flying();
            Assert.Equal(3, icons.Count); // 2 + 50 / 10 = 7 icons, played in pairs: 3
            Assert.All(icons, i => Assert.Equal(new Vector3(2, 0, 100), i.Target));
            Assert.All(icons, i => Assert.Equal(new Vector3(9, 9, 100), i.Start));
            Frames.Run(40);
            Assert.Empty(Flying());
            Assert.All(ManagerBase<PortailtHallUIManager>.instance.fxPage.GetComponentsInChildren<PortraitUIMobileFlyingItem>(true), i => Assert.False(i.gameObject.activeSelf));
        }

        /// <summary>The target of each kind of reward, from what the hall shows.</summary>
        [Fact]
        public void EachKindOfRewardFliesToTheTargetTheHallPicks()
        {
            GameScreens.Start();
            Hall();
            var start = new Vector3(9, 9, 0);
            System.Action land = () => Flying().ForEach(i => i.gameObject.SetActive(false));
            System.Func<ItemType, Vector3> fly = type =>
            {
                land();
                PortraitUIMobileFlyingItemManager.FlyItem(new Item { ID = 7, Type = type }, 1, start, null);
                var targets = Flying().Select(i => i.Target).Distinct().ToList();
                return targets.Count == 0 ? Vector3.zero : targets.Single();
            };
            Assert.Equal(1, fly(ItemType.CAS).x);
            Assert.Equal(2, fly(ItemType.DIAMOND).x);
            Assert.Equal(3, fly(ItemType.ENERGY).x);
            Assert.Equal(Vector3.zero, fly(ItemType.EXP));
            Assert.Equal(5, fly(ItemType.BATTLEPASS).x);
            Assert.Equal(5, fly((ItemType)100).x); // any other item goes to the bag, showing the item
            Assert.All(Flying(), i => Assert.Equal(7, i.ShownItem.ID));

            XLuaAPI.XLuaUtil.BattlePassDiamond = new GameObject("passDiamond").transform;
            XLuaAPI.XLuaUtil.BattlePassDiamond.position = new Vector3(6, 0, 0);
            XLuaAPI.XLuaUtil.VisibleWindows.Add("BattlePassPanel");
            Assert.Equal(6, fly(ItemType.DIAMOND).x);
            var shop = new XLua.LuaTable();
            var shopWindow = new GameObject("shop").AddComponent<UIWindow>();
            shop.Set("window", shopWindow);
            ManagerBase<XLuaManager>.instance.Params["shopPanel"] = shop;
            XLuaAPI.XLuaUtil.ShopCasset = new GameObject("shopCassette").transform;
            XLuaAPI.XLuaUtil.ShopCasset.position = new Vector3(7, 0, 0);
            XLuaAPI.XLuaUtil.ShopDiamond = new GameObject("shopDiamond").transform;
            XLuaAPI.XLuaUtil.ShopDiamond.position = new Vector3(8, 0, 0);
            Assert.Equal(1, fly(ItemType.CAS).x); // the shop is hidden
            shopWindow.isVisible = true;
            Assert.Equal(7, fly(ItemType.CAS).x);
            Assert.Equal(8, fly(ItemType.DIAMOND).x);

            var pass = new GameObject("mainBattlePass");
            pass.transform.position = new Vector3(10, 0, 0);
            ManagerBase<PortailtHallUIManager>.instance.GetWindow<PortrailUIMobileLevelMapPage>().mainBattlePass = pass;
            Assert.Equal(10, fly(ItemType.BATTLEPASS).x);

            land();
            PortraitUIMobileFlyingItemManager.FlyExpV2(1, Vector3.zero, start);
            Assert.All(Flying(), i => Assert.Equal(4, i.Target.x));
            land();
            PortraitUIMobileFlyingItemManager.FlyActiveV2(1, new Vector3(11, 0, 0), start);
            Assert.All(Flying(), i => Assert.Equal(11, i.Target.x));
        }
    }
}
