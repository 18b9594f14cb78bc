/*
 * Fills a read-only profile panel once on awake: nickname, own id, a display name for the login
 * channel, and the app version.
 */
using QuaviNor;
using TMPro;
using UnityEngine;

namespace HotfixProject.UI
{
    public class UIPersonalInfoPanel : PanelBase
    {
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            var nickNameLabel = Owner.AssetReference.GetTMP("nick_name");
            var userIdLabel = Owner.AssetReference.GetTMP("user_id");
            var channelLabel = Owner.AssetReference.GetTMP("channel");
            var versionLabel = Owner.AssetReference.GetTMP("version");

            nickNameLabel.text = MatchmakingManager.Instance.GetPlayerName();
            userIdLabel.text = MatchmakingManager.Instance.GetSelfID();
            channelLabel.text = GetChannelName();
            versionLabel.text = Application.version;
        }

        /// <summary>
        /// Turns the lowercase channel id from PlatformManager into its display name. Channels not
        /// listed here are returned as given, so new channels show their raw id.
        /// </summary>
        public static string GetChannelName()
        {
            var channel = QuaviNor.PlatformManager.Instance.GetChannelName();
            switch (channel)
            {
                case "oppo":
                    return "OPPO";
                case "vivo":
                    return "vivo";
                case "huawei":
                    return "华为";
                case "xiaomi":
                    return "小米";
                default:
                    return channel;
            }
        }
    }
}
