/*
 * Drives the hotfix activity, shop, first-pay, grow-fund, gift and item-use screens the way the
 * host does, then checks their text, the requests they send and the saved player data. Every test
 * starts by seeding tables, localization terms, the save and fake server handlers, either through
 * GameScreens.Start alone or through a Start helper that calls it first, before any screen is
 * opened. Open and the Start helpers feed the screens, and GameServer.Handle decides each reply
 * from the request and the current save. Frames.Run moves the host on so that replies are handled
 * and countdowns advance. The constructor and Dispose frame every test: any exception the host
 * logs in between fails it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameLogic;
using HotfixProject;
using HotfixProject.UI;
using I2.Loc;
using ILRuntimeMain;
using purchase;
using QuaviNor;
using QuaviNor.Table;
using QuaviNor.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GameManager = GameLogic.GameManager;

namespace HotfixTests
{
    /// <summary>The activity, first-pay, grow-fund, gift and item-use screens, opened and pressed as the host does.</summary>
    public class ActivityTests : IDisposable
    {
        /// <summary>
        /// Item IDs shared by the tables, the save and the fake replies: red hearts are the
        /// exchange currency, seeds and gems are rewards.
        /// </summary>
        const int RedHeart = 3001, Seed = 2001, Gem = 2002;

        // An exception the host logs (in Awake, Start, Update or a coroutine) fails the test.
        readonly List<string> exceptions = new List<string>();

        /// <summary>
        /// xUnit builds a fresh instance for each [Fact], so each test gets its own listener and
        /// its own exception list.
        /// </summary>
        public ActivityTests()
        {
            Application.logMessageReceived += Listen;
        }

        /// <summary>
        /// xUnit calls this after each test; the handler is removed first so this instance stops
        /// collecting, and a non-empty list then fails the test that logged it.
        /// </summary>
        public void Dispose()
        {
            Application.logMessageReceived -= Listen;
            Assert.Empty(exceptions);
        }

        /// <summary>
        /// Only LogType.Exception entries count; errors and warnings that the screens log do not
        /// fail a test.
        /// </summary>
        void Listen(string text, string stack, LogType type)
        {
            if (type == LogType.Exception)
                exceptions.Add(text);
        }

        static PlayerSaveData Save
        {
            get { return GameManager.Instance.savedData; }
        }

        /// <summary>
        /// Runs three frames after opening so the window's start-up code has run before the caller
        /// asserts; data, when given, goes to ILRuntimeUtil.OpenPanel unchanged.
        /// </summary>
        static ILRuntimeWindow Open(string name, Dictionary<string, object> data = null)
        {
            var window = ILRuntimeUtil.OpenPanel(name, data);
            Frames.Run(3);
            return window;
        }

        /// <summary>
        /// Scans every message the fake service recorded, keeps the requests of type T and returns
        /// the newest. It returns null when none was sent, which lets a test prove that a refused
        /// press sent nothing.
        /// </summary>
        static T Sent<T>() where T : class
        {
            return ServiceNetworkManager.Instance.Service.Sent.Select(s => s.request).OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// Arguments are key, value pairs, so their count must be even, because a lone trailing key
        /// reads past the array and throws. A repeated key keeps its last value, and no arguments
        /// give an empty customData. The activity ends one day after Now and closes two days after
        /// it, which the countdown assertions depend on.
        /// </summary>
        static ActivityData Data(params string[] customData)
        {
            var data = new ActivityData { customData = new Dictionary<string, string>(), endTime = GameScreens.Now(86400), closeTime = GameScreens.Now(2 * 86400) };
            for (int i = 0; i < customData.Length; i += 2)
                data.customData[customData[i]] = customData[i + 1];
            return data;
        }

        /// <summary>
        /// A repeated id keeps its last count. The exchange reply passes a negative red-heart
        /// count, and the test expects the player's 25 to fall to 15.
        /// </summary>
        static GetItemInfo Items(params (int id, long num)[] items)
        {
            var info = new GetItemInfo();
            foreach (var item in items)
                info.items[item.id] = item.num;
            return info;
        }

        /// <summary>
        /// customData is copied, so the state a handler reads stays untouched and the save changes
        /// only when the client stores the reply. statData is shared, not copied. The first-pay
        /// refusal test relies on this when it checks that the saved object is still the same one.
        /// </summary>
        static ActivityData With(ActivityData data, string key, string value)
        {
            var copy = new ActivityData { customData = new Dictionary<string, string>(data.customData), statData = data.statData, endTime = data.endTime, closeTime = data.closeTime };
            copy.customData[key] = value;
            return copy;
        }

        // ---- Exchange ----

        /// <summary>Exchange activity 31 (award group 5): row 1 gives a seed for 10 red hearts, 5 times (2 used); row 2 gives 3
        /// gems for 20, unlimited; a row of group 6 is another activity's. The player owns 25 red hearts.</summary>
        static void StartExchange()
        {
            GameScreens.Start();
            LocalizationManager.AddTerm("UI_Activity_Exchange_Times", "{0} left");
            LocalizationManager.AddTerm("UI_Activity_Exchange_Unlimit", "unlimited");
            LocalizationManager.AddTerm("UI_Window_Activity_Exchange_End_CountDown", "ends in {0}");
            LocalizationManager.AddTerm("UI_Window_Activity_Exchange_Close_CountDown", "closes in {0}");
            LocalizationManager.AddTerm("UI_Activity_End", "ended");
            LocalizationManager.AddTerm("Network_Error_E_PlayerRequestReachMaxCount", "no exchanges left");
            LocalizationManager.AddTerm("Notice_Error_No_Enough_ItemMoney", "not enough");
            // Gem has no Item row here; only the exchange currency and the seed are named.
            ItemManager.Instance.Add(new Item { ID = RedHeart, Name = "Red heart" }, new Item { ID = Seed, Name = "Mushroom" });
            ActivityManager.Instance.Add(new Activity { ID = 31, AwardID = 5, Type = ActivityType.TYPE_EXCHANGE });
            // The group-6 row reuses ID 1, so the screen has to pick rows by the activity's
            // AwardID, and the first test expects only the 2 rows of group 5.
            Activity_ExchangeManager.Instance.Add(
                new Activity_Exchange { AwardID = 5, ID = 1, Awards = new ItemNumPair { ID = Seed, Num = 1 }, Price = new ItemNumPair { ID = RedHeart, Num = 10 }, Limit = 5 },
                new Activity_Exchange { AwardID = 6, ID = 1, Awards = new ItemNumPair { ID = Seed, Num = 9 }, Price = new ItemNumPair { ID = RedHeart, Num = 1 }, Limit = 5 },
                new Activity_Exchange { AwardID = 5, ID = 2, Awards = new ItemNumPair { ID = Gem, Num = 3 }, Price = new ItemNumPair { ID = RedHeart, Num = 20 }, Limit = -1 });
            Save.items[RedHeart] = 25;
            // limit_1 counts exchanges already made on row 1: with Limit 5 and 2 used, 3 are left.
            Save.activityInfo[31] = Data("limit_1", "2");
            // The panel learns which activity type to show from a parameter on its prefab's asset
            // reference, and the cell prefab gets its two cost colours the same way.
            GameScreens.Prefab("MP_Activity_RedHeart_Panel").GetComponent<ILRuntimeAssetReference>().SetParam("activity_type", "TYPE_EXCHANGE");
            var cell = Resources.Load<GameObject>("UICells/HotfixProject.UI.UIActivityExchangeCell").GetComponent<ILRuntimeAssetReference>();
            cell.SetParam("greenColor", "00FF00");
            cell.SetParam("redColor", "FF0000");
        }

        static List<ILRuntimeGridViewCell> ExchangeRows(ILRuntimeWindow panel)
        {
            return GameScreens.Part(panel, "scroll_view").GetComponent<UIMobileItemGridView>().Cells;
        }

        static Button ExchangeButton(ILRuntimeGridViewCell row)
        {
            return row.AssetReference.GetGameObj("exchangeBtn").GetComponent<PortraitUIMobileGrayButton>().button;
        }

        [Fact]
        public void RedHeartScreenShowsTheRunningActivitysRowsCurrencyAndCountdown()
        {
            StartExchange();
            var panel = Open("MP_Activity_RedHeart_Panel");

            var rows = ExchangeRows(panel);
            // 3 rows carry AwardID 5 or 6, and only the 2 of group 5 reach the grid.
            Assert.Equal(2, GameScreens.Part(panel, "scroll_view").GetComponent<UIMobileItemGridView>().Data.Length);
            // Row 1 shows 5 - 2 = 3 left; row 2 has Limit -1 and shows the unlimited term instead
            // of a count.
            Assert.Equal(new[] { "3 left", "unlimited" }, rows.Select(r => r.AssetReference.GetTMP("exchangeTimes").text));
            Assert.Equal(new[] { "10", "20" }, rows.Select(r => r.AssetReference.GetTMP("moneyCost").text));
            var award = rows[1].AssetReference.GetGameObj("displayObj").GetComponent<PortraitUIMobileUnitDisplay>();
            Assert.Equal((Gem, 3L), (award.ItemId, award.Count));
            Assert.Equal("25", GameScreens.Tmp(panel, "ownedCount"));
            // endTime is a day ahead and closeTime two days ahead, and the texts show them as
            // 23:59:59 and 1d 23:59:59.
            Assert.Equal("ends in 23:59:59", GameScreens.Tmp(panel, "timerEndText"));
            Assert.Equal("closes in 1d 23:59:59", GameScreens.Tmp(panel, "timerCloseText"));
            // Two frames of 1800 each move the clock an hour, so the end countdown goes from
            // 23:59:59 to 22:59:59.
            Frames.Run(2, 1800f);
            Assert.Equal("ends in 22:59:59", GameScreens.Tmp(panel, "timerEndText"));

            panel.AssetReference.GetButton("itemDetailBtn").onClick.Invoke();
            // HostCalls records the arguments of each host call; the detail button passes the
            // currency's Item.
            Assert.Equal(RedHeart, ((Item)HostCalls.Of("UIManager.ShowCommonItemDetail").Single()[0]).ID);
            panel.AssetReference.GetButton("more").onClick.Invoke();
            Frames.Run(3);
            Assert.Equal("HotfixProject.UI.UIActivityExchangeShopPanel", ((ILRuntimeWindow)UIManager.Instance.windows.Last()).ClassFullPath);
        }

        [Fact]
        public void ExchangingSendsTheAmountPickedWithinTheLimitAndSavesTheReply()
        {
            StartExchange();
            CallbackActivityExchangeGetAward reply = null;
            // The fake reply grants req.num seeds, takes 10 red hearts for each one, and records 2
            // + num exchanges used on row 1.
            GameServer.Handle<PlayerRequestActivityExchangeGetAward>((req, head) => reply = new CallbackActivityExchangeGetAward
            {
                getItems = Items((Seed, req.num), (RedHeart, -10 * req.num)),
                activityData = Data("limit_1", (2 + req.num).ToString()),
            });
            var panel = Open("MP_Activity_RedHeart_Panel");

            // Pressing an enabled row opens the amount dialog as the newest window.
            ExchangeButton(ExchangeRows(panel)[0]).onClick.Invoke();
            var dialog = (ILRuntimeWindow)UIManager.Instance.windows.Last();
            Frames.Run(3);
            // 25 red hearts at 10 each buy 2 (3 exchanges are left).
            Assert.Equal("2/2", GameScreens.Tmp(dialog, "exchangeCountText"));
            // The cost follows the amount picked: 2 × 10 = 20.
            Assert.Equal(20, GameScreens.Part(dialog, "costAsset").GetComponent<PortraitUIMobileSimpleAsset>().Count);
            var add = dialog.AssetReference.GetButton("itemAddButton");
            var reduce = dialog.AssetReference.GetButton("itemReduceButton");
            // At the maximum the add button changes nothing; two presses of reduce go 2 to 1, and
            // the second stays at 1, the minimum.
            add.onClick.Invoke();
            Assert.Equal("2/2", GameScreens.Tmp(dialog, "exchangeCountText"));
            reduce.onClick.Invoke();
            reduce.onClick.Invoke();
            Assert.Equal("1/2", GameScreens.Tmp(dialog, "exchangeCountText"));
            Assert.Equal(10, GameScreens.Part(dialog, "costAsset").GetComponent<PortraitUIMobileSimpleAsset>().Count);
            var slider = GameScreens.Part(dialog, "itemNumberSlider").GetComponent<Slider>();
            // Setting the slider to 0 is pulled back up to 1, so the amount never drops below one
            // exchange.
            slider.value = 2;
            slider.value = 0;
            Assert.Equal(1, slider.value);

            dialog.AssetReference.GetGameObj("exchangeBtn").GetComponent<PortraitUIMobileGrayButton>().button.onClick.Invoke();
            // A destroyed Unity object compares to false, so this checks that the dialog closed on
            // pressing exchange.
            Assert.False(dialog);
            var request = Sent<PlayerRequestActivityExchangeGetAward>();
            Assert.Equal((31, 1, 1), (request.activityID, request.id, request.num));
            // Handling the reply: 1 seed gained, 25 - 10 = 15 red hearts left, and the reply's own
            // activityData object stored as the save entry.
            Frames.Run();
            Assert.Equal(1, Save.GetItemNum(Seed));
            Assert.Equal(15, Save.GetItemNum(RedHeart));
            Assert.Same(reply.activityData, Save.activityInfo[31]);
        }

        [Fact]
        public void AnExchangeRowRefusesWhenNoneIsLeftOrTheCurrencyIsShort()
        {
            StartExchange();
            // 5 of 5 exchanges used on row 1, and 15 red hearts are short of row 2's price of 20,
            // so both buttons turn gray and row 2's cost shows in the red colour set on the cell.
            Save.activityInfo[31] = Data("limit_1", "5");
            Save.items[RedHeart] = 15;
            var panel = Open("MP_Activity_RedHeart_Panel");
            var rows = ExchangeRows(panel);
            Assert.True(rows[0].AssetReference.GetGameObj("exchangeBtn").GetComponent<PortraitUIMobileGrayButton>().IsGray);
            Assert.True(rows[1].AssetReference.GetGameObj("exchangeBtn").GetComponent<PortraitUIMobileGrayButton>().IsGray);
            Assert.Equal(new Color(1f, 0f, 0f), rows[1].AssetReference.GetTMP("moneyCost").color);

            // Gray buttons still answer a press, with a hint in row order, and no dialog opens, so
            // the panel stays the newest window.
            ExchangeButton(rows[0]).onClick.Invoke();
            ExchangeButton(rows[1]).onClick.Invoke();
            Assert.Equal(new[] { "no exchanges left", "not enough" }, HostCalls.Of("UIManager.commonHint.ShowHint").Select(a => (string)a[0]));
            Assert.Same(panel, UIManager.Instance.windows.Last());

            // An unlimited row lets the dialog offer what the currency buys.
            Save.items[RedHeart] = 65;
            // The dialog reads the current count without the panel being reopened: 65 / 20 rounds
            // down to 3, and with no limit that is also the maximum.
            ExchangeButton(rows[1]).onClick.Invoke();
            var dialog = (ILRuntimeWindow)UIManager.Instance.windows.Last();
            Frames.Run(3);
            Assert.Equal("3/3", GameScreens.Tmp(dialog, "exchangeCountText"));
        }

        [Fact]
        public void ExchangeScreenSaysEndedOnceTheActivityHasClosed()
        {
            StartExchange();
            var panel = Open("MP_Activity_RedHeart_Panel");
            // One frame of two days passes both endTime and closeTime: the end text turns to the
            // ended term, and the close text keeps only its prefix with an empty count.
            Frames.Run(1, 2 * 86400f);
            Assert.Equal("ended", GameScreens.Tmp(panel, "timerEndText"));
            Assert.Equal("closes in ", GameScreens.Tmp(panel, "timerCloseText"));
        }

        // ---- Activity shop ----

        [Fact]
        public void ActivityShopShowsTheCategoriesTheSaveHolds()
        {
            GameScreens.Start();
            var prefab = GameScreens.Prefab("MP_Activity_RedHeart_Shop_Panel").transform;
            // Category IDs are set on the prefab before opening; only 11 gets a ShopInfo in the
            // save, so category 12 is hidden.
            prefab.Find("category_0").GetComponent<PortraitUIMobileShopCategory>().categoryId = 11;
            prefab.Find("category_1").GetComponent<PortraitUIMobileShopCategory>().categoryId = 12;
            var info = new ShopInfo { nextResetTime = GameScreens.Now(3600) };
            Save.shopInfos[11] = info;

            var shop = Open("MP_Activity_RedHeart_Shop_Panel");
            var first = GameScreens.Part(shop, "category_0").GetComponent<PortraitUIMobileShopCategory>();
            Assert.Same(info, first.Shown);
            Assert.True(first.CountingDown);
            Assert.False(GameScreens.Part(shop, "category_1").activeSelf);
        }

        [Fact]
        public void ActivityShopRedrawsOnceTheEarliestResetHasPassedAndStopsCountingWhenHidden()
        {
            GameScreens.Start();
            GameScreens.Prefab("MP_Activity_RedHeart_Shop_Panel").transform.Find("category_0").GetComponent<PortraitUIMobileShopCategory>().categoryId = 11;
            Save.shopInfos[11] = new ShopInfo { nextResetTime = GameScreens.Now(3600) };
            var shop = Open("MP_Activity_RedHeart_Shop_Panel");
            var category = GameScreens.Part(shop, "category_0").GetComponent<PortraitUIMobileShopCategory>();

            // The save is replaced with a later reset. After 1800 the shown info is still the old
            // one; after 3600, the first reset time, the category redraws from the save.
            var next = new ShopInfo { nextResetTime = GameScreens.Now(7200) };
            Save.shopInfos[11] = next;
            Frames.Run(1, 1800f);
            Assert.NotSame(next, category.Shown);
            Frames.Run(1, 1800f);
            Assert.Same(next, category.Shown);

            // Going back stops the category's countdown.
            shop.OnBtnBack();
            Assert.False(category.CountingDown);
        }

        // ---- First pay ----

        /// <summary>First-pay activity 11 (award group 3): tiers 1 and 2, three days each, day d gives d seeds.</summary>
        static void StartFirstPay(params string[] customData)
        {
            GameScreens.Start();
            LocalizationManager.AddTerm("UI_FirstRecharge_Days", "Day {0}");
            LocalizationManager.AddTerm("UI_Window_FirstRecharge_Charged", "{0}");
            // Activity 11 uses award group 3; the table rows below are filtered by it.
            ActivityManager.Instance.Add(new Activity { ID = 11, AwardID = 3, Type = ActivityType.FirstPayFress });
            // Six rows, tiers 1 and 2 with days 1 to 3. Day d gives d seeds, and only day 3 is
            // highlighted.
            for (int tier = 1; tier <= 2; tier++)
                for (int day = 1; day <= 3; day++)
                    Activity_PlayerFirstPayManager.Instance.Add(new Activity_PlayerFirstPay { AwardID = 3, ID = tier, Day = day, Awards = { new ItemNumPair { ID = Seed, Num = day } }, Highlight = { day == 3 } });
            // The two config skin IDs point at these hero skins.
            HeroSkinManager.Instance.Add(new HeroSkin { ID = 71, HeroID = 1, Name = "Nova", IsDefault = true }, new HeroSkin { ID = 72, HeroID = 2, Name = "Orion" });
            QuaviNorConfig.Instance.firstPayFreeHeroSkinID = 71;
            QuaviNorConfig.Instance.advPayFreeHeroSkinID = 72;
            // Save keys: days_<tier> is the number of days reached, and taken_<tier>_<day> is set
            // to 1 once that day is taken.
            Save.activityInfo[11] = Data(customData);
            // The server gives a day's awards once: a day reached and not taken.
            GameServer.Handle<PlayerRequestActivityPlayerFirstPay>((req, head) =>
            {
                var state = Save.activityInfo[req.activityID];
                string taken = "taken_" + req.firstPayID + "_" + req.day;
                // The handler refuses a day below 1, a day past days_<tier>, or a day already
                // taken, setting Errno 7 and returning no reply. With days_1 = 2 and taken_1_1 =
                // 1, only tier 1 day 2 is granted. A granted day gives day seeds and a copy of the
                // state marked taken.
                if (req.day < 1 || req.day > state.GetCustomDataLong("days_" + req.firstPayID) || state.GetCustomDataLong(taken) > 0)
                {
                    head.Errno = 7;
                    return null;
                }
                return new CallbackActivityPlayerFirstPay { getItems = Items((Seed, req.day)), activityData = With(state, taken, "1") };
            });
        }

        /// <summary>Opens the first-pay window with its tiers' three day slots (the prefab's lists cheapSpawned and moreSpawned).</summary>
        static ILRuntimeWindow OpenFirstPay()
        {
            var window = ILRuntimeUtil.OpenPanel("UIFirstPayPanel");
            foreach (var tier in new[] { "cheap", "more" })
                for (int day = 1; day <= 3; day++)
                {
                    // The class path is changed only while the slot is inactive, and
                    // SetActive(true) follows, so the slot activates with the first-pay slot class
                    // in place.
                    var slot = window.transform.Find(tier + "Day" + day).gameObject;
                    slot.SetActive(false);
                    slot.GetComponent<ILRuntimeComponent>().ClassFullPath = "HotfixProject.UI.UIFirstPaySlot";
                    slot.SetActive(true);
                    window.AssetReference.SetGameObjList(tier + "Spawned", slot);
                }
            // Frames run after the lists are filled, so the window draws with all six slots.
            Frames.Run(3);
            return window;
        }

        static ILRuntimeAssetReference Day(ILRuntimeWindow window, string tier, int day)
        {
            return window.transform.Find(tier + "Day" + day).GetComponent<ILRuntimeComponent>().AssetReference;
        }

        static PortraitUIMobileGrayButton Gray(ILRuntimeWindow window, string name)
        {
            return GameScreens.Part(window, name).GetComponent<PortraitUIMobileGrayButton>();
        }

        [Fact]
        public void FirstPayTakesTheReachedDayOfTheTierPickedAndRefreshesFromTheServer()
        {
            // Tier 1 has reached day 2, and day 1 is taken.
            StartFirstPay("days_1", "2", "taken_1_1", "1");
            var window = OpenFirstPay();
            Assert.Equal("Day 2", Day(window, "cheap", 2).GetTMP("dayLabel").text);
            Assert.True(Day(window, "cheap", 1).GetGameObj("getedHint").activeSelf);
            // Day 2 is reached and not taken, so it is highlighted. Day 3 is not reached, yet its
            // single unit shows 3 seeds with the table's highlight.
            Assert.True(Day(window, "cheap", 2).GetGameObj("highLight").activeSelf);
            var units = Day(window, "cheap", 3).GetGameObj("spawnRoot").GetComponentsInChildren<PortraitUIMobileUnitDisplay>();
            Assert.Equal((Seed, 3L, true), (units.Single().ItemId, units.Single().Count, units.Single().HighLight));
            Assert.False(Gray(window, "cheapGrayButton").IsGray);

            // The take button asks for the first reached day not yet taken: tier 1, day 2.
            window.AssetReference.GetButton("cheapTakeButton").onClick.Invoke();
            var request = Sent<PlayerRequestActivityPlayerFirstPay>();
            Assert.Equal((11, 1, 2), (request.activityID, request.firstPayID, request.day));
            // The reply grants 2 seeds and marks day 2 taken. With no day left to take, the button
            // turns gray.
            Frames.Run();
            Assert.Equal(2, Save.GetItemNum(Seed));
            Assert.True(Day(window, "cheap", 2).GetGameObj("getedHint").activeSelf);
            Assert.False(Day(window, "cheap", 2).GetGameObj("highLight").activeSelf);
            Assert.True(Gray(window, "cheapGrayButton").IsGray);

            // Tier 2 is picked; coming back to the window asks the server for the activities that changed.
            GameScreens.Part(window, "defaultToggle").GetComponent<Toggle>().isOn = false;
            // Tier 2 has no days reached, so its go button shows.
            Assert.True(window.AssetReference.GetButton("moreGoButton").gameObject.activeSelf);
            GameServer.Handle<PlayerRequestUpdateActivityInfo>((req, head) => new CallbackUpdateActivityInfo
            {
                changedActivityInfo = new Dictionary<int, ActivityData> { { 11, With(Save.activityInfo[11], "days_2", "1") } },
            });
            // Opening another window and going back counts as returning. The window then asks for
            // changed activities and redraws from the reply, where tier 2 has reached day 1. The
            // toggle keeps tier 2 picked.
            Open("Privacy_SDK/PrivacySDK_Window_2_Policy_Simple").OnBtnBack();
            Frames.Run();
            Assert.NotNull(Sent<PlayerRequestUpdateActivityInfo>());
            Assert.False(GameScreens.Part(window, "defaultToggle").GetComponent<Toggle>().isOn);
            Assert.False(window.AssetReference.GetButton("moreGoButton").gameObject.activeSelf);
            Assert.True(Day(window, "more", 1).GetGameObj("highLight").activeSelf);

            // Tier 2, day 1 grants 1 seed: 2 + 1 = 3.
            window.AssetReference.GetButton("moreTakeButton").onClick.Invoke();
            request = Sent<PlayerRequestActivityPlayerFirstPay>();
            Assert.Equal((2, 1), (request.firstPayID, request.day));
            Frames.Run();
            Assert.Equal(3, Save.GetItemNum(Seed));
        }

        [Fact]
        public void FirstPayOffersNoDayNotReachedOrAlreadyTaken()
        {
            // Nothing bought: no take button, a way to the shop.
            StartFirstPay();
            var window = OpenFirstPay();
            Assert.False(window.AssetReference.GetButton("cheapTakeButton").gameObject.activeSelf);
            Assert.False(Day(window, "cheap", 1).GetGameObj("highLight").activeSelf);
            window.AssetReference.GetButton("cheapGoButton").onClick.Invoke();
            // With nothing bought, the go button sends the host to the diamond shop.
            Assert.Equal(ShopJumpType.DIAMOND, HostCalls.Of("PortailtHallUIManager.LevelMapShowShopPanel").Single()[0]);

            // Every reached day taken: the button is gray, and pressed anyway the server's refusal saves nothing.
            StartFirstPay("days_1", "2", "taken_1_1", "1", "taken_1_2", "1");
            // Kept to show that a refused request leaves the saved object in place.
            var data = Save.activityInfo[11];
            window = OpenFirstPay();
            Assert.True(window.AssetReference.GetButton("cheapTakeButton").gameObject.activeSelf);
            Assert.True(Gray(window, "cheapGrayButton").IsGray);
            Assert.False(window.AssetReference.GetButton("cheapGoButton").gameObject.activeSelf);
            Assert.DoesNotContain(new[] { 1, 2, 3 }, d => Day(window, "cheap", d).GetGameObj("highLight").activeSelf);
            // Whatever day the client sends, the handler refuses it: days 1 and 2 are taken, and
            // any day above 2 is past days_1. Errno 7 means no seeds are granted and the save is
            // unchanged.
            window.AssetReference.GetButton("cheapTakeButton").onClick.Invoke();
            Frames.Run();
            Assert.Equal(0, Save.GetItemNum(Seed));
            Assert.Same(data, Save.activityInfo[11]);
        }

        // ---- Grow fund ----

        /// <summary>
        /// Grow-fund activity 21 (award group 9), levels 1 to 3: level n gives n seeds free and 10n gems paid. The player's
        /// adventure level is 2. The server gives the free reward of a level first, then, once the fund is bought, the paid one.
        /// </summary>
        static void StartGrowFund(params string[] customData)
        {
            GameScreens.Start();
            LocalizationManager.AddTerm("Adventure_Pass_Not_Reach_Level", "level not reached");
            LocalizationManager.AddTerm("Adventure_Pass_Not_Unlock_Pass", "fund not bought");
            // The panel keeps the fund's rows for the process (a static cache); a fresh host starts without them.
            foreach (var name in new[] { "allGrowFunds", "scrollDatas" })
                typeof(UIGrowFundPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ActivityManager.Instance.Add(new Activity { ID = 21, AwardID = 9, Type = ActivityType.TYPE_FUND });
            // A group-8 row belongs to another fund; the test expects only group 9's 3 rows.
            Activity_GrowFundManager.Instance.Add(new Activity_GrowFund { AwardID = 8, Level = 1, FreeAwards = { new ItemNumPair { ID = Gem, Num = 99 } }, FreeHightlight = { false } });
            for (int level = 1; level <= 3; level++)
                Activity_GrowFundManager.Instance.Add(new Activity_GrowFund
                {
                    AwardID = 9,
                    Level = level,
                    FreeAwards = { new ItemNumPair { ID = Seed, Num = level } },
                    FreeHightlight = { level == 3 },
                    PayedAwards = { new ItemNumPair { ID = Gem, Num = 10 * level } },
                    PayedHightlight = { false },
                });
            // At adventure level 2, levels 1 and 2 are reached and level 3 is not.
            Save.adventureLevel.Value.level = 2;
            Save.activityInfo[21] = Data(customData);
            // Price 61 is 30 money, linked through fund config 1; the detail panel shows it as
            // ¥30.
            PriceManager.Instance.Add(new Price { ID = 61, CurrencyType = CurrencyType.Money, Amount = 30 });
            Activity_GrowFundConfigManager.Instance.Add(new Activity_GrowFundConfig { ID = 1, PriceID = 61 });
            GameServer.Handle<PlayerRequestActivityGrowFundGetAward>((req, head) =>
            {
                var state = Save.activityInfo[req.activityID];
                // A level's free reward goes first. Once free_<level> is set, the paid reward
                // needs buyed_fund, or the reply is Errno 7. For example, with free_1 set and no
                // fund bought, level 1 is refused and level 2 grants 2 seeds. The handler never
                // checks the player's level, so refusing an unreached level is left to the screen.
                bool free = state.GetCustomDataLong("free_" + req.level) == 0;
                if (!free && state.GetCustomDataLong("buyed_fund") == 0)
                {
                    head.Errno = 7;
                    return null;
                }
                return new CallbackActivityGrowFundGetAward
                {
                    getItems = free ? Items((Seed, req.level)) : Items((Gem, 10 * req.level)),
                    activityData = With(state, (free ? "free_" : "payed_") + req.level, "1"),
                };
            });
        }

        /// <summary>
        /// The component is fetched once and OnShow is called again on each pass; the tests pass
        /// the same component back to redraw its rows after replies.
        /// </summary>
        static ILRuntimeComponent ShowGrowFund(ILRuntimeComponent fund = null)
        {
            fund = fund ?? GameScreens.Component("HotfixProject.UI.UIGrowFundPanel");
            fund.InvokeMethod("OnShow");
            return fund;
        }

        static List<ILRuntimeGridViewCell> FundRows(ILRuntimeComponent fund)
        {
            return GameScreens.Part(fund, "scroll_view").GetComponent<UIMobileItemGridView>().Cells;
        }

        [Fact]
        public void GrowFundTakesFreeThenPaidLevelRewardsAndItsRedDotCountsWhatIsLeft()
        {
            StartGrowFund();
            HotfixManager.AddRedDotNode();
            // The red dot is read after HotfixManager.AddRedDotNode; with the free rewards of
            // levels 1 and 2 open it shows 1.
            Assert.Equal(1, RedDotManager.GetCount(HotfixManager.RedDot_Path_GrowFund));
            var fund = ShowGrowFund();
            var rows = FundRows(fund);
            Assert.Equal(3, rows.Count);
            var free = rows[0].AssetReference.GetUniyDisplay("free_1");
            // Level 1's free unit shows 1 seed, unlocked and not taken; level 2's paid unit is
            // locked because the fund is not bought.
            Assert.Equal((Seed, 1L, false, false), (free.ItemId, free.Count, free.Locked, free.Taken));
            Assert.True(rows[1].AssetReference.GetUniyDisplay("payed_1").Locked);

            // Level 1 free grants 1 seed, level 2 free grants 2: 1 + 2 = 3.
            rows[0].AssetReference.GetButton("take").onClick.Invoke();
            Assert.Equal((21, 1), (Sent<PlayerRequestActivityGrowFundGetAward>().activityID, Sent<PlayerRequestActivityGrowFundGetAward>().level));
            Frames.Run();
            rows[1].AssetReference.GetButton("take").onClick.Invoke();
            Frames.Run();
            Assert.Equal(3, Save.GetItemNum(Seed));
            ShowGrowFund(fund);
            Assert.True(rows[0].AssetReference.GetUniyDisplay("free_1").Taken);
            Assert.True(rows[0].AssetReference.GetGameObj("continue_take").GetComponent<PortraitUIMobileGrayButton>().IsGray);
            // The red dot is recounted only after time passes. Three seconds later it reads 0,
            // since level 3 is not reached and the paid rewards are locked.
            Frames.Run(1, 3f);
            Assert.Equal(0, RedDotManager.GetCount(HotfixManager.RedDot_Path_GrowFund));

            // Bought: the paid rewards of the levels reached can be taken.
            Save.activityInfo[21] = With(Save.activityInfo[21], "buyed_fund", "1");
            Frames.Run(1, 3f);
            Assert.Equal(1, RedDotManager.GetCount(HotfixManager.RedDot_Path_GrowFund));
            ShowGrowFund(fund);
            Assert.False(rows[1].AssetReference.GetUniyDisplay("payed_1").Locked);
            // With both free rewards taken, continue_take asks for the paid ones: 10 + 20 = 30
            // gems.
            rows[0].AssetReference.GetButton("continue_take").onClick.Invoke();
            Frames.Run();
            rows[1].AssetReference.GetButton("continue_take").onClick.Invoke();
            Frames.Run();
            Assert.Equal(30, Save.GetItemNum(Gem));
            ShowGrowFund(fund);
            Assert.True(rows[1].AssetReference.GetGameObj("taked_all_tip").activeSelf);
            Frames.Run(1, 3f);
            Assert.Equal(0, RedDotManager.GetCount(HotfixManager.RedDot_Path_GrowFund));
        }

        [Fact]
        public void GrowFundRefusesALevelNotReachedAndAPaidRewardNotBought()
        {
            // Level 1's free reward is already taken.
            StartGrowFund("free_1", "1");
            var fund = ShowGrowFund();
            var rows = FundRows(fund);
            // The list opens at the first level with something to take.
            Assert.Equal(1, GameScreens.Part(fund, "scroll_view").GetComponent<UIMobileItemGridView>().JumpedTo);
            // Level 3 is above adventure level 2, so its button is gray and its reward locked,
            // while the table's highlight still shows.
            var locked = rows[2].AssetReference;
            Assert.True(locked.GetGameObj("take").GetComponent<PortraitUIMobileGrayButton>().IsGray);
            Assert.True(locked.GetUniyDisplay("free_1").Locked);
            Assert.True(locked.GetUniyDisplay("free_1").HighLight);
            // Both presses give a hint and send nothing: the unreached level and the unbought paid
            // reward.
            locked.GetButton("take").onClick.Invoke();
            rows[0].AssetReference.GetButton("continue_take").onClick.Invoke();
            Assert.Equal(new[] { "level not reached", "fund not bought" }, HostCalls.Of("UIManager.commonHint.ShowHint").Select(a => (string)a[0]));
            Assert.Null(Sent<PlayerRequestActivityGrowFundGetAward>());
            Assert.True(fund.AssetReference.GetGameObj("unlock_tip").activeSelf);
            fund.AssetReference.GetButton("unlock_btn").onClick.Invoke();
            Assert.Equal("HotfixProject.UI.UIGrowFundDetailPanel", ((ILRuntimeWindow)UIManager.Instance.windows.Last()).ClassFullPath);
        }

        // ---- Purchases ----

        [Fact]
        public void BuyingTheGrowFundAndTheNewPlayerGiftGrantsNothingUntilPaid()
        {
            StartGrowFund();
            // Price 62 is 6 money, the new-player gift's price.
            PriceManager.Instance.Add(new Price { ID = 62, CurrencyType = CurrencyType.Money, Amount = 6 });
            var fundProduct = new Product();
            var giftProduct = new Product();
            GameServer.Handle<PlayerRequestBuyActivityGrowFund>((req, head) => new CallbackBuyActivityGrowFund { product = fundProduct });
            GameServer.Handle<PlayerRequestBuyShopItem>((req, head) => new CallbackBuyShopItem { product = giftProduct });
            // The recharge handler tells the products apart by reference. The fund's product
            // brings the fund flag and gems; any other product brings seeds.
            GameServer.Handle<PlayerRecharge>((req, head) => req.product == fundProduct
                ? new Callback { activityData = With(Save.activityInfo[21], "buyed_fund", "1"), leftItems = new Dictionary<int, long> { { Gem, 5 } } }
                : new Callback { leftItems = new Dictionary<int, long> { { Seed, 3 } } });

            var detail = Open("Adventure_Pass_Detail_Panel");
            Assert.Equal("¥30", GameScreens.Part(detail, "price_label").GetComponent<PortraitUIMobileBuyButton>().Text);
            // The detail totals the paid rewards of group 9: 10 + 20 + 30 = 60 gems.
            Assert.Equal((Gem, 60L), (detail.AssetReference.GetUniyDisplay("reward_1").ItemId, detail.AssetReference.GetUniyDisplay("reward_1").Count));
            detail.AssetReference.GetButton("buy").onClick.Invoke();
            Assert.Equal(21, Sent<PlayerRequestBuyActivityGrowFund>().activityID);
            Frames.Run(3);
            // The buy reply only leaves an unpaid product, so the flag stays 0 and the detail
            // stays open.
            Assert.Same(fundProduct, Billing.Unpaid.Single().product);
            Assert.Equal(0, Save.activityInfo[21].GetCustomDataLong("buyed_fund"));
            Assert.True(detail);

            // Paying triggers the recharge reply, which sets the flag, leaves 5 gems and closes
            // the detail. The host is sent pay steps 1, 2 and 5, in that order.
            Billing.Pay(Billing.Unpaid.Single());
            Frames.Run(3);
            Assert.Equal(1, Save.activityInfo[21].GetCustomDataLong("buyed_fund"));
            Assert.Equal(5, Save.GetItemNum(Gem));
            Assert.False(detail);
            Assert.Equal(new[] { PayStep.PAY_STEP_1, PayStep.PAY_STEP_2, PayStep.PAY_STEP_5 }, HostCalls.Of("ServiceNetworkManager.SendPayStep").Select(a => (PayStep)a[0]));

            // The new-player gift: the first pack of its shelf, bought through the host's pack window.
            Save.shopInfos[GameConfig.NewGiftCategory] = new ShopInfo { shelfIndex = 1 };
            // shelfIndex 1 picks shelf 41 of the category's two shelves, and its first item is 51:
            // 3 seeds, highlighted, at price 62 (¥6).
            ShopCategoryManager.Instance.Add(new ShopCategory { ID = GameConfig.NewGiftCategory, Level = 1, Shelves = { 40, 41 } });
            ShopShelfManager.Instance.Add(new ShopShelf { ID = 41, ShopItem = { 51 } });
            ShopItemManager.Instance.Add(new ShopItem { ID = 51, Items = { Seed }, ItemsNum = { 3 }, Highlight = { true }, Price = 62 });
            ItemManager.Instance.Add(new Item { ID = Seed, Name = "Mushroom" });
            var gift = Open("MP_NewPlayer_Gift");
            Assert.Equal("¥6", GameScreens.Tmp(gift, "display"));
            gift.AssetReference.GetButton("buyButton").onClick.Invoke();
            ((Action)HostCalls.Of("PortailtHallUIManager.ShowShopItemPackage").Single()[5])();
            var buy = Sent<PlayerRequestBuyShopItem>();
            Assert.Equal((GameConfig.NewGiftCategory, 1, 1, 0, 51), (buy.shopID, buy.level, buy.shelfIndex, buy.shopItemIndex, buy.shopItemID));
            Frames.Run(3);
            Assert.Same(giftProduct, Billing.Unpaid.Single().product);
            // Before payment no seeds are granted and the shop slot is not told of a success.
            Assert.Empty(HostCalls.Of("PortraitUIMobileShopSlot.OnBuySucceed"));
            Assert.Equal(0, Save.GetItemNum(Seed));

            // After payment the 3 seeds arrive, the host's Back is called with false, and
            // OnBuySucceed runs once.
            Billing.Pay(Billing.Unpaid.Single());
            Frames.Run();
            Assert.Equal(3, Save.GetItemNum(Seed));
            Assert.False((bool)HostCalls.Of("PortailtHallUIManager.Back").Single()[0]);
            Assert.Single(HostCalls.Of("PortraitUIMobileShopSlot.OnBuySucceed"));
        }

        // ---- Item use ----

        [Fact]
        public void ItemUsePopupShowsTheItemCountAndBonuses()
        {
            GameScreens.Start();
            LocalizationManager.AddTerm("UI_Asset_Use_Mushroom_Tip", "used {0} {1} <color=#{2}>");
            LocalizationManager.AddTerm("UI_Asset_Use_Mushroom_Rest_Tip", "{0} uses left today");
            ItemManager.Instance.Add(new Item { ID = Seed, Name = "Mushroom", DisplayRarity = Rarity.White });
            // The {2} colour in the tip comes from the prefab parameter named after the item's
            // rarity, here White, which maps to FFFFFF.
            GameScreens.Prefab("UIUseAssetDetail").GetComponent<ILRuntimeAssetReference>().SetParam("White", "FFFFFF");

            // The screen reads its values from this dictionary. addLife 10 shows the life group
            // with 10, while addDmg 0 hides the damage group.
            var use = Open("UIUseAssetDetail", new Dictionary<string, object> { { "itemId", Seed }, { "itemNum", 2 }, { "addLife", 10 }, { "addDmg", 0 }, { "useRest", 3 } });
            Assert.Equal("used 2 Mushroom <color=#FFFFFF>", GameScreens.Tmp(use, "useTip"));
            Assert.Equal("3 uses left today", use.AssetReference.GetText("restTip").text);
            Assert.True(GameScreens.Part(use, "lifeGroup").activeSelf);
            Assert.Equal(10, GameScreens.Part(use, "lifeText").GetComponent<UniNumberText>().Value);
            Assert.False(GameScreens.Part(use, "dmgGroup").activeSelf);
        }
    }
}
