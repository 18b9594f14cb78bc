/*
 * Drives the hotfix layer's hall screens through a scripted host and checks what they do: start
 * wiring and red dots, fly-in reward icons, the space station and galaxy hubs, the top and side
 * bars, the new-player gift, and the privacy, account, language and personal info screens. Each
 * fact begins with GameScreens.Start. It then acts through button presses, message broadcasts and
 * Frames.Run, and asserts on the host's window stack, the recorded HostCalls, sent requests or UI
 * state. Hall places every bar target at its own x, so an icon's target names its destination.
 * Press runs a frame after each click, and NoExceptions and On undo their log listener or platform
 * change in finally blocks.
 */
using System.Collections.Generic;
using System.Linq;
using GameLogic;
using HotfixProject;
using HotfixProject.Component;
using HotfixProject.UI;
using I2.Loc;
using ILRuntimeMain;
using pbs;
using purchase;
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
            // The fly-in manager is made with the bars, so the reward flights below have a manager
            // and named target parts to aim at.
            GameScreens.Component("HotfixProject.UI.FlyingItemManager");
            var top = GameScreens.Component("HotfixProject.UI.UITopBar");
            var side = GameScreens.Component("HotfixProject.UI.UISideBar");
            // Each target gets its own x at y 0 and z 100: cassette 1, diamond 2, stamina 3 and
            // exp 4 on the top bar, bag 5 on the side bar. A flying icon's Target.x alone then
            // tells which part it heads for.
            Place(top, "cassetteTarget", 1);
            Place(top, "diamondTarget", 2);
            Place(top, "staminaTarget", 3);
            Place(top, "expTarget", 4);
            Place(side, "bagTarget", 5);
        }

        /// <summary>
        /// Moves the owner's named part to (x, 0, 100). The diamond fact expects exactly (2, 0,
        /// 100) as the target, so the y and z set here are part of what is asserted.
        /// </summary>
        private static void Place(ILRuntimeComponent owner, string name, float x)
        {
            GameScreens.Part(owner, name).transform.position = new Vector3(x, 0, 100);
        }

        /// <summary>The icons flying in the hall's effect layer.</summary>
        private static List<PortraitUIMobileFlyingItem> Flying()
        {
            // Only icons with Flying set are returned. Landed icons stay as children of fxPage, so
            // callers that must see them pass includeInactive themselves.
            return ManagerBase<PortailtHallUIManager>.instance.fxPage.GetComponentsInChildren<PortraitUIMobileFlyingItem>().Where(i => i.Flying).ToList();
        }

        [Fact]
        public void InitWiresTheHostsHooksAndAddRedDotNodeCountsAPendingApplication()
        {
            // Start wires the host's hooks. The facts below rely on it before making any
            // component.
            GameScreens.Start();
            var manager = GameScreens.Component("HotfixProject.UI.FlyingItemManager");
            // The component made for the manager's type name wraps the same panel object that
            // FlyingItemManager.instance returns, so the host and the hotfix side share one
            // manager.
            Assert.Same(FlyingItemManager.instance, GameScreens.Panel<FlyingItemManager>(manager));
            GameScreens.Component("HotfixProject.UI.UITopBar");
            // With the top bar made, a V2 exp flight spawns at least one icon that counts as
            // flying.
            PortraitUIMobileFlyingItemManager.FlyExpV2(6, Vector3.zero, new Vector3(0, -5, 0));
            Assert.NotEmpty(Flying());

            // One frame is run after asking for club data, so the served club with its pending
            // application is cached before AddRedDotNode builds the dots.
            GameScreens.ServeClub(GameScreens.Club());
            ClubManager.UpdateMyClubData();
            Frames.Run();
            HotfixManager.AddRedDotNode();
            // Manage and Apply each count the one application. The club node adds them to explore,
            // and root.spacestation carries the same sum: an explore count of 3 gives 3 + 2 = 5 at
            // both.
            Assert.Equal(1, RedDotManager.GetCount(HotfixManager.Path_Club_Manage));
            Assert.Equal(1, RedDotManager.GetCount(HotfixManager.Path_Club_Apply));
            int club = RedDotManager.GetCount(HotfixManager.Path_Club_Explore) + 2;
            Assert.Equal(club, RedDotManager.GetCount(HotfixManager.Path_Club));
            Assert.Equal(club, RedDotManager.GetCount("root.spacestation"));

            // DeInit clears the host's component getter and drops the manager's component. Init
            // afterwards wires the hooks again.
            HotfixManager.DeInit();
            Assert.Null(ILRuntimeComponent.getILComponent);
            ComponentManager.TryGetComponent(manager, out var left);
            Assert.Null(left);
            HotfixManager.Init();
        }

        /// <summary>The dots follow the data: the club's are read again every 3 s of frame time; the bag's mushrooms count under the bag.</summary>
        [Fact]
        public void RedDotsFollowTheDataEveryThreeSeconds()
        {
            GameScreens.Start();
            var club = GameScreens.Club();
            GameScreens.ServeClub(club);
            ClubManager.UpdateMyClubData();
            Frames.Run();
            // The mushroom count must be set before AddRedDotNode, which reads it into root.bag: 2
            // here.
            PortrailUIMobileBag.mushroomRedDots = 2;
            HotfixManager.AddRedDotNode();
            Assert.Equal(2, RedDotManager.GetCount("root.bag"));
            Assert.Equal(1, RedDotManager.GetCount(HotfixManager.Path_Club_Manage));

            // Emptying the cached apply list does not move the dot at once. After 2 frames of 1 s
            // each (2 s in all) it is still 1. Two more seconds pass the 3 s refresh, and manage
            // and apply drop to 0.
            club.ApplyList = new ClubApply[0];
            ClubManager.SetCacheClubInfo(club);
            Frames.Run(2, 1f);
            Assert.Equal(1, RedDotManager.GetCount(HotfixManager.Path_Club_Manage));
            Frames.Run(2, 1f);
            Assert.Equal(0, RedDotManager.GetCount(HotfixManager.Path_Club_Manage));
            Assert.Equal(0, RedDotManager.GetCount(HotfixManager.Path_Club_Apply));
        }

        [Fact]
        public void ADiamondRewardFliesToTheTopBarWithTheConfiguredIconCount()
        {
            GameScreens.Start();
            Hall();
            // Fixes the diamond icon count: minimum 2, one extra per 10 rewarded, capped at 8.
            ManagerBase<PortraitUIMobileFlyingItemManager>.instance.diamondConfig = new ResourceItemFlyNumber { minCount = 2, addOneCount = 10, maxCount = 8 };
            var diamond = new Item { ID = 1, Type = ItemType.DIAMOND };
            var start = new Vector3(9, 9, 0);
            // Reward 50 starts at (9, 9, 0). The null last argument passes no callback.
            PortraitUIMobileFlyingItemManager.FlyItem(diamond, 50, start, null);
            var icons = Flying();
            Assert.Equal(3, icons.Count); // the config gives 2 + 50 / 10 = 7; the V2 spawn plays 7 / 2 of them
            // Every icon targets the diamond part placed by Hall at (2, 0, 100).
            Assert.All(icons, i => Assert.Equal(new Vector3(2, 0, 100), i.Target));
            // The start keeps the given x and y but ends with z 100, like the targets, not the 0
            // passed in.
            Assert.All(icons, i => Assert.Equal(new Vector3(9, 9, 100), i.Start));
            // Forty frames let every icon land. Landed icons are turned off, not destroyed, so the
            // check includes inactive children.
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
            // Turns off whatever is still flying, so each fly call below sees only the icons it
            // spawned.
            System.Action land = () => Flying().ForEach(i => i.gameObject.SetActive(false));
            System.Func<ItemType, Vector3> fly = type =>
            {
                land();
                PortraitUIMobileFlyingItemManager.FlyItem(new Item { ID = 7, Type = type }, 1, start, null);
                var targets = Flying().Select(i => i.Target).Distinct().ToList();
                // No icon at all yields Vector3.zero. The EXP case expects this: FlyItem leaves no
                // flying icon for EXP, while FlyExpV2 below aims at the exp part.
                return targets.Count == 0 ? Vector3.zero : targets.Single();
            };
            // With no shop or pass screen visible, each kind goes to the part Hall placed:
            // cassette to 1, diamond to 2, energy to the stamina part at 3, battle pass to the bag
            // at 5.
            Assert.Equal(1, fly(ItemType.CAS).x);
            Assert.Equal(2, fly(ItemType.DIAMOND).x);
            Assert.Equal(3, fly(ItemType.ENERGY).x);
            Assert.Equal(Vector3.zero, fly(ItemType.EXP));
            Assert.Equal(5, fly(ItemType.BATTLEPASS).x);
            Assert.Equal(5, fly((ItemType)100).x); // any other item goes to the bag, showing the item
            // The icons still flying come from the last call, so they show item 7.
            Assert.All(Flying(), i => Assert.Equal(7, i.ShownItem.ID));

            // With a window named BattlePassPanel visible and the pass diamond transform set,
            // diamonds go to that transform at x 6 instead of the top bar.
            XLuaAPI.XLuaUtil.BattlePassDiamond = new GameObject("passDiamond").transform;
            XLuaAPI.XLuaUtil.BattlePassDiamond.position = new Vector3(6, 0, 0);
            XLuaAPI.XLuaUtil.VisibleWindows.Add("BattlePassPanel");
            Assert.Equal(6, fly(ItemType.DIAMOND).x);
            // The shop is reached through the Lua params' shopPanel table and its window entry. It
            // takes part only while that window's isVisible is true.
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
            // With the shop visible, cassette goes to 7 and diamond to 8. BattlePassPanel is still
            // listed as visible, so the shop wins over it for diamonds.
            Assert.Equal(7, fly(ItemType.CAS).x);
            Assert.Equal(8, fly(ItemType.DIAMOND).x);

            // Once the level map page has a mainBattlePass object, battle pass rewards go there at
            // x 10 instead of the bag.
            var pass = new GameObject("mainBattlePass");
            pass.transform.position = new Vector3(10, 0, 0);
            ManagerBase<PortailtHallUIManager>.instance.GetWindow<PortrailUIMobileLevelMapPage>().mainBattlePass = pass;
            Assert.Equal(10, fly(ItemType.BATTLEPASS).x);

            land();
            // FlyExpV2 goes to the exp part at x 4, and every icon shares that target.
            PortraitUIMobileFlyingItemManager.FlyExpV2(1, Vector3.zero, start);
            Assert.Equal(new[] { 4f }, Flying().Select(i => i.Target.x).Distinct());
            land();
            // FlyActiveV2 aims at the position passed as its second argument, (11, 0, 0), not at a
            // bar part.
            PortraitUIMobileFlyingItemManager.FlyActiveV2(1, new Vector3(11, 0, 0), start);
            Assert.Equal(new[] { 11f }, Flying().Select(i => i.Target.x).Distinct());
        }

        /// <summary>The window on top of the host's stack (its name as opened, less the folder).</summary>
        private static ILRuntimeWindow Top()
        {
            // Windows are added at the end of the host's list as they open, so the last entry is
            // the newest. The cast gives null when that window is not an ILRuntimeWindow.
            return UIManager.Instance.windows.Last() as ILRuntimeWindow;
        }

        private static void Press(ILRuntimeComponent owner, string button)
        {
            // Invokes the click directly, then runs one frame so deferred work such as server
            // replies and newly opened windows is done before the caller asserts.
            owner.AssetReference.GetButton(button).onClick.Invoke();
            Frames.Run();
        }

        [Fact]
        public void TheSpaceStationsButtonsOpenTheClubTheCrystalAndTheHostsScreens()
        {
            GameScreens.Start();
            var club = GameScreens.Club();
            GameScreens.ServeClub(club);
            var hub = ILRuntimeUtil.OpenPanel("UISpaceStationPanel");
            Frames.Run();
            // With a club served, the club button opens the guild main window and hands it the
            // same club object under the InitedData key ClubData.
            Press(hub, "club");
            Assert.Equal("ui_guild_main", Top().name);
            Assert.Same(club, Top().InitedData["ClubData"]);
            UIManager.Instance.Back();

            // A reply with a non-zero Code means no club, so the same button opens the recruit
            // window instead.
            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Code = 1, Error = "no club" });
            Press(hub, "club");
            Assert.Equal("ui_guild_recruit", Top().name);
            UIManager.Instance.Back();

            Press(hub, "crystal");
            Assert.Equal("ResonanceCrystal_Panel", Top().name);
            UIManager.Instance.Back();

            // Each of these buttons calls a host Show method and opens no hotfix window.
            foreach (var button in new[] { "makus", "currency", "gacha", "chipLab", "weaponLab" })
                Press(hub, button);
            // Substring(22) strips the prefix: "PortailtHallUIManager." has 22 characters, so
            // "PortailtHallUIManager.ShowGachaPanel" becomes "ShowGachaPanel". The order matches
            // the press order.
            Assert.Equal(new[] { "ShowCommonUpgradePanel", "ShowCommonShopPanel", "ShowGachaPanel", "ShowChipHandBook", "ShowWeaponUpgrade" },
                HostCalls.Calls.Select(c => c.Name).Where(n => n.StartsWith("PortailtHallUIManager.Show")).Select(n => n.Substring(22)));
            // The coming-soon button shows an error hint whose text is the localized term.
            LocalizationManager.AddTerm("UI_Window_Comming_Soon", "Coming soon");
            Press(hub, "commingBtn");
            Assert.Equal("Coming soon", HostCalls.Of("UIManager.commonHint.ShowErrorHint").Single()[0]);

            // On the galaxy hub, starTower and bounty call host panels and multiPlayer shows a
            // hint. The hint count is 2 because the coming-soon hint above is still recorded.
            var galaxy = ILRuntimeUtil.OpenPanel("UIGalaxyPanel");
            Frames.Run();
            Press(galaxy, "starTower");
            Press(galaxy, "bounty");
            Press(galaxy, "multiPlayer");
            Assert.Single(HostCalls.Of("PortailtHallUIManager.ShowTowerPanel"));
            Assert.Single(HostCalls.Of("PortailtHallUIManager.ShowBountyPanel"));
            Assert.Equal(2, HostCalls.Of("UIManager.commonHint.ShowErrorHint").Count);
            // The galaxy hub marks root.stargate clicked with both flags false.
            Assert.Contains(new object[] { "root.stargate", false, false }, HostCalls.Of("RedDotManager.MarkNodeClicked"));
        }

        /// <summary>A hub on top again lets a waiting tutorial start once no sub page, blocker or new unlock is left.</summary>
        [Fact]
        public void AHubOnTopAgainReleasesTheTutorialWaitOnlyWhenTheHallIsClear()
        {
            // Both hubs go through the same checks, and GameScreens.Start resets the host before
            // each.
            foreach (var name in new[] { "UISpaceStationPanel", "UIGalaxyPanel" })
            {
                GameScreens.Start();
                GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Code = 1 });
                var hall = ManagerBase<PortailtHallUIManager>.instance;
                // Holds the saved unlock list itself, so adding to it and clearing it below change
                // the save the hall reads.
                var unlocks = GameManager.Instance.savedData.newUnlocks;
                Open(name);
                PortrailUIMobileLevelMapPage.TutorialShowNeedWait = true;
                // Opening personal info over the hub and going back puts the hub on top again. The
                // wait flag is then read.
                System.Func<bool> backToHub = () =>
                {
                    Open("UIPersonalInfoPanel");
                    UIManager.Instance.Back();
                    return PortrailUIMobileLevelMapPage.TutorialShowNeedWait;
                };
                // Any one of an open sub page, an unread new unlock or the block flag keeps the
                // tutorial waiting. Only with all three clear does the flag drop to false.
                hall.SubPageCount = 1;
                Assert.True(backToHub());
                hall.SubPageCount = 0;
                unlocks.Add(5);
                Assert.True(backToHub());
                unlocks.Clear();
                PortrailUIMobileLevelMapPage.BlockTutorialShow = true;
                Assert.True(backToHub());
                PortrailUIMobileLevelMapPage.BlockTutorialShow = false;
                Assert.False(backToHub());
            }
        }

        /// <summary>Other screens open the club and the crystal through the hub's messages, only while the hub lives.</summary>
        [Fact]
        public void TheHubsMessagesOpenTheClubAndTheCrystalUntilTheHubCloses()
        {
            GameScreens.Start();
            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Code = 1 });
            ILRuntimeUtil.OpenPanel("UISpaceStationPanel");
            Frames.Run();
            // The club message asks the server first, so a frame runs before checking. The reply
            // has no club, so recruit opens.
            ILRuntimeMessager.Broadcast(DoubleUIMsg.showClubPage.ToString());
            Frames.Run();
            Assert.Equal("ui_guild_recruit", Top().name);
            // The crystal message opens its window without a frame.
            ILRuntimeMessager.Broadcast(DoubleUIMsg.showCrystal.ToString());
            Assert.Equal("ResonanceCrystal_Panel", Top().name);
            // Two Back calls pop the crystal and recruit windows, leaving the hub on top.
            UIManager.Instance.Back();
            UIManager.Instance.Back();
            Assert.Equal("UISpaceStationPanel", Top().name);
            // After the hub is closed, neither message opens anything and the window list stays
            // empty.
            UIManager.Instance.Back();
            ILRuntimeMessager.Broadcast(DoubleUIMsg.showCrystal.ToString());
            ILRuntimeMessager.Broadcast(DoubleUIMsg.showClubPage.ToString());
            Frames.Run();
            Assert.Empty(UIManager.Instance.windows);
        }

        /// <summary>Runs the host's part and fails on any exception the DLL's callbacks logged meanwhile.</summary>
        private static void NoExceptions(System.Action run)
        {
            var exceptions = new List<string>();
            // Only Exception-type log entries are kept, as text plus stack. Errors and warnings
            // pass.
            Application.LogCallback listen = (text, stack, type) => { if (type == LogType.Exception) exceptions.Add(text + stack); };
            Application.logMessageReceived += listen;
            try
            {
                run();
            }
            finally
            {
                // The listener is removed even if run throws. An exception thrown by run itself
                // propagates before the assert.
                Application.logMessageReceived -= listen;
            }
            // The assert comes after the run, so its message lists every logged exception at once.
            Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
        }

        /// <summary>The server's mail box: a page of the player's mails in the state asked for.</summary>
        private static void ServeMails(params Mail[] mails)
        {
            // Pages are 1-based: page 2 with size 10 skips 10 and takes up to 10 mails in the
            // requested state. Called with no mails, every page is empty.
            GameServer.Handle<GetMailPageReq>((req, head) => new GetMailPageRsp
            {
                Data = new GetMailPageData { Mails = mails.Where(m => m.State == req.State).Skip((req.Page - 1) * req.PageSize).Take(req.PageSize).ToArray() },
            });
        }

        [Fact]
        public void TheBarsButtonsReachTheirScreensAndTheBarsShowStaminaMailAndHints()
        {
            GameScreens.Start();
            NoExceptions(() =>
            {
                // Stamina 25 of 60 becomes the label "25/60". One unread mail among the served
                // ones should light the mail hint.
                StaminaManager.Instance.Stamina = 25;
                StaminaManager.Instance.MaxStamina = 60;
                ServeMails(new Mail { State = MailState.Read }, new Mail { State = MailState.Unread });
                var top = GameScreens.Component("HotfixProject.UI.UITopBar");
                var side = GameScreens.Component("HotfixProject.UI.UISideBar");
                var mailHint = GameScreens.Part(side, "mailHintNode");
                // The hint is turned off first, so seeing it active after a frame shows the bar
                // set it.
                mailHint.SetActive(false);
                Frames.Run();
                Assert.Equal("25/60", GameScreens.Tmp(top, "staminaLabel"));
                Assert.True(mailHint.activeSelf);
                LocalizationManager.AddTerm("Notice_Get_New_Friend_Apply", "New friend request");
                LocalizationManager.AddTerm("Notice_Get_Battle_Together_Apply", "Invited to play");
                // A friend request and a play invite each raise a hint with their localized term,
                // in that order.
                XGOFriendsManager.Instance.Raise(new OnFriendEvent { FriendEvent = FriendEventType.Request });
                MatchmakingInviteManager.Instance.Receive();
                Assert.Equal(new[] { "New friend request", "Invited to play" }, HostCalls.Of("UIManager.commonHint.ShowHint").Select(a => a[0]));
                // Leaving and re-entering the hall makes the bar again; only the living bar answers an invite.
                UnityEngine.Object.Destroy(side.gameObject);
                side = GameScreens.Component("HotfixProject.UI.UISideBar");
                // Calls are cleared so that only the hint raised by this invite is counted. A
                // single hint shows the destroyed bar no longer answers.
                HostCalls.Calls.Clear();
                MatchmakingInviteManager.Instance.Receive();
                Assert.Single(HostCalls.Of("UIManager.commonHint.ShowHint"));

                // Outside a game, settingButton goes to the hall's ShowSetting. Once inGame is
                // true it goes to InGameUIManager.ShowSetting instead.
                foreach (var button in new[] { "staminaButton", "casButton", "diamondButton", "settingButton" })
                    Press(top, button);
                QuaviNor.GameManager.Instance.inGame = true;
                Press(top, "settingButton");
                // The stamina button passes true to ShowStaminna. The cassette and diamond buttons
                // open the shop on their own jump types.
                Assert.Equal(new object[] { true }, HostCalls.Of("PortailtHallUIManager.ShowStaminna").Single());
                Assert.Equal(new object[] { ShopJumpType.CASSETTE, ShopJumpType.DIAMOND }, HostCalls.Of("PortailtHallUIManager.LevelMapShowShopPanel").Select(a => a[0]));
                Assert.Single(HostCalls.Of("PortailtHallUIManager.ShowSetting"));
                Assert.Single(HostCalls.Of("InGameUIManager.ShowSetting"));

                HostCalls.Calls.Clear();
                // Substring(26) strips "PortailtHallUIManager.Show", which has 26 characters, so
                // "PortailtHallUIManager.ShowFirstRecharge" becomes "FirstRecharge".
                foreach (var button in new[] { "firstChargeBtn", "7DayBtn", "bindAccountBtn", "shopBtn", "realNameBtn", "luckyTurntableBtn", "advBtn", "missionBtn", "mailBtn", "bagBtn" })
                    Press(side, button);
                Assert.Equal(new[] { "FirstRecharge", "SevenDay", "BindAccountPanel", "ShopPanel", "VerifiedPanel", "Turntable", "AdventureLevelPanel", "Mission", "Mail", "Bag" },
                    HostCalls.Calls.Select(c => c.Name).Where(n => n.StartsWith("PortailtHallUIManager.Show")).Select(n => n.Substring(26)));
                // The new-player button opens a hotfix window rather than calling the host.
                Press(side, "newPlayer");
                Assert.Equal("MP_NewPlayer_Gift", Top().name);
                // The red heart panel needs its prefab's activity_type param, an exchange activity
                // 31, saved end and close times, and both countdown terms before the press can
                // open it.
                GameScreens.Prefab("MP_Activity_RedHeart_Panel").GetComponent<ILRuntimeAssetReference>().SetParam("activity_type", "TYPE_EXCHANGE");
                ActivityManager.Instance.Add(new Activity { ID = 31, AwardID = 5, Type = ActivityType.TYPE_EXCHANGE });
                GameManager.Instance.savedData.activityInfo[31] = new ActivityData { endTime = GameScreens.Now(60), closeTime = GameScreens.Now(120) };
                LocalizationManager.AddTerm("UI_Window_Activity_Exchange_End_CountDown", "{0}");
                LocalizationManager.AddTerm("UI_Window_Activity_Exchange_Close_CountDown", "{0}");
                Press(side, "redHeartBtn");
                Assert.Equal("MP_Activity_RedHeart_Panel", Top().name);
            });
        }

        /// <summary>The hall hides and shows both bars; on showing, the top bar reads stamina and the ad grants left again.</summary>
        [Fact]
        public void ShowingTheBarsAgainRefreshesStaminaTheAdHintAndTheRealNameBar()
        {
            GameScreens.Start();
            ServeMails();
            var top = GameScreens.Component("HotfixProject.UI.UITopBar");
            var side = GameScreens.Component("HotfixProject.UI.UISideBar");
            var staminaHint = GameScreens.Part(top, "staminaHintNode");
            // Broadcasts showTopAndSide with the show flag that both bars read from the message's
            // data.
            System.Action<bool> show = on => ILRuntimeMessager.Broadcast("showTopAndSide", new Dictionary<string, object> { { "show", on } });
            // Hiding sets the top bar's alpha to 0 and stops the side bar from blocking raycasts.
            show(false);
            Assert.Equal(0, GameScreens.Part(top, "canvasGroup").GetComponent<CanvasGroup>().alpha);
            Assert.False(GameScreens.Part(side, "canvasGroup").GetComponent<CanvasGroup>().blocksRaycasts);

            StaminaManager.Instance.Stamina = 30;
            StaminaManager.Instance.MaxStamina = 60;
            // Ad grants left are 5 − 4 = 1 with no cooldown, so showing the bars turns the stamina
            // hint on and redraws "30/60".
            StaminaManager.Instance.StaminaConfig.ADGainMaxTime = 5;
            StaminaManager.Instance.StaminaAwardByAd = 4;
            show(true);
            Assert.Equal(1, GameScreens.Part(side, "canvasGroup").GetComponent<CanvasGroup>().alpha);
            Assert.Equal("30/60", GameScreens.Tmp(top, "staminaLabel"));
            Assert.True(staminaHint.activeSelf);
            // A running ad cooldown of 60 hides the hint even though a grant is left.
            StaminaManager.Instance.NextADLeftTime = 60;
            show(true);
            Assert.False(staminaHint.activeSelf);
            // At 5 − 5 = 0 grants left, the hint stays hidden even with no cooldown.
            StaminaManager.Instance.NextADLeftTime = 0;
            StaminaManager.Instance.StaminaAwardByAd = 5;
            show(true);
            Assert.False(staminaHint.activeSelf);

            // The real-name bar follows the saved verification on the official build and on Huawei only.
            var verified = GameScreens.Part(top, "realNameBar").GetComponent<PortraitUIMobileVerifiedBar>();
            GameManager.Instance.savedData.localRealNameAuthData.Value = 1234;
            show(true);
            Assert.Equal(1234, verified.AuthTime);
            // Off the official build on another channel, the bar keeps 1234 though the save now
            // holds 5678. Switching to the channel name that is checked brings 5678 in.
            PlatformManager.Instance.official = false;
            PlatformManager.Instance.channelName = "oppo";
            GameManager.Instance.savedData.localRealNameAuthData.Value = 5678;
            show(true);
            Assert.Equal(1234, verified.AuthTime);
            PlatformManager.Instance.channelName = "huawei";
            show(true);
            Assert.Equal(5678, verified.AuthTime);
        }

        /// <summary>
        /// The hall asks the side bar to offer the new-player gift: it opens by itself once a server day, at most the
        /// configured number of times, while the gift is unlocked and unbought and no tutorial runs.
        /// </summary>
        [Fact]
        public void TheNewPlayerGiftOpensByItselfOnceADayUpToItsLimit()
        {
            GameScreens.Start();
            ServeMails();
            GameScreens.Component("HotfixProject.UI.UISideBar");
            var save = GameManager.Instance.savedData;
            // Holds the tutorial flag object itself, so setting its Value changes what the side
            // bar sees.
            var tutorial = ManagerBase<PortraitMainMenuTutorialManager>.instance.InTutorial;
            // The broadcast asks the side bar to offer the gift. The count is of gift windows in
            // the stack, which build up because none is closed.
            System.Func<int> offer = () =>
            {
                ILRuntimeMessager.Broadcast(DoubleUIMsg.UpdateNewPlayerGiftGroup.ToString());
                return UIManager.Instance.windows.Count(w => w.name == "MP_NewPlayer_Gift");
            };
            // Moves server time forward one day, which is what makes the gift offerable again.
            System.Action nextDay = () => ServerTimeManager.Instance.CurrentServerTime = ServerTimeManager.Instance.CurrentServerTime.AddDays(1);

            ServerTimeManager.Instance.CurrentServerTime = new System.DateTime(2026, 12, 31); // the next day is in the new year
            Assert.Equal(0, offer()); // the gift is not unlocked yet
            // Unlock function 2 turns on the gift. While a tutorial runs, the offer is still
            // refused.
            save.unlockFunctions.Add(2);
            tutorial.Value = true;
            Assert.Equal(0, offer());
            tutorial.Value = false;
            Assert.Equal(1, offer());
            Assert.Equal(1, offer()); // once a day
            nextDay();
            // Each new server day adds one window until the limit of 3 is reached.
            Assert.Equal(2, offer());
            nextDay();
            Assert.Equal(3, offer());
            nextDay();
            Assert.Equal(3, offer()); // at most newPlayerMaxShowCount times

            PlatformManager.Instance.userId = "player-2"; // another account on the device counts its own
            // A buy count of 1 in the new-gift category at slot 0 blocks the offer, even for the
            // new account. Setting it back to 0 lets a fourth window open.
            save.shopInfos[GameConfig.NewGiftCategory] = new ShopInfo { buyCount = new Dictionary<int, int> { { 0, 1 } } };
            Assert.Equal(3, offer());
            save.shopInfos[GameConfig.NewGiftCategory].buyCount[0] = 0;
            Assert.Equal(4, offer());
        }

        /// <summary>Runs the host's part on a phone platform (the collect-setting rows are per platform), then restores it.</summary>
        private static void On(RuntimePlatform platform, System.Action run)
        {
            // Sets the platform for the run and puts the old one back in finally, even if the run
            // throws.
            var was = Application.platform;
            Application.platform = platform;
            try
            {
                run();
            }
            finally
            {
                Application.platform = was;
            }
        }

        private static ILRuntimeWindow Open(string name)
        {
            // One frame after opening lets the window finish its setup before callers read its
            // parts.
            var window = ILRuntimeUtil.OpenPanel(name);
            Frames.Run();
            return window;
        }

        [Fact]
        public void ThePrivacySettingsButtonsOpenEachPrivacyScreen()
        {
            GameScreens.Start();
            On(RuntimePlatform.Android, () => NoExceptions(() =>
            {
                var privacy = Open("UIPrivacySettingPanel");
                var opened = new List<string>();
                // Each button opens its PrivacySDK_Window_2 screen. Back returns to the settings
                // between presses, so Top reads the newly opened screen each time.
                foreach (var button in new[] { "policy_simple", "personal_info_collect_setting", "personal_info_query_manage", "ad_feedback_setting", "personal_info_download" })
                {
                    Press(privacy, button);
                    opened.Add(Top().name);
                    UIManager.Instance.Back();
                }
                Assert.Equal(new[] { "PrivacySDK_Window_2_Policy_Simple", "PrivacySDK_Window_2_Personal_Info_Collect_Setting", "PrivacySDK_Window_2_Personal_Info_Query_Manage",
                    "PrivacySDK_Window_2_Ad_Feedback_Setting", "PrivacySDK_Window_2_Personal_Info_Download" }, opened);
                // The full policy goes through a channel action with an empty string as its second
                // argument.
                Press(privacy, "policy_full");
                Assert.Equal(new object[] { ChannelAction.VIEW_PRIVACY_POLICY, "" }, HostCalls.Of("PlatformManager.DoChannelAction").Last());
                // Two web pages open through the hall. On Android the thirdparty link gets its
                // Android page, unlike the desktop run in the next fact.
                Press(privacy, "personal_info_collect_list");
                Press(privacy, "thirdparty");
                Assert.Equal(new[] { "https://policy.example/privacy/personal_info_collect_list.html", "https://policy.example/privacy/thirdparty_android.html" },
                    HostCalls.Of("PortailtHallUIManager.ShowInternalWebURL").Select(a => a[0]));
            }));
        }

        /// <summary>Buttons shown for the account and the device: download not for a visitor, collect settings only with rows for this platform.</summary>
        [Fact]
        public void ThePrivacySettingsShowDownloadAndCollectSettingsOnlyWhereTheyApply()
        {
            GameScreens.Start();
            var privacy = Open("UIPrivacySettingPanel");
            // On the desktop platform the collect-settings button is hidden and download is shown.
            Assert.False(privacy.AssetReference.GetButton("personal_info_collect_setting").gameObject.activeSelf); // no rows for this desktop
            Assert.True(privacy.AssetReference.GetButton("personal_info_download").gameObject.activeSelf);
            Press(privacy, "thirdparty");
            Assert.Equal("https://policy.example/privacy/thirdparty.html", HostCalls.Of("PortailtHallUIManager.ShowInternalWebURL").Single()[0]);
            UIManager.Instance.Back();
            // A visitor account hides download. The window is opened again so the flag is read
            // afresh.
            PlatformManager.Instance.visitor = true;
            privacy = Open("UIPrivacySettingPanel");
            Assert.False(privacy.AssetReference.GetButton("personal_info_download").gameObject.activeSelf);

            foreach (var platform in new[] { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer })
                On(platform, () =>
                {
                    // On each phone platform the collect window lists a single row, with detail
                    // text chosen for that platform. Pressing its setting button asks the platform
                    // to open its privacy settings, which gives 2 calls in all.
                    var collect = Open("Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Collect_Setting");
                    var cell = GameScreens.Part(collect, "scroll_view").GetComponent<UIMobileItemGridView>().Cells.Single();
                    Assert.Equal(platform == RuntimePlatform.Android ? "Model and OS" : "Model and OS (iOS)", cell.AssetReference.GetText("detail").text);
                    Press(cell, "setting");
                });
            Assert.Equal(2, HostCalls.Of("PlatformManager.OpenPrivacySetting").Count);
        }

        private static List<object[]> ChannelActions(ChannelAction action)
        {
            // Keeps only the DoChannelAction calls whose first argument is the given action, in
            // call order.
            return HostCalls.Of("PlatformManager.DoChannelAction").Where(a => (ChannelAction)a[0] == action).ToList();
        }

        [Fact]
        public void ThePersonalisedAdsToggleTellsThePlatformAndKeepsEachUsersChoice()
        {
            GameScreens.Start();
            System.Func<CustomUIToggle> open = () =>
            {
                // Closes every window first, so each call opens a fresh ad feedback window that
                // reads the saved choice.
                while (UIManager.Instance.windows.Count > 0)
                    UIManager.Instance.Back();
                return GameScreens.Part(Open("Privacy_SDK/PrivacySDK_Window_2_Ad_Feedback_Setting"), "toggle").GetComponent<CustomUIToggle>();
            };
            var toggle = open();
            // The toggle starts on. Turning it off sends SetPersonalizedAds with "1", and turning
            // it on later sends "0".
            Assert.True(toggle.IsOn);
            toggle.IsOn = false;
            Assert.Equal("1", ChannelActions(ChannelAction.SetPersonalizedAds).Single()[1]);

            // Reopening shows the saved off state and sends nothing, since showing the choice is
            // not a change.
            toggle = open();
            Assert.False(toggle.IsOn);
            Assert.Single(ChannelActions(ChannelAction.SetPersonalizedAds)); // showing the choice sends nothing
            // Another user id sees the default on, so the choice is kept per user.
            PlatformManager.Instance.userId = "player-2";
            Assert.True(open().IsOn);
            PlatformManager.Instance.userId = "player-1";
            toggle = open();
            toggle.IsOn = true;
            Assert.Equal("0", ChannelActions(ChannelAction.SetPersonalizedAds).Last()[1]);
            Assert.True(open().IsOn);
        }

        /// <summary>The platform's user info (what GetUserInfo fetches): the real name and id behind the account.</summary>
        private static void UserInfo()
        {
            // Sets the platform user name, the identified name and the id code, plus an answer for
            // GetUserInfo so that request completes.
            PlatformManager.Instance.userName = "nova_pilot";
            ((DHUnionPlatformManager)PlatformManager.Instance).ohayooUserInfomation = new OhayooUserInfo { identify_name = "Li Lei", identify_code = "110101" };
            PlatformManager.Instance.Answers[ChannelAction.GetUserInfo] = "ok";
        }

        [Fact]
        public void DownloadingPersonalDataMailsTheUserInfoOnceThePlatformAnswers()
        {
            GameScreens.Start();
            LocalizationManager.AddTerm("Personal_Info_Download_Title", "My data");
            LocalizationManager.AddTerm("Personal_Info_Download_Body", "{0}: {1} {2}");
            var download = Open("Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Download");
            // With no answer set, the first press sends one GetUserInfo request that never
            // returns. The second press is ignored while it waits, and no mail is opened.
            Press(download, "download");
            Press(download, "download"); // the first request is still waiting for the platform
            Assert.Single(ChannelActions(ChannelAction.GetUserInfo));
            Assert.Empty(HostCalls.Of("Application.OpenURL"));

            UIManager.Instance.Back();
            UserInfo();
            // Once the platform answers, one press opens a mail link. The body term "{0}: {1} {2}"
            // is filled with the user name, identified name and id code, with spaces escaped as
            // %20 and the colon as %3A.
            Press(Open("Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Download"), "download");
            Assert.Equal("mailto:?subject=My%20data&body=nova_pilot%3A%20Li%20Lei%20110101", HostCalls.Of("Application.OpenURL").Single()[0]);
        }

        [Fact]
        public void TheRealNameScreenShowsTheNameAndIdTheVerifiedListLeadsTo()
        {
            GameScreens.Start();
            UserInfo();
            var list = Open("Privacy_SDK/PrivacySDK_Window_3_Personal_Info_List");
            // Without real-name auth, the verify label shows the unverified text and the realname
            // button opens nothing.
            Assert.Equal("未认证", list.AssetReference.GetText("verify").text);
            Press(list, "realname");
            Assert.Equal("PrivacySDK_Window_3_Personal_Info_List", Top().name); // not verified: no details
            UIManager.Instance.Back();

            // With realNameAuth set, the label changes and realname opens the details window. The
            // name and id fields are filled one frame later from the platform's user info.
            PlatformManager.Instance.realNameAuth = true;
            list = Open("Privacy_SDK/PrivacySDK_Window_3_Personal_Info_List");
            Assert.Equal("已认证", list.AssetReference.GetText("verify").text);
            Press(list, "realname");
            var realName = Top();
            Frames.Run();
            Assert.Equal("Li Lei", realName.AssetReference.GetText("name").text);
            Assert.Equal("110101", realName.AssetReference.GetText("id").text);
        }

        [Fact]
        public void RevokingTheDouyinAuthorisationAsksThenConfirmsAndReturnsToTheTitle()
        {
            GameScreens.Start();
            // GetBGDAGreement is answered with "1" up front. The authorization button shows only
            // when the douyinLogin flag is set.
            PlatformManager.Instance.Answers[ChannelAction.GetBGDAGreement] = "1";
            var query = Open("Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Query_Manage");
            Assert.False(query.AssetReference.GetButton("authorization").gameObject.activeSelf); // not a Douyin login
            UIManager.Instance.Back();
            PlatformManager.Instance.douyinLogin = true;
            query = Open("Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Query_Manage");
            Assert.True(query.AssetReference.GetButton("authorization").gameObject.activeSelf);
            Press(query, "personal_info");
            Assert.Equal("PrivacySDK_Window_3_Personal_Info_List", Top().name);
            UIManager.Instance.Back();
            Press(query, "authorization");
            var authorization = Top();
            Assert.Equal("PrivacySDK_Window_3_Douyin_Authorization", authorization.name);

            // Remove asks for confirmation first. A cancel sends no ConfirmBGDAGreement.
            Press(authorization, "remove");
            UIManager.Instance.confirmationDialog.Last.Cancel();
            Assert.Empty(ChannelActions(ChannelAction.ConfirmBGDAGreement));
            Press(authorization, "remove");
            // With an answer set, confirming sends the action once. Returning to the title waits
            // until two frames later.
            PlatformManager.Instance.Answers[ChannelAction.ConfirmBGDAGreement] = "1";
            UIManager.Instance.confirmationDialog.Last.Confirm();
            Assert.Single(ChannelActions(ChannelAction.ConfirmBGDAGreement));
            Assert.Empty(HostCalls.Of("GameManager.ReturnToTitleScreen"));
            Frames.Run(2);
            Assert.Single(HostCalls.Of("GameManager.ReturnToTitleScreen"));
        }

        [Fact]
        public void DeletingTheAccountNeedsTheConfirmToggleThenLogsOutAndReturnsToTheTitle()
        {
            GameScreens.Start();
            var delete = Open("UIDeleteAccountPanel");
            var next = delete.AssetReference.GetButton("next");
            var toggle = GameScreens.Part(delete, "confirm_toggle").GetComponent<Toggle>();
            // Until the confirm toggle is on, next is grey and pressing it shows no dialog.
            Assert.True(next.GetComponent<PortraitUIMobileGrayButton>().IsGray);
            Press(delete, "next");
            Assert.Empty(UIManager.Instance.confirmationDialog.Shown);

            toggle.isOn = true;
            Assert.False(next.GetComponent<PortraitUIMobileGrayButton>().IsGray);
            // Confirming the dialog sends ConfirmLogoutAccount once, and the return to the title
            // follows after two frames.
            Press(delete, "next");
            PlatformManager.Instance.Answers[ChannelAction.ConfirmLogoutAccount] = "ok";
            UIManager.Instance.confirmationDialog.Last.Confirm();
            Assert.Single(ChannelActions(ChannelAction.ConfirmLogoutAccount));
            Frames.Run(2);
            Assert.Single(HostCalls.Of("GameManager.ReturnToTitleScreen"));

            // Detail opens the logout text window, even after the logout flow above.
            Press(delete, "detail");
            Assert.Equal("PrivacySDK_Window_Logout_Text_Detail", Top().name);
        }

        /// <summary>The language window's prefab: its template language toggle belongs to the window's toggle group.</summary>
        private static void LanguagePrefab()
        {
            var prefab = GameScreens.Prefab("UISettingLanguagePanel").transform;
            // Joining the template to the group makes the toggles cloned from it exclusive:
            // turning on one turns off the others.
            prefab.Find("template").GetComponent<Toggle>().group = prefab.Find("toggle_group").GetComponent<ToggleGroup>();
        }

        [Fact]
        public void ChangingTheLanguageSavesTheChoiceAndReturnsToTheTitle()
        {
            GameScreens.Start();
            LanguagePrefab();
            LocalizationManager.AddTerm("Language-English", "English");
            LocalizationManager.AddTerm("Language-Chinese", "Chinese");
            LocalizationManager.AddTerm("UI_Setting_Change_Language_Hint", "Switch to {0}?");
            // Adds a Chinese-language text for the same term, separate from the English one above.
            LocalizationManager.AddTerm("Language-Chinese", "中文", "Chinese");
            // The server accepts the save with an empty Callback.
            GameServer.Handle<PlayerRequestSaveConfigData>((req, head) => new Callback());
            var language = Open("UISettingLanguagePanel");
            var toggles = GameScreens.Part(language, "content_root").GetComponentsInChildren<Toggle>();
            Assert.Equal(new[] { "English", "Chinese" }, toggles.Select(t => t.GetComponentInChildren<Text>().text));
            // The current language, English, starts selected.
            Assert.Equal(new[] { true, false }, toggles.Select(t => t.isOn));

            toggles[1].isOn = true;
            Assert.False(toggles[0].isOn);
            Press(language, "confirm");
            // The hint term is filled with the chosen language's label.
            Assert.Equal("Switch to Chinese?", UIManager.Instance.confirmationDialog.Last.Content);
            UIManager.Instance.confirmationDialog.Last.Confirm();
            Frames.Run();
            // The single request sent carries the new language name. A return to the title
            // follows.
            var saved = (PlayerRequestSaveConfigData)ServiceNetworkManager.Instance.Service.Sent.Single().request;
            Assert.Equal("Chinese", saved.configData.currentLanguage);
            Assert.Single(HostCalls.Of("GameManager.ReturnToTitleScreen"));
        }

        /// <summary>The window opens on the current language; a refused save leaves the player where they are.</summary>
        [Fact]
        public void TheLanguageWindowStartsOnTheCurrentLanguageAndARefusedSaveStays()
        {
            GameScreens.Start();
            LanguagePrefab();
            LocalizationManager.AddTerm("Language-English", "English");
            LocalizationManager.AddTerm("Language-Chinese", "中文", "Chinese");
            LocalizationManager.AddTerm("Language-Japanese", "日本語", "Japanese");
            LocalizationManager.AddTerm("UI_Setting_Change_Language_Hint", "{0}?", "Japanese");
            // With Japanese current, the third toggle starts on and its label is the Japanese text
            // of its term.
            LocalizationManager.CurrentLanguage = "Japanese";
            // The server refuses the save with Errno 5 and no reply body.
            GameServer.Handle<PlayerRequestSaveConfigData>((req, head) => { head.Errno = 5; return null; });
            var language = Open("UISettingLanguagePanel");
            var toggles = GameScreens.Part(language, "content_root").GetComponentsInChildren<Toggle>();
            Assert.Equal(new[] { false, false, true }, toggles.Select(t => t.isOn));
            Assert.Equal("日本語", toggles[2].GetComponentInChildren<Text>().text);

            // Cancel sends nothing. Confirm sends one save, but the refusal means no return to the
            // title.
            Press(language, "confirm");
            UIManager.Instance.confirmationDialog.Last.Cancel();
            Assert.Empty(ServiceNetworkManager.Instance.Service.Sent);
            Press(language, "confirm");
            UIManager.Instance.confirmationDialog.Last.Confirm();
            Frames.Run();
            Assert.Single(ServiceNetworkManager.Instance.Service.Sent);
            Assert.Empty(HostCalls.Of("GameManager.ReturnToTitleScreen"));
        }

        [Fact]
        public void PersonalInfoShowsNicknameUserIdChannelAndVersion()
        {
            GameScreens.Start();
            MatchmakingManager.Instance.playerName = "Nova Pilot";
            MatchmakingManager.Instance.selfId = "10086";
            PlatformManager.Instance.channelName = "huawei";
            var personal = Open("UIPersonalInfoPanel");
            // The known channel name is shown as its localized label. Nick name, user id and
            // version come straight from their sources.
            Assert.Equal(new[] { "Nova Pilot", "10086", "华为", Application.version }, new[] { "nick_name", "user_id", "channel", "version" }.Select(n => GameScreens.Tmp(personal, n)));
            PlatformManager.Instance.channelName = "web";
            // A channel name with no mapping is returned unchanged.
            Assert.Equal("web", UIPersonalInfoPanel.GetChannelName());
        }
    }
}
