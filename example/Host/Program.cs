using System;
using System.Collections.Generic;
using GALBENO.Core;
using HotFixProject;
using HotfixProject;
using HotfixProject.Table;
using HotFixProject.UI;
using NortetiaClient.ProfileHandler;
using pbs;
using purchase;
using QuaviNor.UI;
using UnityEngine;
using static ExampleHost.TableBytes;

namespace ExampleHost
{
    /// <summary>
    /// Does the Unity host's part: ships the table bytes, calls the DLL's load hooks, starts the game's screens, and prints
    /// what they show.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            UnityEngine.Application.platform = UnityEngine.RuntimePlatform.LinuxEditor;
            InstallTables();

            HotFixHandle.Init();
            HotFixHandle.InitializeILRuntime();
            HotFixHandle.OnHotFixLoaded();
            Console.WriteLine("hotfix patch: fame " + HotFix.DoHotFix(new ProfileLoadElement { fame = 5 }).fame);

            var level = ClubLevelInfoManager.Instance.GetItem(2);
            Console.WriteLine("club level 2: members max " + level.ClubMemberMax + ", vice max " + level.ClubAdminMax + ", exp to next " + level.LevelUpExp);
            Console.WriteLine("text UI_Guild_Title: " + TableLocalization.Get("UI_Guild_Title"));

            // The game server's part: a sample club search, answered on the next frame.
            var clubs = new List<string> { "Nova", "Orion", "Nebula" };
            GameServer.Handle<PlayerRequestFilterClub>((req, head) =>
            {
                var ids = new List<int>();
                for (int i = 0; i < clubs.Count; i++)
                    if (clubs[i].StartsWith(req.query))
                        ids.Add(i + 1);
                return new CallbackFilterClub { total = ids.Count, ids = ids };
            });
            HotfixNetWorkManager.FilterClubAsync(new PlayerRequestFilterClub { query = "N", page = 1, pageNum = 20 },
                (header, reply) => Console.WriteLine("club search \"N\": errno " + header.Errno + ", clubs " + string.Join(",", reply.ids)));
            UnityEngine.Frames.Run();

            // The game's start: the scene, the DLL's hooks and red dots, then the space-station hub.
            new GameObject("NormalNode").transform.SetParent(new GameObject("Canvas").transform, false);
            var club = SampleClub();
            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Data = new GetClubData { Club = club } });
            HotfixManager.Init();
            ClubManager.UpdateMyClubData();
            Frames.Run();
            HotfixManager.AddRedDotNode();
            Console.WriteLine("red dots: club " + RedDotManager.GetCount(HotfixManager.Path_Club) + ", club.manage " + RedDotManager.GetCount(HotfixManager.Path_Club_Manage)
                + ", spacestation " + RedDotManager.GetCount("root.spacestation"));
            var hub = ILRuntimeMain.ILRuntimeUtil.OpenPanel("UISpaceStationPanel");
            Frames.Run();
            Console.WriteLine("space station shown: " + string.Join("; ", HostCalls.Calls));
            hub.AssetReference.GetButton("club").onClick.Invoke();
            Frames.Run(3);
            var guild = (ILRuntimeMain.ILRuntimeWindow)UIManager.Instance.windows[UIManager.Instance.windows.Count - 1];
            Console.WriteLine("club button opened " + guild.name + ": " + guild.AssetReference.GetTMP("guildName").text + " (id " + guild.AssetReference.GetTMP("guildID").text
                + "), level " + guild.AssetReference.GetTMP("guildLevel").text + ", members " + guild.AssetReference.GetTMP("guildNum").text
                + ", notice \"" + guild.AssetReference.GetTMP("guildNotice").text + "\"");

            // The lab app is the host's other app: it starts in a fresh scene.
            Frames.Reset();
            // The platform serves two sample schools; the host lays out its Canvas and starts the app,
            // which asks the platform for the school list and shows it on the next frame.
            LabPlatform.ServeSchools(
                new LabPlatform.School { schoolName = "Riverside College", schoolId = 7, schoolDomain = "http://localhost:8001" },
                new LabPlatform.School { schoolName = "Hillside Institute", schoolId = 9, schoolDomain = "http://localhost:8002" });
            LabScene.LayOut();
            AttributeManager.InstanceUIPlaneAttribute();
            HotUIPanelManager.Init();
            UnityEngine.Frames.Run();
            Console.WriteLine("lab app, school choice: " + string.Join(", ", LabScene.ShownSchools()));

            // A student of Riverside logs in; the hall loads the school's labs on the next frame and shows them as cards.
            LabPlatform.ServeLogin(new LabPlatform.Account { password = "pw1", user = new LabPlatform.User { loginID = "s1001", id = 41, name = "Li Lei" } });
            LabPlatform.ServeLabs(
                new LabPlatform.Lab { scan = "L01", cName = "Simple Pendulum", type1 = "物理类", type2 = "力学", recommend = true, length = 10485760 },
                new LabPlatform.Lab { scan = "L02", cName = "Convex Lens", type1 = "物理类", type2 = "光学", exam = true, length = 5242880 },
                new LabPlatform.Lab { scan = "L03", cName = "Flame Test", type1 = "化学类", type2 = "无机化学", length = 5242880 });
            LabPlatform.ServeExams();
            LabScene.LogIn("Riverside College", "s1001", "pw1");
            UnityEngine.Frames.Run(2);
            Console.WriteLine("lab app, hall: " + string.Join(", ", LabScene.HallCards()));
            return 0;
        }

        /// <summary>A sample club of the player ("player-1", its president) with one member and one application.</summary>
        public static ClubData SampleClub()
        {
            BaseAttrib Player(string uid, string name)
            {
                var attrib = new BaseAttrib { Uid = uid, Name = name, Head = "{\"Icon\":1,\"Frame\":1}", Level = 3, Online = true };
                attrib.Ext["FightValue"] = "900";
                attrib.Ext["MonthVIP"] = "false";
                attrib.Ext["LifelongVIP"] = "false";
                return attrib;
            }
            return new ClubData
            {
                Id = 7,
                Name = "Nova",
                Notice = "Train at nine",
                Meta = new[] { new ValuePair { Name = "level", Value = new Value { VInt64 = 2 } }, new ValuePair { Name = "exp", Value = new Value { VInt64 = 120 } } },
                MemberList = new[]
                {
                    new ClubMember { Userid = "player-1", Post = ClubPost.CPMaster, Attrib = Player("player-1", "Me"), IsOnline = true },
                    new ClubMember { Userid = "u2", Post = ClubPost.CPNormal, Attrib = Player("u2", "Vega"), IsOnline = true },
                },
                ApplyList = new[] { new ClubApply { Userid = "u3", Attrib = Player("u3", "Rigel") } },
            };
        }

        /// <summary>Sample config tables, as the host's Resources/ILTableData would hold them.</summary>
        public static void InstallTables()
        {
            Install("ClubLevelInfo", Table("38F1234BF550643158D0BFD4C6F651C9",
                1, Row(1, 100, 20, 1, 5, 50),
                2, Row(2, 300, 30, 2, 5, 80)));
            long titleKey = CommonUtility.Crc32.Compute("UI_Guild_Title");
            Install("LocalizeTable", Table("BEB0ED9903E1863C6765B6C9E8AB04F9",
                titleKey, Row(titleKey, "UI_Guild_Title", "舰队", "艦隊", "Fleet")));
        }
    }
}
