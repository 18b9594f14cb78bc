// Stand-in for the game's host managers and settings the DLL's screens read (QuaviNor, XLuaAPI, the global
// GlobalActionManager): host data a test or the example sets, fresh after Frames.Reset; calls that
// leave the DLL (title screen, chat, sounds) are recorded.
using System;
using System.Collections.Generic;
using EvdeRex.Phobos;
using FMOD.Studio;
using GameLogic;
using ILRuntimeMain;
using purchase;
using QuaviNor.General;
using QuaviNor.Table;
using UnityEngine;
using XLua;

namespace QuaviNor
{
    public partial class GameManager
    {
        public static GameManager Instance { get; private set; } = new GameManager();

        static GameManager()
        {
            Frames.Resetting += () => Instance = new GameManager();
        }

        /// <summary>Whether a match runs (host state).</summary>
        public bool inGame;

        public bool IsInGame() { return inGame; }

        public void ReturnToTitleScreen()
        {
            HostCalls.Record("GameManager.ReturnToTitleScreen");
        }
    }

    public partial class QuaviNorConfig
    {
        public static QuaviNorConfig Instance { get; private set; } = new QuaviNorConfig();

        static QuaviNorConfig()
        {
            Frames.Resetting += () => Instance = new QuaviNorConfig();
        }

        public PlayFmodSoundParam commonErrorSfx = new PlayFmodSoundParam { eventName = "commonErrorSfx" };
        public PlayFmodSoundParam resonanceCrystalFullEnergy = new PlayFmodSoundParam { eventName = "resonanceCrystalFullEnergy" };
        public PlayFmodSoundParam resonanceCrystalLevelUp = new PlayFmodSoundParam { eventName = "resonanceCrystalLevelUp" };
        /// <summary>The hero skins the two first-pay tiers give (HeroSkin ids).</summary>
        public int firstPayFreeHeroSkinID;
        public int advPayFreeHeroSkinID;
    }

    /// <summary>Sounds: each play is recorded ("FmodPlayer.PlayEvent", the event), and stopping is recorded too.</summary>
    public static partial class FmodPlayer
    {
        public static EventInstance PlayEvent(Vector3 position, PlayFmodSoundParam param)
        {
            HostCalls.Record("FmodPlayer.PlayEvent", param);
            return new EventInstance { handle = new EventInstance.Playing { eventName = param == null ? null : param.eventName } };
        }

        public static void PlayEventOneShot(Vector3 position, PlayFmodSoundParam param)
        {
            HostCalls.Record("FmodPlayer.PlayEventOneShot", param);
        }
    }

    public partial class FriendQueryData
    {
        public string id;
        public string nickname;
        public int headIndex;
        public int avatarFrameID;
        public int adventureLevel;
        public bool buyedForever;
        public bool buyedMonth;
        public int fightValue;
    }

    public partial class FriendSimpleData
    {
        public FriendQueryData friendQueryData;
    }

    public partial class StaminaManager
    {
        public static StaminaManager Instance { get; private set; } = new StaminaManager();

        static StaminaManager()
        {
            Frames.Resetting += () => Instance = new StaminaManager();
        }

        public int Stamina;
        public int MaxStamina;
        /// <summary>Stamina grants got from ads today, and seconds until the next ad may be watched.</summary>
        public int StaminaAwardByAd;
        public float NextADLeftTime;
        public StaminaSettings StaminaConfig = new StaminaSettings();

        public partial class StaminaSettings
        {
            public int ADGainMaxTime;
        }
    }

    /// <summary>Saves the player's settings to the game server (PlayerRequestSaveConfigData).</summary>
    public static partial class SaveManager
    {
        public static void SaveConfigData(ConfigData configData, bool isNeedToast, bool keepOneInstance, RpcCallback<EvdeRex.NetCommand> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(new PlayerRequestSaveConfigData { configData = configData }, isNeedToast, callback);
        }
    }

    public partial class MatchmakingManager
    {
        public static MatchmakingManager Instance { get; private set; } = new MatchmakingManager();

        static MatchmakingManager()
        {
            Frames.Resetting += () => Instance = new MatchmakingManager();
        }

        public string playerName = "Player";
        public string selfId = "player-1";

        public string GetPlayerName() { return playerName; }
        public string GetSelfID() { return selfId; }
    }

    /// <summary>Invites to play together; the host raises ReceiveInvite when one comes.</summary>
    public partial class MatchmakingInviteManager
    {
        public static MatchmakingInviteManager Instance { get; private set; } = new MatchmakingInviteManager();

        static MatchmakingInviteManager()
        {
            Frames.Resetting += () => Instance = new MatchmakingInviteManager();
        }

        public event Action ReceiveInvite;

        /// <summary>Host side: an invite arrives.</summary>
        public void Receive()
        {
            if (ReceiveInvite != null)
                ReceiveInvite();
        }
    }

    public partial class XGOFriendsManager
    {
        public static XGOFriendsManager Instance { get; private set; } = new XGOFriendsManager();

        static XGOFriendsManager()
        {
            Frames.Resetting += () => Instance = new XGOFriendsManager();
        }

        private Action<pbs.OnFriendEvent> listeners;

        public void RegisterUpdateFriendEvent(Action<pbs.OnFriendEvent> listener) { listeners += listener; }
        public void UnRegisterUpdateFriendEvent(Action<pbs.OnFriendEvent> listener) { listeners -= listener; }

