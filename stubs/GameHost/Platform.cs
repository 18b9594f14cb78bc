// Stand-in for the game's QuaviNor.PlatformManager (the channel SDK): the account's settings are host data a test sets;
// DoChannelAction is recorded and answered, on the next frame, only from the answer a test gives for that action
// (Answers); with none, the SDK never calls back.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuaviNor
{
    public enum ChannelAction
    {
        SetPersonalizedAds,
        GetUserInfo,
        ConfirmBGDAGreement,
        GetBGDAGreement,
        VIEW_PRIVACY_POLICY,
        ConfirmLogoutAccount,
    }

    public enum PlayerPrefsKey
    {
        BlockPersonalizedAds,
    }

    public partial class PlatformManager
    {
        public static PlatformManager Instance { get; private set; } = new DHUnionPlatformManager();

        static PlatformManager()
        {
            Frames.Resetting += () => Instance = new DHUnionPlatformManager();
        }

        public string userId = "player-1";
        public string userName = "Player";
        public string channelName = "official";
        public bool official = true;
        public bool realNameAuth;
        public bool visitor;
        public bool douyinLogin;

        /// <summary>Action -> the SDK's answer handed to the caller's callback.</summary>
        public readonly Dictionary<ChannelAction, string> Answers = new Dictionary<ChannelAction, string>();

        public static RuntimePlatform GetPlatform()
        {
            return Application.platform;
        }

        public static void OpenPrivacySetting()
        {
            HostCalls.Record("PlatformManager.OpenPrivacySetting");
        }

        public string GetUserId() { return userId; }
        public string GetUserName() { return userName; }
        public string GetChannelName() { return channelName; }
        public bool isOfficial() { return official; }
        public bool AlreadyRealNameAuth() { return realNameAuth; }
        public bool VistorAccount() { return visitor; }
        public bool IsDouyinLogin() { return douyinLogin; }

        public void DoChannelAction(ChannelAction action, Action<string> callback, string param = null)
        {
            HostCalls.Record("PlatformManager.DoChannelAction", action, param);
            string answer;
            if (callback != null && Answers.TryGetValue(action, out answer))
                GlobalActionManager.Later(() => callback(answer));
        }
    }

    /// <summary>The channel SDK's platform manager; ohayooUserInfomation is the user info GetUserInfo fetched.</summary>
    public partial class DHUnionPlatformManager : PlatformManager
    {
        public OhayooUserInfo ohayooUserInfomation = new OhayooUserInfo();
    }

    public partial class OhayooUserInfo
    {
        public string identify_name;
        public string identify_code;
    }
}
