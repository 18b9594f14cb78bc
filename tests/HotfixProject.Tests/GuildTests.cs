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
            GameScreens.Start();
            foreach (var term in new[] { "ClubExplore_RemainCount", "guild_todayexp" })
                LocalizationManager.AddTerm(term, "{0}/{1}");
            foreach (var term in new[] { "ErrHint_ApplySuccess", "ErrHint_EmptyFleetName", "ErrHint_NotEnoughResource", "ErrHint_PlzInputNotice",
                "ErrHint_EmptyDesc", "ErrHint_FleetFull", "ErrHint_NotEnoughPost", "ErrHint_PlzDemise", "ErrHint_CoolDownHint", "ErrHint_NotEnoughApply",
                "ErrHint_AlreadyInOtherClubMulti", "ConfirmHint_QuitFleet" })
                LocalizationManager.AddTerm(term, term);
            foreach (var term in new[] { "ErrHint_AlreadyInOtherClubSingle", "ConfirmHint_PostRemove", "ConfirmHint_ConfirmVP", "ConfirmHint_ConfirmP", "ConfirmHint_FireMember" })
                LocalizationManager.AddTerm(term, term + " {0}");
            LocalizationManager.AddTerm("UI_Window_Before", " ago");
            var club = GameScreens.Club();
            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Data = new GetClubData { Club = Copy(club) } });
            ClubManager.SetCacheClubInfo(Copy(club));
            return club;
        }

        /// <summary>The club as the server sends it: the client's copy, apart from the server's own.</summary>
        private static ClubData Copy(ClubData club)
        {
            return new ClubData
            {
                Id = club.Id, Name = club.Name, Desc = club.Desc, Notice = club.Notice, Meta = club.Meta, ApplyList = club.ApplyList?.ToArray(),
                MemberList = club.MemberList.Select(m => new ClubMember { Userid = m.Userid, Post = m.Post, Attrib = m.Attrib, IsOnline = m.IsOnline }).ToArray(),
            };
        }

        private static ILRuntimeWindow Open(string name, Dictionary<string, object> data = null)
        {
            var window = ILRuntimeUtil.OpenPanel(name, data);
            Frames.Run(3);
            return window;
        }

        private static ILRuntimeWindow Top()
        {
            return (ILRuntimeWindow)UIManager.Instance.windows.Last();
        }

        private static void Press(ILRuntimeComponent owner, string button)
        {
            owner.AssetReference.GetButton(button).onClick.Invoke();
            Frames.Run(3);
        }

        private static List<string> Hints()
        {
            return HostCalls.Of("UIManager.commonHint.ShowErrorHint").Select(a => (string)a[0]).ToList();
        }

        private static List<T> Sent<T>() where T : NetCommand
        {
            return ServiceNetworkManager.Instance.Service.Sent.Select(s => s.request).OfType<T>().ToList();
        }

        private static List<ILRuntimeGridViewCell> Rows(ILRuntimeComponent owner, string list)
        {
            var grid = GameScreens.Part(owner, list).GetComponent<UIMobileItemGridView>();
            return grid.Cells.Take(grid.Data.Length).ToList();
        }

        private static string Name(ILRuntimeGridViewCell row)
        {
            return row.AssetReference.GetGameObj("playername").GetComponent<PortraitUIMobilePlayerName>().PlayerName;
        }

        private static ILRuntimeWindow OpenMain(ClubData club)
        {
            return Open("guild/ui_guild_main", new Dictionary<string, object> { { "ClubData", club }, { "First", true } });
        }

        // Job 1
        [Fact]
        public void RefreshingTheClubCachesTheReplyFindsThePlayerAndTellsTheScreens()
        {
            var club = Begin();
            ClubManager.ClearCacheClub();
            var asked = new List<int>();
            GameServer.Handle<GetClubReq>((req, head) => { asked.Add(req.Id); return new GetClubRsp { Data = new GetClubData { Club = Copy(club) } }; });
            int told = 0;
            bool? ok = null;
            ILRuntimeMessager.AddListener(UIMSG.UpdateClubData.ToString(), data => told++);

            ClubManager.UpdateMyClubData(result => ok = result);
            Frames.Run();

            Assert.Equal("Nova", ClubManager.GetCacheClubInfo().Name);
            Assert.Equal("player-1", ClubManager.GetMySelfData().Userid);
            Assert.True(ok);
            Assert.Equal(1, told);
            Assert.Equal(new[] { 0 }, asked);
        }

        [Fact]
        public void AFailedRefreshEmptiesTheCacheAndShowsTheErrorUnlessThePlayerHasNoClub()
        {
            Begin();
            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Code = 500, Error = "Server busy" });
            bool? ok = null;
            int told = 0;
            ILRuntimeMessager.AddListener(UIMSG.UpdateClubData.ToString(), data => told++);
            ClubManager.UpdateMyClubData(result => ok = result);
            Frames.Run();
            Assert.Null(ClubManager.GetCacheClubInfo());
            Assert.Null(ClubManager.GetMySelfData());
            Assert.False(ok);
            Assert.Equal(1, told);
            Assert.Equal(new[] { "Server busy" }, Hints());
            Assert.Single(HostCalls.Of("PFManager.RemoveClubChat"));

            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Code = 13001, Error = "No club" });
            ClubManager.UpdateMyClubData(null, false);
            Frames.Run();
            Assert.Equal(new[] { "Server busy" }, Hints());
            Assert.Equal(1, told);
        }

        // Job 2
        [Fact]
        public void TheHubsClubButtonShowsTheOwnGuildAndAMemberRowOpensTheMembersDetail()
        {
            Begin();
            ClubManager.ClearCacheClub();
            var station = Open("UISpaceStationPanel");
            Press(station, "club");

            var main = Top();
            Assert.IsType<UIGuildMainPanel>(ILRuntimeComponent.getILComponent(main));
            Assert.Equal("Nova", GameScreens.Tmp(main, "guildName"));
            Assert.Equal("7", GameScreens.Tmp(main, "guildID"));
            Assert.Equal("1", GameScreens.Tmp(main, "guildLevel"));
            Assert.Equal("40/100", GameScreens.Tmp(main, "expNum"));
            Assert.Equal(0.4f, GameScreens.Part(main, "guildLvSlider").GetComponent<Slider>().value, 3);
            Assert.Equal("3/20", GameScreens.Tmp(main, "guildNum"));
            Assert.Equal("Train at nine", GameScreens.Tmp(main, "guildNotice"));
            var rows = Rows(main, "memberScrview");
            Assert.Equal(new[] { "Me", "Vega", "Rigel" }, rows.Select(Name));
            Assert.True(rows[0].AssetReference.GetGameObj("Img1").activeSelf);
            Assert.True(rows[1].AssetReference.GetGameObj("Img2").activeSelf);
            Assert.Equal("3h ago", rows[2].AssetReference.GetText("onlineDt").text);

            rows[0].gameObject.GetComponent<Button>().onClick.Invoke();
            Assert.Empty(HostCalls.Of("PortailtHallUIManager.ShowPlayerDetail"));
            rows[1].gameObject.GetComponent<Button>().onClick.Invoke();
            var shown = ((FriendSimpleData)HostCalls.Of("PortailtHallUIManager.ShowPlayerDetail").Single()[0]).friendQueryData;
            Assert.Equal(("u2", "Vega", 1, 2, 5, 1200), (shown.id, shown.nickname, shown.headIndex, shown.avatarFrameID, shown.adventureLevel, shown.fightValue));
            Assert.True(shown.buyedMonth);
            Assert.False(shown.buyedForever);
        }

        /// <summary>The server holds clubs 101..(100 + total); a query keeps those whose name holds it; pages of pageNum.</summary>
        private static void ServeClubs(int total)
        {
            var clubs = Enumerable.Range(101, total).Select(id => new ClubSimpleData
            {
                Id = id, Name = "Club" + id, Desc = "Fleet " + id, MemberNum = 3, Meta = new[] { GameScreens.Meta("level", id % 2 + 1) }, OwnerAttrib = GameScreens.Player("o" + id, "Owner" + id),
            }).ToList();
            GameServer.Handle<PlayerRequestFilterClub>((req, head) =>
            {
                var found = clubs.Where(c => c.Name.Contains(req.query)).Select(c => c.Id).ToList();
                return new CallbackFilterClub { total = found.Count, ids = found.Skip((req.page - 1) * req.pageNum).Take(req.pageNum).ToList() };
            });
            GameServer.Handle<GetClubSimpleV2Req>((req, head) => new GetClubSimpleV2Rsp { Data = new GetClubSimpleV2Data { Clubs = req.Ids.Select(id => clubs.Single(c => c.Id == id)).ToArray() } });
        }

        // Job 3
        [Fact]
        public void SearchListsTheFoundGuildsAndTheNextPageLoadsAtTheBottom()
        {
            Begin();
            ServeClubs(25);
            var recruit = Open("guild/ui_guild_recruit");
            var rows = Rows(recruit, "guildScrview");
            Assert.Equal(Enumerable.Range(101, 20).Select(id => "Club" + id), rows.Select(r => r.AssetReference.GetTMP("Name").text).OrderBy(n => n));
            var row = rows.Single(r => r.AssetReference.GetTMP("ID").text == "102");
            Assert.Equal(("1", "3/20"), (row.AssetReference.GetTMP("Level").text, row.AssetReference.GetTMP("Number").text));

            GameScreens.Part(recruit, "guildScrview").GetComponent<FancyScrollView.Scroller>().onScrollToBottom.Invoke();
            Frames.Run(3);
            Assert.Equal(Enumerable.Range(101, 25).Select(id => "Club" + id), Rows(recruit, "guildScrview").Select(r => r.AssetReference.GetTMP("Name").text).OrderBy(n => n));
            Assert.Equal(new[] { 1, 2 }, Sent<PlayerRequestFilterClub>().Select(r => r.page));

            Frames.Run(30);
            GameScreens.Part(recruit, "InputField").GetComponent<TMP_InputField>().text = " Club12 ";
            Press(recruit, "btnSearch");
            Assert.Equal(new[] { "Club120", "Club121", "Club122", "Club123", "Club124", "Club125" }, Rows(recruit, "guildScrview").Select(r => r.AssetReference.GetTMP("Name").text).OrderBy(n => n));
            Assert.Equal(("Club12", 1), (Sent<PlayerRequestFilterClub>().Last().query, Sent<PlayerRequestFilterClub>().Last().page));
        }

        private static ClubSimpleData Orion()
        {
            return new ClubSimpleData { Id = 8, Name = "Orion", Desc = "Stars", MemberNum = 12, Meta = new[] { GameScreens.Meta("level", 2) }, OwnerAttrib = GameScreens.Player("o8", "Altair", false) };
        }

        // Job 4
        [Fact]
        public void AnotherGuildsDetailShowsItAndTheJoinButtonSendsTheApplication()
        {
            Begin();
            ClubManager.ClearCacheClub();
            GameServer.Handle<PlayerRequestApplyJoinClub>((req, head) => new CallbackApplyJoinClub());
            var detail = Open("guild/ui_guild_detail", new Dictionary<string, object> { { "ClubInfo", Orion() } });
            Assert.Equal(new[] { "8", "2", "Orion", "12/30", "Stars", "1200" }, new[] { "GuildId", "GuildLevel", "GuildName", "GuildNum", "NoticeDetail", "BattleNum" }.Select(n => GameScreens.Tmp(detail, n)));
            Assert.Equal("Altair", GameScreens.Part(detail, "playername").GetComponent<PortraitUIMobilePlayerName>().PlayerName);
            Assert.Equal("3h ago", detail.AssetReference.GetText("OnlineDesc").text);
            Press(detail, "btnDetail");
            Assert.Equal("o8", ((FriendSimpleData)HostCalls.Of("PortailtHallUIManager.ShowPlayerDetail").Single()[0]).friendQueryData.id);

            Assert.True(detail.AssetReference.GetButton("btnJoin").gameObject.activeSelf);
            Press(detail, "btnJoin");
            Assert.Equal(8, Sent<PlayerRequestApplyJoinClub>().Single().id);
            Assert.Equal(new[] { "ErrHint_ApplySuccess" }, Hints());
            Assert.Empty(UIManager.Instance.windows);
        }

        [Fact]
        public void AMemberOfAGuildGetsNoJoinButtonAndARefusedApplicationShowsTheServersError()
        {
            Begin();
            var detail = Open("guild/ui_guild_detail", new Dictionary<string, object> { { "ClubInfo", Orion() } });
            Assert.False(detail.AssetReference.GetButton("btnJoin").gameObject.activeSelf);

            GameServer.Handle<PlayerRequestApplyJoinClub>((req, head) => { head.Errno = 7; head.Error = "Too many applications"; return null; });
            Press(detail, "btnJoin");
            Assert.Equal(new[] { "Too many applications" }, Hints());
        }

        // Job 5
        [Fact]
        public void CreatingAGuildNeedsANameAndTheDiamondsThenOpensTheNewGuild()
        {
            var club = Begin();
            ClubManager.ClearCacheClub();
            ClubData mine = null;
            GameServer.Handle<GetClubReq>((req, head) => mine == null ? new GetClubRsp { Code = 13001, Error = "No club" } : new GetClubRsp { Data = new GetClubData { Club = mine } });
            GameServer.Handle<PlayerRequestCreateClub>((req, head) =>
            {
                club.Name = req.name;
                club.Desc = req.desc;
                mine = club;
                return new CallbackCreateClub { id = club.Id, getItems = new GetItemInfo { items = { { GameConfig.Item_Material_Diamond_ID, -500 } } } };
            });
            ServeClubs(2);
            var save = GameManager.Instance.savedData;
            save.diamond.Value = 499;
            var recruit = Open("guild/ui_guild_recruit");
            Press(recruit, "btnBuild");
            var build = Top();
            Assert.Equal("<color=red>500</color>", GameScreens.Tmp(build, "BuildNum"));
            var name = GameScreens.Part(build, "inputName").GetComponent<TMP_InputField>();
            var desc = GameScreens.Part(build, "inputNotice").GetComponent<TMP_InputField>();

            Press(build, "btnCreate");
            name.text = "Lyra";
            Press(build, "btnCreate");
            Assert.Equal(new[] { "ErrHint_EmptyFleetName", "ErrHint_NotEnoughResource" }, Hints());
            Assert.Empty(Sent<PlayerRequestCreateClub>());

            save.diamond.Value = 1000;
            desc.text = "Sing";
            Press(build, "btnCreate");
            Assert.Equal(("Lyra", "Sing"), (Sent<PlayerRequestCreateClub>().Single().name, Sent<PlayerRequestCreateClub>().Single().desc));
            Assert.Equal(500, save.diamond.Value);
            var main = Top();
            Assert.Single(UIManager.Instance.windows);
            Assert.IsType<UIGuildMainPanel>(ILRuntimeComponent.getILComponent(main));
            Assert.Equal("Lyra", GameScreens.Tmp(main, "guildName"));
            Assert.Equal("player-1", ClubManager.GetMySelfData().Userid);
        }

        // Job 6
        [Fact]
        public void TheDeclarationAndTheNoticeAreEditedAndTheNewTextsShown()
        {
            var club = Begin();
            GameServer.Handle<PlayerRequestUpdateClub>((req, head) => new CallbackUpdateClub());
            GameServer.Handle<PlayerRequestUpdateNotice>((req, head) => new CallbackUpdateNotice());
            var main = OpenMain(club);

            Press(main, "btn_setting");
            var declaration = Top();
            var text = GameScreens.Part(declaration, "Notice").GetComponent<TMP_InputField>();
            Assert.Equal("We explore", text.text);
            text.text = "We explore far";
            Assert.Equal("14/60", GameScreens.Tmp(declaration, "Tips"));
            Press(declaration, "btnSure");
            Assert.Equal(("Nova", "We explore far"), (Sent<PlayerRequestUpdateClub>().Single().name, Sent<PlayerRequestUpdateClub>().Single().desc));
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
            var notice = Open("guild/ui_guild_editnotice", new Dictionary<string, object> { { "Notice", "Train at nine" } });
            GameScreens.Part(notice, "Notice").GetComponent<TMP_InputField>().text = "   ";
            Press(notice, "btnSure");
            var declaration = Open("guild/ui_guild_edit_declaration");
            GameScreens.Part(declaration, "Notice").GetComponent<TMP_InputField>().text = " ";
            Press(declaration, "btnSure");
            Assert.Equal(new[] { "ErrHint_PlzInputNotice", "ErrHint_EmptyDesc" }, Hints());
            Assert.Empty(ServiceNetworkManager.Instance.Service.Sent);
            Assert.Same(declaration, Top());

            GameScreens.Part(declaration, "Notice").GetComponent<TMP_InputField>().text = "Gone";
            Press(declaration, "btnSure");
            GameScreens.Part(notice, "Notice").GetComponent<TMP_InputField>().text = "Gone";
            Press(notice, "btnSure");
            Assert.Equal(new[] { "ErrHint_PlzInputNotice", "ErrHint_EmptyDesc", "no handler for PlayerRequestUpdateClub", "no handler for PlayerRequestUpdateNotice" }, Hints());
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
            Assert.True(GameScreens.Part(main, "btnList").activeSelf);
            Press(main, button);
            return Top();
        }

        private static ILRuntimeGridViewCell Row(ILRuntimeWindow manage, string name)
        {
            return Rows(manage, "scrollView").Single(r => Name(r) == name);
        }

        // Job 7
        [Fact]
        public void ApplicationsAreAcceptedOrRefusedOneByOneOrAllAtOnce()
        {
            var club = Begin();
            club.ApplyList = new[] { Applicant("u4", "Deneb"), Applicant("u5", "Mira"), Applicant("u6", "Spica"), Applicant("u7", "Castor") };
            GameServer.Handle<PlayerRequestHandleJoinClub>((req, head) =>
            {
                club.ApplyList = club.ApplyList.Where(a => !req.playerId.Contains(a.Userid)).ToArray();
                if (req.result)
                    club.MemberList = club.MemberList.Concat(req.playerId.Select(id => new ClubMember { Userid = id, Attrib = GameScreens.Player(id, id) })).ToArray();
                return new CallbackHandleJoinClub();
            });
            var main = OpenMain(Copy(club));
            var manage = FromActions(main, "btn_cysq");
            Assert.Equal(new[] { "Deneb", "Mira", "Spica", "Castor" }, Rows(manage, "scrollView").Select(Name));
            Assert.True(manage.AssetReference.GetButton("btnOneK").gameObject.activeSelf);

            Row(manage, "Deneb").AssetReference.GetButton("btn_yes").onClick.Invoke();
            Frames.Run(3);
            Row(manage, "Mira").AssetReference.GetButton("btn_no").onClick.Invoke();
            Frames.Run(3);
            Assert.Equal(new[] { "Spica", "Castor" }, Rows(manage, "scrollView").Select(Name));
            Assert.Equal("4/20", GameScreens.Tmp(manage, "Number"));
            Press(manage, "btnOneK");
            Assert.Empty(Rows(manage, "scrollView"));
            Assert.Equal("6/20", GameScreens.Tmp(manage, "Number"));

            club.ApplyList = new[] { Applicant("u8", "Vega II"), Applicant("u9", "Rigel II") };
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
            var replies = new Queue<CallbackHandleJoinClub>(new[]
            {
                new CallbackHandleJoinClub { isFull = true, failPlayerId = new List<string> { "u4" } },
                new CallbackHandleJoinClub { failPlayerId = new List<string> { "u5" } },
                new CallbackHandleJoinClub { failPlayerId = new List<string> { "u4", "u5" } },
            });
            GameServer.Handle<PlayerRequestHandleJoinClub>((req, head) => replies.Dequeue());
            var manage = Open("guild/ui_guild_manage", new Dictionary<string, object> { { "Page", 0 } });
            Row(manage, "Deneb").AssetReference.GetButton("btn_yes").onClick.Invoke();
            Frames.Run(3);
            Row(manage, "Mira").AssetReference.GetButton("btn_yes").onClick.Invoke();
            Frames.Run(3);
            Press(manage, "btnOneK");
            Assert.Equal(new[] { "ErrHint_FleetFull", "ErrHint_AlreadyInOtherClubSingle u5", "ErrHint_AlreadyInOtherClubMulti" }, Hints());
            Assert.Equal(2, Rows(manage, "scrollView").Count);

            club.ApplyList = new ClubApply[0];
            ClubManager.UpdateMyClubData();
            Frames.Run();
            Press(manage, "btnOneK");
            Press(manage, "btnRefuse");
            Assert.Equal(new[] { "ErrHint_NotEnoughApply", "ErrHint_NotEnoughApply" }, Hints().Skip(3));
            Assert.Equal(3, Sent<PlayerRequestHandleJoinClub>().Count);
        }
    }
}
