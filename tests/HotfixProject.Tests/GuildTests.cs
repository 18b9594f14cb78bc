/*
 * Tests that drive the guild screens and ClubManager through a simulated host, checking what the
 * player sees and what is sent to the server. Each test calls Begin, which restarts the host, adds
 * the localization terms the screens use, and makes the game server answer GetClub with the test's
 * club. The test then opens windows, presses buttons and advances frames, and asserts on texts,
 * grid rows, sent requests and the hints the host recorded. The club that Begin returns is the
 * server's copy. Editing it changes only what later replies and refreshes deliver, while the
 * client works on separate copies made by Copy.
 */
using System.Collections.Generic;
using System.Linq;
using EvdeRex;
using GameLogic;
using HotfixProject.UI;
using I2.Loc;
using ILRuntimeMain;
using pbs;
using purchase;
using QuaviNor;
using QuaviNor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GameManager = GameLogic.GameManager;

namespace HotfixTests
{
    public class GuildTests
    {
        /// <summary>A started host serving club 7 (GameScreens.Club) with the guild's terms; each hint term reads as its own name.</summary>
        private static ClubData Begin()
        {
            // Restarts the host before anything else, so the terms and handlers added below go on
            // top of a fresh host.
            GameScreens.Start();
            // Two-number terms are formatted as a plain "a/b" pair, so counters such as today's
            // explore count or today's exp come out as bare numbers like "5/5".
            foreach (var term in new[] { "ClubExplore_RemainCount", "guild_todayexp" })
                LocalizationManager.AddTerm(term, "{0}/{1}");
            // Each term's text is its own key, so Hints() returns key names and the asserts can
            // compare against them directly.
            foreach (var term in new[] { "ErrHint_ApplySuccess", "ErrHint_EmptyFleetName", "ErrHint_NotEnoughResource", "ErrHint_PlzInputNotice",
                "ErrHint_EmptyDesc", "ErrHint_FleetFull", "ErrHint_NotEnoughPost", "ErrHint_PlzDemise", "ErrHint_CoolDownHint", "ErrHint_NotEnoughApply",
                "ErrHint_AlreadyInOtherClubMulti", "ConfirmHint_QuitFleet" })
                LocalizationManager.AddTerm(term, term);
            // These terms carry one slot after the key, so a formatted hint reads, for example,
            // "ConfirmHint_PostRemove Vega" or "ErrHint_AlreadyInOtherClubSingle u5".
            foreach (var term in new[] { "ErrHint_AlreadyInOtherClubSingle", "ConfirmHint_PostRemove", "ConfirmHint_ConfirmVP", "ConfirmHint_ConfirmP", "ConfirmHint_FireMember" })
                LocalizationManager.AddTerm(term, term + " {0}");
            // GameScreens.Player sets LastOffLineTime to three hours (3 * 3600 s) before server
            // time, so with this suffix an offline player's time reads "3h ago".
            LocalizationManager.AddTerm("UI_Window_Before", " ago");
            var club = GameScreens.Club();
            // Every GetClub reply is a fresh Copy, so a screen that edits the club it receives
            // cannot change the server's club. Changes made by a test to `club` show up on the
            // next refresh.
            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Data = new GetClubData { Club = Copy(club) } });
            // The cache gets its own copy too, so screens opened without a refresh start from the
            // same data the server holds.
            ClubManager.SetCacheClubInfo(Copy(club));
            return club;
        }

        /// <summary>The club as the server sends it: the client's copy, apart from the server's own.</summary>
        private static ClubData Copy(ClubData club)
        {
            // Members and the application array are new objects, so changing a member's Post on
            // the client does not reach the server's club. Meta and each Attrib stay shared. A
            // null ApplyList stays null, but MemberList must not be null here.
            return new ClubData
            {
                Id = club.Id, Name = club.Name, Desc = club.Desc, Notice = club.Notice, Meta = club.Meta, ApplyList = club.ApplyList?.ToArray(),
                MemberList = club.MemberList.Select(m => new ClubMember { Userid = m.Userid, Post = m.Post, Attrib = m.Attrib, IsOnline = m.IsOnline }).ToArray(),
            };
        }

        private static ILRuntimeWindow Open(string name, Dictionary<string, object> data = null)
        {
            // The data dictionary becomes the window's parameters. The keys used in these tests
            // are ClubData, First, ClubInfo, Notice and Page.
            var window = ILRuntimeUtil.OpenPanel(name, data);
            // Three frames let the window finish opening and handle the replies to any requests it
            // sends at start, so rows and texts are ready for the asserts.
            Frames.Run(3);
            return window;
        }

        private static ILRuntimeWindow Top()
        {
            // The last entry of the UIManager's window list is the most recently opened window.
            // This throws when no window is open.
            return (ILRuntimeWindow)UIManager.Instance.windows.Last();
        }

        private static void Press(ILRuntimeComponent owner, string button)
        {
            // Invokes onClick directly, ignoring whether the button is active or interactable. A
            // test can therefore press a hidden button to show that it does nothing.
            owner.AssetReference.GetButton(button).onClick.Invoke();
            Frames.Run(3);
        }

        private static bool Shown(ILRuntimeComponent owner, string button)
        {
            // Checks activeSelf, not activeInHierarchy, so a button whose parent is hidden still
            // counts as shown.
            return owner.AssetReference.GetButton(button).gameObject.activeSelf;
        }

        private static List<string> Hints()
        {
            // Reads the host's log of ShowErrorHint calls in call order, taking the first argument
            // of each. The log grows over the whole test, which is why later asserts skip earlier
            // entries.
            return HostCalls.Of("UIManager.commonHint.ShowErrorHint").Select(a => (string)a[0]).ToList();
        }

        private static List<T> Sent<T>() where T : NetCommand
        {
            // Requests passed to the service, in send order, filtered by type. A request refused
            // on the client side never appears here.
            return ServiceNetworkManager.Instance.Service.Sent.Select(s => s.request).OfType<T>().ToList();
        }

        private static List<ILRuntimeGridViewCell> Rows(ILRuntimeComponent owner, string list)
        {
            var grid = GameScreens.Part(owner, list).GetComponent<UIMobileItemGridView>();
            // The grid can hold more cells than it has data, so only the first Data.Length cells
            // count as rows. An empty Data gives no rows even when cells exist.
            return grid.Cells.Take(grid.Data.Length).ToList();
        }

        private static string Name(ILRuntimeGridViewCell row)
        {
            // A row's displayed player name, which is how the asserts identify rows instead of by
            // position.
            return row.AssetReference.GetGameObj("playername").GetComponent<PortraitUIMobilePlayerName>().PlayerName;
        }

        private static ILRuntimeWindow OpenMain(ClubData club)
        {
            // First is passed as true together with the club to show.
            return Open("guild/ui_guild_main", new Dictionary<string, object> { { "ClubData", club }, { "First", true } });
        }

        [Fact]
        public void RefreshingTheClubCachesTheReplyFindsThePlayerAndTellsTheScreens()
        {
            var club = Begin();
            // With the cache cleared, the name and self lookups below can only pass if the refresh
            // filled the cache again.
            ClubManager.ClearCacheClub();
            var asked = new List<int>();
            GameServer.Handle<GetClubReq>((req, head) => { asked.Add(req.Id); return new GetClubRsp { Data = new GetClubData { Club = Copy(club) } }; });
            int told = 0;
            bool? ok = null;
            // Counts UpdateClubData broadcasts, which the screens listen to for redrawing.
            ILRuntimeMessager.AddListener(UIMSG.UpdateClubData.ToString(), data => told++);

            ClubManager.UpdateMyClubData(result => ok = result);
            Frames.Run();

            Assert.Equal("Nova", ClubManager.GetCacheClubInfo().Name);
            // GetMySelfData finds the member whose Userid matches the host's player, here
            // "player-1".
            Assert.Equal("player-1", ClubManager.GetMySelfData().Userid);
            Assert.True(ok);
            Assert.Equal(1, told);
            // The refresh asks for club id 0 exactly once.
            Assert.Equal(new[] { 0 }, asked);
        }

        [Fact]
        public void AFailedRefreshEmptiesTheCacheAndShowsTheErrorUnlessThePlayerHasNoClub()
        {
            Begin();
            // A later Handle for the same request type takes over from Begin's handler. Code 500
            // makes the refresh fail.
            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Code = 500, Error = "Server busy" });
            bool? ok = null;
            int told = 0;
            ILRuntimeMessager.AddListener(UIMSG.UpdateClubData.ToString(), data => told++);
            ClubManager.UpdateMyClubData(result => ok = result);
            Frames.Run();
            Assert.Null(ClubManager.GetCacheClubInfo());
            Assert.Null(ClubManager.GetMySelfData());
            Assert.False(ok);
            // Even the failed refresh broadcasts once, so open screens can react to the cache
            // being emptied.
            Assert.Equal(1, told);
            Assert.Equal(new[] { "Server busy" }, Hints());
            // A failure also makes the client ask the host once to remove the club chat.
            Assert.Single(HostCalls.Of("PFManager.RemoveClubChat"));

            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Code = 13001, Error = "No club" });
            // The second call, getting code 13001 and with false as second argument, adds no hint
            // and no broadcast, so both counts stay as before.
            ClubManager.UpdateMyClubData(null, false);
            Frames.Run();
            Assert.Equal(new[] { "Server busy" }, Hints());
            Assert.Equal(1, told);
        }

        [Fact]
        public void TheHubsClubButtonShowsTheOwnGuildAndAMemberRowOpensTheMembersDetail()
        {
            var club = Begin();
            // Reversing the server's list puts Rigel first. The rows asserted below still come out
            // president, vice, member, so the screen orders members itself.
            club.MemberList = club.MemberList.Reverse().ToArray();
            ClubManager.ClearCacheClub();
            var station = Open("UISpaceStationPanel");
            // With the cache empty, the station's club button must fetch the club before the main
            // screen can show it.
            Press(station, "club");

            var main = Top();
            Assert.IsType<UIGuildMainPanel>(ILRuntimeComponent.getILComponent(main));
            Assert.Equal("Nova", GameScreens.Tmp(main, "guildName"));
            Assert.Equal("7", GameScreens.Tmp(main, "guildID"));
            Assert.Equal("1", GameScreens.Tmp(main, "guildLevel"));
            // Level 1 needs 100 exp here, so 40 exp gives "40/100" and a slider value of 40 / 100
            // = 0.4.
            Assert.Equal("40/100", GameScreens.Tmp(main, "expNum"));
            Assert.Equal(0.4f, GameScreens.Part(main, "guildLvSlider").GetComponent<Slider>().value, 3);
            // Three members out of a level-1 limit of 20.
            Assert.Equal("3/20", GameScreens.Tmp(main, "guildNum"));
            Assert.Equal("Train at nine", GameScreens.Tmp(main, "guildNotice"));
            var rows = Rows(main, "memberScrview");
            Assert.Equal(new[] { "Me", "Vega", "Rigel" }, rows.Select(Name));
            // Img1 marks the president row and Img2 the vice row.
            Assert.True(rows[0].AssetReference.GetGameObj("Img1").activeSelf);
            Assert.True(rows[1].AssetReference.GetGameObj("Img2").activeSelf);
            Assert.Equal("3h ago", rows[2].AssetReference.GetText("onlineDt").text);

            // Pressing the player's own row shows no detail. Pressing another member's row passes
            // that member's data to the host.
            rows[0].gameObject.GetComponent<Button>().onClick.Invoke();
            Assert.Empty(HostCalls.Of("PortailtHallUIManager.ShowPlayerDetail"));
            rows[1].gameObject.GetComponent<Button>().onClick.Invoke();
            var shown = ((FriendSimpleData)HostCalls.Of("PortailtHallUIManager.ShowPlayerDetail").Single()[0]).friendQueryData;
            // These values come from GameScreens.Player: Head JSON Icon 1 and Frame 2, Level 5 and
            // FightValue 1200.
            Assert.Equal(("u2", "Vega", 1, 2, 5, 1200), (shown.id, shown.nickname, shown.headIndex, shown.avatarFrameID, shown.adventureLevel, shown.fightValue));
            // MonthVIP "true" and LifelongVIP "false" in Ext become the two purchase flags.
            Assert.True(shown.buyedMonth);
            Assert.False(shown.buyedForever);
        }

        /// <summary>The server holds clubs 101..(100 + total); a query keeps those whose name holds it; pages of pageNum.</summary>
        private static void ServeClubs(int total)
        {
            // The level alternates by id: id % 2 + 1 gives level 1 for even ids such as 102 and
            // level 2 for odd ids such as 101.
            var clubs = Enumerable.Range(101, total).Select(id => new ClubSimpleData
            {
                Id = id, Name = "Club" + id, Desc = "Fleet " + id, MemberNum = 3, Meta = new[] { GameScreens.Meta("level", id % 2 + 1) }, OwnerAttrib = GameScreens.Player("o" + id, "Owner" + id),
            }).ToList();
            GameServer.Handle<PlayerRequestFilterClub>((req, head) =>
            {
                // string.Contains is case-sensitive, does not trim, and matches every name for an
                // empty query.
                var found = clubs.Where(c => c.Name.Contains(req.query)).Select(c => c.Id).ToList();
                // Pages count from 1. For page 2 of 20 the first 20 matches are skipped, while
                // total always counts every match.
                return new CallbackFilterClub { total = found.Count, ids = found.Skip((req.page - 1) * req.pageNum).Take(req.pageNum).ToList() };
            });
            // Single throws if the client asks for an id the server does not hold.
            GameServer.Handle<GetClubSimpleV2Req>((req, head) => new GetClubSimpleV2Rsp { Data = new GetClubSimpleV2Data { Clubs = req.Ids.Select(id => clubs.Single(c => c.Id == id)).ToArray() } });
        }

        [Fact]
        public void SearchListsTheFoundGuildsAndTheNextPageLoadsAtTheBottom()
        {
            Begin();
            ServeClubs(25);
            var recruit = Open("guild/ui_guild_recruit");
            // Opening the window loads page 1. Twenty rows show that the page size it sends is 20.
            var rows = Rows(recruit, "guildScrview");
            // Row order is not part of the check, so names are sorted before comparing.
            Assert.Equal(Enumerable.Range(101, 20).Select(id => "Club" + id), rows.Select(r => r.AssetReference.GetTMP("Name").text).OrderBy(n => n));
            var row = rows.Single(r => r.AssetReference.GetTMP("ID").text == "102");
            // Club 102 is level 1 (102 % 2 + 1) with 3 members out of that level's 20.
            Assert.Equal(("1", "3/20"), (row.AssetReference.GetTMP("Level").text, row.AssetReference.GetTMP("Number").text));

            // Reaching the bottom loads page 2, which holds the remaining 5 of 25 clubs, and
            // appends them to the list.
            GameScreens.Part(recruit, "guildScrview").GetComponent<FancyScrollView.Scroller>().onScrollToBottom.Invoke();
            Frames.Run(3);
            Assert.Equal(Enumerable.Range(101, 25).Select(id => "Club" + id), Rows(recruit, "guildScrview").Select(r => r.AssetReference.GetTMP("Name").text).OrderBy(n => n));
            Assert.Equal(new[] { 1, 2 }, Sent<PlayerRequestFilterClub>().Select(r => r.page));

            // Lets time pass so the search below is not refused as too soon after the last load.
            Frames.Run(30);
            // Spaces around the text are trimmed before sending, and "Club12" then matches only
            // clubs 120 to 125.
            GameScreens.Part(recruit, "InputField").GetComponent<TMP_InputField>().text = " Club12 ";
            Press(recruit, "btnSearch");
            Assert.Equal(new[] { "Club120", "Club121", "Club122", "Club123", "Club124", "Club125" }, Rows(recruit, "guildScrview").Select(r => r.AssetReference.GetTMP("Name").text).OrderBy(n => n));
            Assert.Equal(("Club12", 1), (Sent<PlayerRequestFilterClub>().Last().query, Sent<PlayerRequestFilterClub>().Last().page));
        }

        private static ClubSimpleData Orion()
        {
            return new ClubSimpleData { Id = 8, Name = "Orion", Desc = "Stars", MemberNum = 12, Meta = new[] { GameScreens.Meta("level", 2) }, OwnerAttrib = GameScreens.Player("o8", "Altair", false) };
        }

        [Fact]
        public void ASearchWithinASecondIsRefusedAndOneFindingNothingEmptiesTheList()
        {
            Begin();
            LocalizationManager.AddTerm("ErrHint_SearchResultEmpty", "ErrHint_SearchResultEmpty");
            ServeClubs(3);
            var recruit = Open("guild/ui_guild_recruit");
            var input = GameScreens.Part(recruit, "InputField").GetComponent<TMP_InputField>();
            input.text = "Club101";
            Press(recruit, "btnSearch");
            Press(recruit, "btnRefresh");
            // Both the search and the refresh come within a second of the window's own opening
            // load, so each is refused with a cooldown hint.
            Assert.Equal(new[] { "ErrHint_CoolDownHint", "ErrHint_CoolDownHint" }, Hints());
            // A refused search keeps the text typed in the input field.
            Assert.Equal("Club101", input.text);
            GameScreens.Part(recruit, "guildScrview").GetComponent<FancyScrollView.Scroller>().onScrollToBottom.Invoke();
            // Only the opening load was sent. Neither refused press nor the scroll to the bottom
            // added a request.
            Assert.Single(Sent<PlayerRequestFilterClub>());

            Frames.Run(30);
            input.text = "Vega";
            Press(recruit, "btnSearch");
            // A query matching no club shows the empty-result hint and clears the rows.
            Assert.Equal("ErrHint_SearchResultEmpty", Hints().Last());
            Assert.Empty(Rows(recruit, "guildScrview"));
        }

        [Fact]
        public void AnotherGuildsDetailShowsItAndTheJoinButtonSendsTheApplication()
        {
            Begin();
            // With no cached club the player is in no guild, so the join button is offered.
            ClubManager.ClearCacheClub();
            GameServer.Handle<PlayerRequestApplyJoinClub>((req, head) => new CallbackApplyJoinClub());
            var detail = Open("guild/ui_guild_detail", new Dictionary<string, object> { { "ClubInfo", Orion() } });
            // Level 2 allows 30 members, which gives "12/30". BattleNum shows the owner's
            // FightValue of 1200.
            Assert.Equal(new[] { "8", "2", "Orion", "12/30", "Stars", "1200" }, new[] { "GuildId", "GuildLevel", "GuildName", "GuildNum", "NoticeDetail", "BattleNum" }.Select(n => GameScreens.Tmp(detail, n)));
            Assert.Equal("Altair", GameScreens.Part(detail, "playername").GetComponent<PortraitUIMobilePlayerName>().PlayerName);
            Assert.Equal("3h ago", detail.AssetReference.GetText("OnlineDesc").text);
            Press(detail, "btnDetail");
            // btnDetail shows the owner, o8, not the club.
            Assert.Equal("o8", ((FriendSimpleData)HostCalls.Of("PortailtHallUIManager.ShowPlayerDetail").Single()[0]).friendQueryData.id);

            Assert.True(Shown(detail, "btnJoin"));
            Press(detail, "btnJoin");
            Assert.Equal(8, Sent<PlayerRequestApplyJoinClub>().Single().id);
            Assert.Equal(new[] { "ErrHint_ApplySuccess" }, Hints());
            // After a successful application the detail window closes, leaving no window open.
            Assert.Empty(UIManager.Instance.windows);
        }

        [Fact]
        public void AMemberOfAGuildGetsNoJoinButtonAndARefusedApplicationShowsTheServersError()
        {
            Begin();
            var orion = Orion();
            // Without the LifelongVIP key the name widget still shows the month VIP flag taken
            // from "MonthVIP".
            orion.OwnerAttrib.Ext.Remove("LifelongVIP");
            var detail = Open("guild/ui_guild_detail", new Dictionary<string, object> { { "ClubInfo", orion } });
            // Begin cached the player's own club, so the join button is hidden.
            Assert.False(Shown(detail, "btnJoin"));
            Assert.True(GameScreens.Part(detail, "playername").GetComponent<PortraitUIMobilePlayerName>().MonthVip);

            // The handler fails through the reply head and returns no body. The head's Error text
            // is what the player is shown.
            GameServer.Handle<PlayerRequestApplyJoinClub>((req, head) => { head.Errno = 7; head.Error = "Too many applications"; return null; });
            // The hidden join button is pressed anyway, and the request still goes out and its
            // error reaches the hints.
            Press(detail, "btnJoin");
            Assert.Equal(new[] { "Too many applications" }, Hints());
        }

        [Fact]
        public void CreatingAGuildNeedsANameAndTheDiamondsThenOpensTheNewGuild()
        {
            var club = Begin();
            ClubManager.ClearCacheClub();
            ClubData mine = null;
            // Until the create handler sets `mine`, refreshes answer "No club", so the player
            // starts without a guild.
            GameServer.Handle<GetClubReq>((req, head) => mine == null ? new GetClubRsp { Code = 13001, Error = "No club" } : new GetClubRsp { Data = new GetClubData { Club = mine } });
            GameServer.Handle<PlayerRequestCreateClub>((req, head) =>
            {
                club.Name = req.name;
                club.Desc = req.desc;
                mine = club;
                // The reply's items change diamonds by -500. The diamond count checked below comes
                // from this reply, not from a local deduction.
                return new CallbackCreateClub { id = club.Id, getItems = new GetItemInfo { items = { { GameConfig.Item_Material_Diamond_ID, -500 } } } };
            });
            ServeClubs(2);
            var save = GameManager.Instance.savedData;
            // One diamond short of the 500 cost, so the cost is drawn in red.
            save.diamond.Value = 499;
            var recruit = Open("guild/ui_guild_recruit");
            Press(recruit, "btnBuild");
            var build = Top();
            Assert.Equal("<color=red>500</color>", GameScreens.Tmp(build, "BuildNum"));
            var name = GameScreens.Part(build, "inputName").GetComponent<TMP_InputField>();
            var desc = GameScreens.Part(build, "inputNotice").GetComponent<TMP_InputField>();

            // The first press has no name and the second has a name but too few diamonds. Each is
            // refused with its own hint, in that order, and nothing is sent.
            Press(build, "btnCreate");
            name.text = "Lyra";
            Press(build, "btnCreate");
            Assert.Equal(new[] { "ErrHint_EmptyFleetName", "ErrHint_NotEnoughResource" }, Hints());
            Assert.Empty(Sent<PlayerRequestCreateClub>());

            save.diamond.Value = 1000;
            desc.text = "Sing";
            Press(build, "btnCreate");
            Assert.Equal(("Lyra", "Sing"), (Sent<PlayerRequestCreateClub>().Single().name, Sent<PlayerRequestCreateClub>().Single().desc));
            // 1000 minus the 500 given back as -500 items.
            Assert.Equal(500, save.diamond.Value);
            var main = Top();
            // The recruit and build windows are gone and only the new guild's main screen is open.
            Assert.Single(UIManager.Instance.windows);
            Assert.IsType<UIGuildMainPanel>(ILRuntimeComponent.getILComponent(main));
            Assert.Equal("Lyra", GameScreens.Tmp(main, "guildName"));
            Assert.Equal("player-1", ClubManager.GetMySelfData().Userid);
        }

        [Fact]
        public void TheDeclarationAndTheNoticeAreEditedAndTheNewTextsShown()
        {
            var club = Begin();
            GameServer.Handle<PlayerRequestUpdateClub>((req, head) => new CallbackUpdateClub());
            // Neither update handler changes the server's club, so the new texts checked below
            // come from the client updating its own cache and screen.
            GameServer.Handle<PlayerRequestUpdateNotice>((req, head) => new CallbackUpdateNotice());
            var main = OpenMain(club);

            Press(main, "btn_setting");
            var declaration = Top();
            var text = GameScreens.Part(declaration, "Notice").GetComponent<TMP_InputField>();
            Assert.Equal("We explore", text.text);
            text.text = "We explore far";
            // "We explore far" is 14 characters against a limit of 60.
            Assert.Equal("14/60", GameScreens.Tmp(declaration, "Tips"));
            Press(declaration, "btnSure");
            Assert.Equal(("Nova", "We explore far"), (Sent<PlayerRequestUpdateClub>().Single().name, Sent<PlayerRequestUpdateClub>().Single().desc));
            // Confirming closes the edit window and returns to the main screen.
            Assert.Same(main, Top());
            Assert.Equal("We explore far", ClubManager.GetCacheClubInfo().Desc);

            Press(main, "btn_notice");
            var notice = Top();
            text = GameScreens.Part(notice, "Notice").GetComponent<TMP_InputField>();
            Assert.Equal("Train at nine", text.text);
            text.text = "Train at ten";
            Press(notice, "btnSure");
            Assert.Equal("Train at ten", Sent<PlayerRequestUpdateNotice>().Single().notice);
            Assert.Same(main, Top());
            Assert.Equal("Train at ten", GameScreens.Tmp(main, "guildNotice"));
        }

        [Fact]
        public void ABlankNoticeOrDeclarationIsRefusedAndAFailedOneLeavesTheOldText()
        {
            var club = Begin();
            var main = OpenMain(club);
            // Both edit windows are opened directly. The notice window gets its starting text
            // through the Notice parameter.
            var notice = Open("guild/ui_guild_editnotice", new Dictionary<string, object> { { "Notice", "Train at nine" } });
            GameScreens.Part(notice, "Notice").GetComponent<TMP_InputField>().text = "   ";
            Press(notice, "btnSure");
            var declaration = Open("guild/ui_guild_edit_declaration");
            GameScreens.Part(declaration, "Notice").GetComponent<TMP_InputField>().text = " ";
            Press(declaration, "btnSure");
            Assert.Equal(new[] { "ErrHint_PlzInputNotice", "ErrHint_EmptyDesc" }, Hints());
            // Whitespace-only texts are refused before anything is sent, and the declaration
            // window stays open.
            Assert.Empty(ServiceNetworkManager.Instance.Service.Sent);
            Assert.Same(declaration, Top());

            GameScreens.Part(declaration, "Notice").GetComponent<TMP_InputField>().text = "Gone";
            Press(declaration, "btnSure");
            GameScreens.Part(notice, "Notice").GetComponent<TMP_InputField>().text = "Gone";
            Press(notice, "btnSure");
            // With no handler registered, the host's network answers each update with a "no
            // handler" error, and that error is shown as the hint.
            Assert.Equal(new[] { "ErrHint_PlzInputNotice", "ErrHint_EmptyDesc", "no handler for PlayerRequestUpdateClub", "no handler for PlayerRequestUpdateNotice" }, Hints());
            // A failed update leaves both the cached declaration and the main screen's notice
            // unchanged.
            Assert.Equal("We explore", ClubManager.GetCacheClubInfo().Desc);
            Assert.Equal("Train at nine", GameScreens.Tmp(main, "guildNotice"));
        }

        private static ClubApply Applicant(string uid, string name)
        {
            return new ClubApply { Userid = uid, Attrib = GameScreens.Player(uid, name) };
        }

        /// <summary>The main screen's action list opened with btn_oper, then one of its buttons pressed; the window it opens.</summary>
        private static ILRuntimeWindow FromActions(ILRuntimeWindow main, string button)
        {
            Press(main, "btn_oper");
            // The action list must be visible before one of its buttons is pressed.
            Assert.True(GameScreens.Part(main, "btnList").activeSelf);
            Press(main, button);
            return Top();
        }

        private static ILRuntimeGridViewCell Row(ILRuntimeWindow manage, string name)
        {
            // Single throws if no row or more than one row has that name.
            return Rows(manage, "scrollView").Single(r => Name(r) == name);
        }

        [Fact]
        public void ApplicationsAreAcceptedOrRefusedOneByOneOrAllAtOnce()
        {
            var club = Begin();
            club.ApplyList = new[] { Applicant("u4", "Deneb"), Applicant("u5", "Mira"), Applicant("u6", "Spica"), Applicant("u7", "Castor") };
            GameServer.Handle<PlayerRequestHandleJoinClub>((req, head) =>
            {
                // The server drops every handled applicant. Accepted ones join as normal members
                // whose name is their id.
                club.ApplyList = club.ApplyList.Where(a => !req.playerId.Contains(a.Userid)).ToArray();
                if (req.result)
                    club.MemberList = club.MemberList.Concat(req.playerId.Select(id => new ClubMember { Userid = id, Attrib = GameScreens.Player(id, id) })).ToArray();
                return new CallbackHandleJoinClub();
            });
            // The main screen gets a copy, so the handler's edits reach the client only through
            // its replies and refreshes.
            var main = OpenMain(Copy(club));
            var manage = FromActions(main, "btn_cysq");
            Assert.Equal(new[] { "Deneb", "Mira", "Spica", "Castor" }, Rows(manage, "scrollView").Select(Name));
            Assert.True(Shown(manage, "btnOneK"));

            Row(manage, "Deneb").AssetReference.GetButton("btn_yes").onClick.Invoke();
            Frames.Run(3);
            Row(manage, "Mira").AssetReference.GetButton("btn_no").onClick.Invoke();
            Frames.Run(3);
            Assert.Equal(new[] { "Spica", "Castor" }, Rows(manage, "scrollView").Select(Name));
            // Accepting Deneb brings the members from 3 to 4. Refusing Mira leaves the count
            // unchanged.
            Assert.Equal("4/20", GameScreens.Tmp(manage, "Number"));
            // One-key accept takes both remaining applicants in one request, giving 6 members.
            Press(manage, "btnOneK");
            Assert.Empty(Rows(manage, "scrollView"));
            Assert.Equal("6/20", GameScreens.Tmp(manage, "Number"));

            club.ApplyList = new[] { Applicant("u8", "Vega II"), Applicant("u9", "Rigel II") };
            // New applications appear on the server. After a refresh the open window shows them
            // without reopening.
            ClubManager.UpdateMyClubData();
            Frames.Run();
            Assert.Equal(2, Rows(manage, "scrollView").Count);
            Press(manage, "btnRefuse");
            Assert.Empty(Rows(manage, "scrollView"));
            Assert.Equal(new[] { ("u4", true), ("u5", false), ("u6,u7", true), ("u8,u9", false) },
                Sent<PlayerRequestHandleJoinClub>().Select(r => (string.Join(",", r.playerId), r.result)));
            Assert.Equal("6/20", GameScreens.Tmp(manage, "Number"));
            Assert.Empty(Hints());
        }

        [Fact]
        public void AFullGuildOrApplicantsInOtherGuildsAreToldAndNoApplicationsSendsNothing()
        {
            var club = Begin();
            club.ApplyList = new[] { Applicant("u4", "Deneb"), Applicant("u5", "Mira") };
            ClubManager.SetCacheClubInfo(Copy(club));
            // The replies are given out in order, one per request. A fourth request would find the
            // queue empty.
            var replies = new Queue<CallbackHandleJoinClub>(new[]
            {
                new CallbackHandleJoinClub { isFull = true, failPlayerId = new List<string> { "u4" } },
                new CallbackHandleJoinClub { failPlayerId = new List<string> { "u5" } },
                new CallbackHandleJoinClub { failPlayerId = new List<string> { "u4", "u5" } },
            });
            GameServer.Handle<PlayerRequestHandleJoinClub>((req, head) => replies.Dequeue());
            // Page 0 opens the window on the application list, as the rows found below are
            // applicants.
            var manage = Open("guild/ui_guild_manage", new Dictionary<string, object> { { "Page", 0 } });
            Row(manage, "Deneb").AssetReference.GetButton("btn_yes").onClick.Invoke();
            Frames.Run(3);
            Row(manage, "Mira").AssetReference.GetButton("btn_yes").onClick.Invoke();
            Frames.Run(3);
            Press(manage, "btnOneK");
            // isFull gives the full-guild hint. A single failed id is named in the hint, and
            // several failed ids give the multi hint without names.
            Assert.Equal(new[] { "ErrHint_FleetFull", "ErrHint_AlreadyInOtherClubSingle u5", "ErrHint_AlreadyInOtherClubMulti" }, Hints());
            // Failed acceptances leave both applicants listed.
            Assert.Equal(2, Rows(manage, "scrollView").Count);

            club.ApplyList = new ClubApply[0];
            ClubManager.UpdateMyClubData();
            Frames.Run();
            Press(manage, "btnOneK");
            Press(manage, "btnRefuse");
            // With no applications, both all-at-once buttons show a hint and send nothing, so the
            // request count stays at 3.
            Assert.Equal(new[] { "ErrHint_NotEnoughApply", "ErrHint_NotEnoughApply" }, Hints().Skip(3));
            Assert.Equal(3, Sent<PlayerRequestHandleJoinClub>().Count);
        }

        /// <summary>Presses the row's operate button, then a button of the popup it opens, and confirms its dialog.</summary>
        private static void Operate(ILRuntimeWindow manage, string name, string button)
        {
            Row(manage, name).AssetReference.GetButton("btn_oper").onClick.Invoke();
            // The row's popup must be open before its button is pressed.
            Assert.True(GameScreens.Part(manage, "btn_grouproot").activeSelf);
            Press(manage, button);
            // Confirms the most recently shown dialog, which is the one the pressed button opened.
            UIManager.Instance.confirmationDialog.Last.Confirm();
            Frames.Run(3);
        }

        private static ClubPost PostOf(string uid)
        {
            // Reads the client's cache, and throws if that member has left it.
            return ClubManager.GetCacheClubInfo().MemberList.Single(m => m.Userid == uid).Post;
        }

        [Fact]
        public void MembersAreDemotedAppointedExpelledAndThePresidencyHandedOver()
        {
            var club = Begin();
            // Neither handler changes the server's club, so the posts and counts checked below
            // come from the client updating its own cache.
            GameServer.Handle<PlayerRequestChangePost>((req, head) => new CallbackChangePost { id = club.Id });
            GameServer.Handle<PlayerRequestFireMember>((req, head) => new CallbackFireMember { id = club.Id });
            var main = OpenMain(Copy(club));
            var manage = FromActions(main, "btn_cygl");
            Assert.Equal(new[] { "Me", "Vega", "Rigel" }, Rows(manage, "scrollView").Select(Name));
            // The player's own row offers no operate button.
            Assert.False(Shown(Row(manage, "Me"), "btn_oper"));

            Row(manage, "Vega").AssetReference.GetButton("btn_oper").onClick.Invoke();
            // Vega is already vice, so "appoint vice" is hidden, while hand-over and remove-post
            // are shown.
            Assert.Equal(new[] { true, false, true }, new[] { "btnSL", "btnFSL", "btnJcwr" }.Select(b => Shown(manage, b)));
            Operate(manage, "Vega", "btnJcwr");
            Assert.Equal("ConfirmHint_PostRemove Vega", UIManager.Instance.confirmationDialog.Last.Content);
            Assert.Equal(ClubPost.CPNormal, PostOf("u2"));
            Assert.False(Row(manage, "Vega").AssetReference.GetGameObj("Img2").activeSelf);

            Operate(manage, "Rigel", "btnFSL");
            Assert.Equal(ClubPost.CPViceMaster, PostOf("u3"));
            // Rigel now holds the vice post, so making Vega vice too is refused on the client and
            // no request is sent.
            Operate(manage, "Vega", "btnFSL");
            Assert.Equal(new[] { "ErrHint_NotEnoughPost" }, Hints());
            Assert.Equal(ClubPost.CPNormal, PostOf("u2"));

            Operate(manage, "Rigel", "btnFire");
            Assert.Equal(new[] { "Me", "Vega" }, Rows(manage, "scrollView").Select(Name));
            Assert.Equal("2/20", GameScreens.Tmp(manage, "Number"));
            // Expelling updates the member count on both the management window and the main
            // screen.
            Assert.Equal("2/20", GameScreens.Tmp(main, "guildNum"));

            Operate(manage, "Vega", "btnSL");
            Assert.Equal((ClubPost.CPMaster, ClubPost.CPNormal), (PostOf("u2"), PostOf("player-1")));
            // Handing over the presidency closes the management window. The main screen then lists
            // the new president first, with the president badge.
            Assert.Same(main, Top());
            Assert.Equal(new[] { "Vega", "Me" }, Rows(main, "memberScrview").Select(Name));
            Assert.True(Rows(main, "memberScrview")[0].AssetReference.GetGameObj("Img1").activeSelf);
            // These are the post values sent: 0 for remove-post, 2 for vice and 3 for president.
            Assert.Equal(new[] { ("u2", 0), ("u3", 2), ("u2", 3) }, Sent<PlayerRequestChangePost>().Select(r => (r.playerId, r.post)));
            Assert.Equal("u3", Sent<PlayerRequestFireMember>().Single().playerId);
        }

        [Fact]
        public void AVicesActionsAndAMembersEditsStopAtWhatTheirPostAllows()
        {
            var club = Begin();
            LocalizationManager.AddTerm("ErrHint_NoAuthChangeNotice", "ErrHint_NoAuthChangeNotice");
            // Swaps posts on the server's club. Copy carries the swap into the client's copy.
            club.MemberList[0].Post = ClubPost.CPViceMaster;
            club.MemberList[1].Post = ClubPost.CPMaster;
            var main = OpenMain(Copy(club));
            Press(main, "btn_oper");
            // A vice sees applications and member management but not settings.
            Assert.Equal(new[] { true, true, false }, new[] { "btn_cysq", "btn_cygl", "btn_setting" }.Select(b => Shown(main, b)));
            Press(main, "btn_cygl");
            var manage = Top();
            Row(manage, "Rigel").AssetReference.GetButton("btn_oper").onClick.Invoke();
            // The vice may not change a normal member's post, and the president's row has no
            // operate button.
            Assert.Equal(new[] { false, false, false }, new[] { "btnSL", "btnFSL", "btnJcwr" }.Select(b => Shown(manage, b)));
            Assert.False(Shown(Row(manage, "Vega"), "btn_oper"));
            manage.window.OnBtnBack();

            club.MemberList[0].Post = ClubPost.CPNormal;
            main = OpenMain(Copy(club));
            // As a normal member, pressing the hidden settings button opens nothing and shows no
            // hint. Pressing the notice button is refused with the no-authority hint.
            Press(main, "btn_setting");
            Press(main, "btn_notice");
            Assert.Same(main, Top());
            Assert.Equal(new[] { "ErrHint_NoAuthChangeNotice" }, Hints());
        }

        [Fact]
        public void LeavingAfterConfirmingEmptiesTheCacheAndGoesBackToTheGuildSearch()
        {
            var club = Begin();
            club.MemberList[0].Post = ClubPost.CPNormal;
            club.MemberList[1].Post = ClubPost.CPMaster;
            ServeClubs(2);
            GameServer.Handle<PlayerRequestLeaveClub>((req, head) =>
            {
                club.MemberList = club.MemberList.Skip(1).ToArray();
                // After leaving, this replaces the GetClub handler, so any refresh from now on
                // finds no club.
                GameServer.Handle<GetClubReq>((r, h) => new GetClubRsp { Code = 13001, Error = "No club" });
                return new CallbackLeaveClub { id = club.Id };
            });
            var main = OpenMain(Copy(club));
            Press(main, "btn_quit");
            Assert.Equal("ConfirmHint_QuitFleet", UIManager.Instance.confirmationDialog.Last.Content);
            // Pressing quit only asks for confirmation and sends nothing.
            Assert.Empty(Sent<PlayerRequestLeaveClub>());
            UIManager.Instance.confirmationDialog.Last.Confirm();
            Frames.Run(3);

            Assert.Single(Sent<PlayerRequestLeaveClub>());
            Assert.Null(ClubManager.GetCacheClubInfo());
            var recruit = Top();
            Assert.Single(UIManager.Instance.windows);
            Assert.IsType<UIGuildRecuit>(ILRuntimeComponent.getILComponent(recruit));
            Assert.True(Shown(recruit, "btnBuild"));
            Assert.Equal(2, Rows(recruit, "guildScrview").Count);
            // The "No club" answer after leaving shows no error hint.
            Assert.Empty(Hints());
        }

        [Fact]
        public void APresidentWithMembersMustHandOverFirstButALonePresidentMayLeave()
        {
            var club = Begin();
            var main = OpenMain(Copy(club));
            Press(main, "btn_quit");
            // A president with other members must hand over first: a hint is shown and no dialog
            // opens.
            Assert.Equal(new[] { "ErrHint_PlzDemise" }, Hints());
            Assert.Empty(UIManager.Instance.confirmationDialog.Shown);

            // With only the president left, quitting goes to the confirmation dialog.
            club.MemberList = club.MemberList.Take(1).ToArray();
            main = OpenMain(Copy(club));
            Press(main, "btn_quit");
            Assert.Equal("ConfirmHint_QuitFleet", UIManager.Instance.confirmationDialog.Last.Content);
        }

        private static bool Playing(ILRuntimeWindow explore, string clip)
        {
            // Checks the state on layer 0 of the window's Animator.
            return GameScreens.Part(explore, "Anima").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(clip);
        }

        /// <summary>The server's exploration: a start takes the row of today's count (its time), a finish gives item 2001 x3.</summary>
        private static void ServeExplore(ClubInfo server)
        {
            GameServer.Handle<PlayerRequestStartExplore>((req, head) =>
            {
                // The table row is indexed by the count before it is increased, so the first start
                // uses row 0 and the second uses row 1.
                server.nextExploreTime = GameScreens.Now(HotfixProject.Table.ClubExploreManager.Instance.GetItem(server.todayExploreCount).ExploreTime);
                server.todayExploreCount++;
                server.exploreState = 1;
                // The reply carries the new count, end time and state, which the client stores in
                // its save.
                return new CallbackStartExplore { todayExploreCount = server.todayExploreCount, nextExploreTime = server.nextExploreTime, exploreState = 1 };
            });
            GameServer.Handle<PlayerRequestFinishExplore>((req, head) =>
            {
                server.exploreState = 0;
                // A finish resets the state and gives 3 of item 2001.
                return new CallbackFinishExplore { nextExploreTime = 0, exploreState = 0, getItems = new GetItemInfo { items = { { 2001, 3 } } } };
            });
        }

        [Fact]
        public void AnExplorationStartsFreeCountsDownFinishesWithItsRewardsAndTheNextOneIsPaid()
        {
            var club = Begin();
            var save = GameManager.Instance.savedData;
            save.cassette.Value = 100;
            ServeExplore(new ClubInfo());
            var main = OpenMain(Copy(club));
            Press(main, "btn_refresh");
            var explore = Top();
            // Level 1 with 40 of 100 exp. The signInExpDay meta of 12 shows as today's exp out of
            // 50, and all 5 of 5 explorations remain.
            Assert.Equal(new[] { "1", "40/100", "12/50", "5/5" }, new[] { "Level", "Exp", "toDayExp", "Count" }.Select(n => GameScreens.Tmp(explore, n)));
            Assert.True(Shown(explore, "btnFree"));
            Assert.False(Shown(explore, "btnExplore"));
            Assert.True(GameScreens.Part(explore, "freeExp").activeSelf);
            Assert.True(Playing(explore, "Ani_Guild_Explore_Pre"));

            Press(explore, "btnFree");
            Assert.Equal("4/5", GameScreens.Tmp(explore, "Count"));
            Assert.True(Shown(explore, "btnExploring"));
            Assert.False(Shown(explore, "btnFree"));
            Assert.Equal("00:29:59", GameScreens.Tmp(explore, "TimeCount"));
            Assert.True(Playing(explore, "Ani_Guild_Explore_Process"));
            // Two frames of 600 s each take 20 minutes off 00:29:59, leaving 00:09:59.
            Frames.Run(2, 600f);
            Assert.Equal("00:09:59", GameScreens.Tmp(explore, "TimeCount"));
            // One more 600 s frame runs past zero, so the finish button replaces the exploring
            // one.
            Frames.Run(600f);
            Assert.True(Shown(explore, "btnFinish"));
            Assert.False(Shown(explore, "btnExploring"));
            Assert.True(Playing(explore, "Ani_Guild_Explore_Complete"));

            Press(explore, "btnFinish");
            Assert.Equal(3, save.GetItemNum(2001));
            // The rewards are saved through the host with true as the second argument.
            Assert.True((bool)HostCalls.Of("PlayerSaveData.SaveGetItems").Last()[1]);
            Assert.True(Shown(explore, "btnExplore"));
            Assert.False(Shown(explore, "btnFinish"));
            Assert.True(GameScreens.Part(explore, "DiaRoot").activeSelf);
            // The next exploration costs 50, shown under DiaRoot.
            Assert.Equal("50", GameScreens.Tmp(explore, "DimondCount"));
            // Finishing uses no count. Only a start lowers it, which is why it stays at 4/5.
            Assert.Equal("4/5", GameScreens.Tmp(explore, "Count"));

            Press(explore, "btnExplore");
            Assert.Equal("3/5", GameScreens.Tmp(explore, "Count"));
            Assert.Equal("00:59:59", GameScreens.Tmp(explore, "TimeCount"));
            // The save holds the count from the second start's reply.
            Assert.Equal(2, save.clubInfo.todayExploreCount);
            Assert.Equal(2, Sent<PlayerRequestStartExplore>().Count);
        }

        [Fact]
        public void TheExploreScreenShowsASavedExplorationAndStopsAtTheLevelsDailyMaximum()
        {
            Begin();
            LocalizationManager.AddTerm("ClubExplore_NextCountAdd", "Lv{0} +{1}");
            var save = GameManager.Instance.savedData;
            // A saved exploration with 600 s left opens straight into the exploring state with its
            // countdown.
            save.clubInfo = new ClubInfo { todayExploreCount = 1, exploreState = 1, nextExploreTime = GameScreens.Now(600) };
            var explore = Open("guild/ui_guild_explore");
            Assert.True(Shown(explore, "btnExploring"));
            Assert.Equal("00:09:59", GameScreens.Tmp(explore, "TimeCount"));
            explore.window.OnBtnBack();

            save.clubInfo = new ClubInfo { todayExploreCount = 5 };
            explore = Open("guild/ui_guild_explore");
            // Five explorations used at level 1 leave 0 of 5. The level text tells the player that
            // level 2 adds one more.
            Assert.Equal(("0/5", "Lv2 +1"), (GameScreens.Tmp(explore, "Count"), GameScreens.Tmp(explore, "LevelDesc")));
            // Only the disabled button is shown once the day's count is used up.
            Assert.Equal(new[] { false, false, false, true }, new[] { "btnFree", "btnExplore", "btnExploring", "btnDisable" }.Select(b => Shown(explore, b)));

            // An end time already past shows the finish button on opening.
            save.clubInfo = new ClubInfo { todayExploreCount = 1, exploreState = 1, nextExploreTime = GameScreens.Now(-1) };
            explore = Open("guild/ui_guild_explore");
            Press(explore, "btnFinish");
            Assert.Equal(new[] { "no handler for PlayerRequestFinishExplore" }, Hints());
            // A failed finish keeps the finish button, so the player can try again.
            Assert.True(Shown(explore, "btnFinish"));
        }
    }
}