        /// <summary>Host side: a friend event arrives.</summary>
        public void Raise(pbs.OnFriendEvent friendEvent)
        {
            if (listeners != null)
                listeners(friendEvent);
        }
    }

    public partial class XGOMobileManager : ManagerBase<XGOMobileManager>
    {
        public pbs.MailService MailService { get { return apps_core.AppsManager.Instance.Service<pbs.MailService>(); } }
    }

    public partial class CommonConfigData
    {
        public static CommonConfigData Instance { get; private set; } = new CommonConfigData();

        static CommonConfigData()
        {
            Frames.Resetting += () => Instance = new CommonConfigData();
        }

        /// <summary>How many times the new-player gift opens by itself.</summary>
        public int newPlayerMaxShowCount = 3;
    }

    public partial class HallConfigData
    {
        public static HallConfigData Instance { get; private set; } = new HallConfigData();

        static HallConfigData()
        {
            Frames.Resetting += () => Instance = new HallConfigData();
        }

        /// <summary>Each hero's small portrait, by hero index (blank art).</summary>
        public Sprite[] heroDownAvatars = Portraits();

        private static Sprite[] Portraits()
        {
            var sprites = new Sprite[GameLogic.GameManager.MAX_HERO_COUNT];
            for (int i = 0; i < sprites.Length; i++)
                sprites[i] = Resources.Load<Sprite>("HeroDownAvatar/hero_" + i);
            return sprites;
        }
    }

    public partial class TextureManager
    {
        public static TextureManager Instance { get; } = new TextureManager();

        /// <summary>Art is not in this repo: a blank sprite of that name.</summary>
        public Sprite GetSprite(string name)
        {
            return string.IsNullOrEmpty(name) ? null : Resources.Load<Sprite>(name);
        }
    }

    /// <summary>The club chat; leaving the club removes it (recorded).</summary>
    public partial class PFManager
    {
        public static PFManager instance { get; } = new PFManager();

        public void RemoveClubChat()
        {
            HostCalls.Record("PFManager.RemoveClubChat");
        }
    }

    public partial class PortraitMainMenuTutorialManager : ManagerBase<PortraitMainMenuTutorialManager>
    {
        public UniRx.ReactiveProperty<bool> InTutorial = new UniRx.ReactiveProperty<bool>();
    }

    /// <summary>The Lua side's global values, by name (host data a test sets; a missing table is an empty one).</summary>
    public partial class XLuaManager : ManagerBase<XLuaManager>
    {
        public readonly Dictionary<string, object> Params = new Dictionary<string, object>();

        public T GetLuaParam<T>(string name) where T : class
        {
            object value;
            if (!Params.TryGetValue(name, out value) && typeof(T) == typeof(LuaTable))
                Params[name] = value = new LuaTable();
            return value as T;
        }
    }
}

namespace XLuaAPI
{
    /// <summary>The Lua side's helpers the DLL calls: activity countdowns, the server clock, and the hall's fly-in targets
    /// (host data a test sets: a shop or battle-pass target, the windows shown).</summary>
    public static partial class XLuaUtil
    {
        public static Transform ShopCasset;
        public static Transform ShopDiamond;
        public static Transform BattlePassDiamond;
        public static readonly HashSet<string> VisibleWindows = new HashSet<string>();

        static XLuaUtil()
        {
            Frames.Resetting += () =>
            {
                ShopCasset = ShopDiamond = BattlePassDiamond = null;
                VisibleWindows.Clear();
            };
        }

        public static Transform GetShopCasset() { return ShopCasset; }
        public static Transform GetShopDiamond() { return ShopDiamond; }
        public static Transform GetBattlePassDiamond() { return BattlePassDiamond; }
        public static bool GetWindowVisible(string window) { return VisibleWindows.Contains(window); }

        public static DateTime CurrentServerTime()
        {
            return QuaviNor.ServerTimeManager.Instance.CurrentServerTime;
        }

        /// <summary>The time left from now to end, as the game counts down ("" once past).</summary>
        public static string GetCountDown(DateTime end, DateTime now)
        {
            var left = end - now;
            return left.Ticks > 0 ? left.ToGameCountDown() : "";
        }

        /// <summary>The activity's step and the countdown to its next step (to its end while it runs, then to its close).</summary>
        public static string GetActivityCountDownText(ActivityType type, out ActivityStep step, out string countDown)
        {
            int id;
            ActivityData info;
            Activity table;
            step = MethodExtensionGlobal.GetActivityStep(type, out id, out info, out table);
            var now = CurrentServerTime();
            countDown = info == null ? "" : step == ActivityStep.STARTED ? GetCountDown(info.endTime.ServerUTCTimeToLocalTime(), now)
                : step == ActivityStep.CLOSEING ? GetCountDown(info.closeTime.ServerUTCTimeToLocalTime(), now) : "";
            return countDown;
        }
    }
}

/// <summary>Stand-in for the host's GlobalActionManager: actions queued from other threads run on the next frame.</summary>
public partial class GlobalActionManager
{
    public static GlobalActionManager Instance { get; } = new GlobalActionManager();

    private static List<Action> due = new List<Action>();

    static GlobalActionManager()
    {
        Frames.Late += delta =>
        {
            var now = due;
            due = new List<Action>();
            foreach (var action in now)
                action();
        };
        Frames.Resetting += () => due.Clear();
    }

    public void AddAction(Action action)
    {
        Later(action);
    }

    /// <summary>Runs the action in the next frame's Late step.</summary>
    internal static void Later(Action action)
    {
        due.Add(action);
    }
}
