using System;
using System.Collections.Generic;
using System.Linq;
using GameLogic;
using HotfixProject;
using HotfixProject.UI;
using I2.Loc;
using ILRuntimeMain;
using pbs;
using purchase;
using QuaviNor;
using QuaviNor.Table;
using QuaviNor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GameManager = GameLogic.GameManager;

namespace HotfixTests
{
    /// <summary>The host's part for the game's screens: a started DLL, a scene, and sample data.</summary>
    public static class GameScreens
    {
        /// <summary>A clean host with the config tables, HotfixManager.Init done, and the scene's Canvas/NormalNode and Camera.</summary>
        public static void Start()
        {
            Frames.Reset();
            TestTables.Install();
            HotfixManager.DeInit();
            HotfixManager.Init();
            new GameObject("NormalNode", typeof(RectTransform)).transform.SetParent(new GameObject("Canvas", typeof(RectTransform)).transform, false);
            new GameObject("Camera", typeof(Camera));
        }

        public static long Seconds(DateTime time)
        {
            return new DateTimeOffset(time).ToUnixTimeSeconds();
        }

        public static long Now(double addSeconds = 0)
        {
            return Seconds(ServerTimeManager.Instance.CurrentServerTime.AddSeconds(addSeconds));
        }

        public static BaseAttrib Player(string uid, string name, bool online = true)
        {
            var attrib = new BaseAttrib { Uid = uid, Name = name, Head = "{\"Icon\":1,\"Frame\":2}", Level = 5, Online = online };
            attrib.Ext["FightValue"] = "1200";
            attrib.Ext["MonthVIP"] = "true";
            attrib.Ext["LifelongVIP"] = "false";
            attrib.Ext["LastOffLineTime"] = Now(-3 * 3600).ToString();
            return attrib;
        }

        public static ValuePair Meta(string name, long value)
        {
            return new ValuePair { Name = name, Value = new Value { VInt64 = value } };
        }

        /// <summary>Club 7 "Nova", level 1: the player (president), a vice and an offline member; one application.</summary>
        public static ClubData Club()
        {
            return new ClubData
            {
                Id = 7,
                Name = "Nova",
                Desc = "We explore",
                Notice = "Train at nine",
                Meta = new[] { Meta("level", 1), Meta("exp", 40), Meta("lastExploreTime", Now() * 1000), Meta("signInExpDay", 12) },
                MemberList = new[]
                {
                    new ClubMember { Userid = "player-1", Post = ClubPost.CPMaster, Attrib = Player("player-1", "Me"), IsOnline = true },
                    new ClubMember { Userid = "u2", Post = ClubPost.CPViceMaster, Attrib = Player("u2", "Vega"), IsOnline = true },
                    new ClubMember { Userid = "u3", Post = ClubPost.CPNormal, Attrib = Player("u3", "Rigel", false) },
                },
                ApplyList = new[] { new ClubApply { Userid = "u4", Attrib = Player("u4", "Deneb") } },
            };
        }

        /// <summary>The game server answers GetClub (id 0: the player's own club) with this club.</summary>
        public static void ServeClub(ClubData club)
        {
            GameServer.Handle<GetClubReq>((req, head) => new GetClubRsp { Data = new GetClubData { Club = club } });
        }

        public static T Panel<T>(ILRuntimeComponent owner) where T : class
        {
            return ILRuntimeComponent.getILComponent(owner) as T;
        }

        public static string Tmp(ILRuntimeComponent owner, string name)
        {
            return owner.AssetReference.GetTMP(name).text;
        }

        public static GameObject Part(ILRuntimeComponent owner, string name)
        {
            return owner.AssetReference.GetGameObj(name);
        }

        /// <summary>The host makes a hotfix component (the hall's bars, the fly-in manager...) from its prefab, a placeholder.</summary>
        public static ILRuntimeComponent Component(string classPath)
        {
            var prefab = Resources.Load<GameObject>("UIComponents/" + classPath);
            prefab.SetActive(false);
            prefab.GetComponent<ILRuntimeComponent>().ClassFullPath = classPath;
            var go = UnityEngine.Object.Instantiate(prefab, GameObject.Find("Canvas/NormalNode").transform);
            go.SetActive(true);
            return go.GetComponent<ILRuntimeComponent>();
        }

        /// <summary>The window's prefab (a placeholder the test may give parameters and parts before opening it).</summary>
        public static GameObject Prefab(string window)
        {
            return Resources.Load<GameObject>("UIWindows/" + window);
        }
    }
}
