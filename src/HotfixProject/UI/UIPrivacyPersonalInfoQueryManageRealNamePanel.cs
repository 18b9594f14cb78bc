/*
 * Fills the name and ID labels with the player's real-name identity information.
 */
using QuaviNor;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIPrivacyPersonalInfoQueryManageRealNamePanel : PanelBase
    {
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            var nameLabel = Owner.AssetReference.GetText("name");
            var idLabel = Owner.AssetReference.GetText("id");

            // Runs once on awake. The labels stay empty until the channel returns the user info,
            // and are not refreshed on later shows.
            QuaviNor.PlatformManager.Instance.DoChannelAction(QuaviNor.ChannelAction.GetUserInfo, callback =>
            {
                var userInfo = (PlatformManager.Instance as DHUnionPlatformManager).ohayooUserInfomation;
                nameLabel.text = userInfo.identify_name;
                idLabel.text = userInfo.identify_code;
            });
        }
    }
}
