/*
 * Menu that opens the personal-info list panel and, for Douyin logins only, the authorization
 * panel. The authorization button starts hidden on each show and appears only after the channel's
 * agreement query calls back with a Douyin login.
 */
using ILRuntimeMain;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIPrivacyPersonalInfoQueryManagePanel : PanelBase
    {
        Button authorizationBtn;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            Owner.AssetReference.GetButton("personal_info").onClick.AddListener(() =>
            {
                ILRuntimeUtil.OpenPanel("Privacy_SDK/PrivacySDK_Window_3_Personal_Info_List");
            });
            authorizationBtn = Owner.AssetReference.GetButton("authorization");
            authorizationBtn.onClick.AddListener(() =>
            {
                ILRuntimeUtil.OpenPanel("Privacy_SDK/PrivacySDK_Window_3_Douyin_Authorization");
            });
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();

            // Hidden first, so the button stays hidden unless the callback below confirms a Douyin
            // login, for example if the query never returns.
            authorizationBtn.gameObject.SetActive(false);
            QuaviNor.PlatformManager.Instance.DoChannelAction(QuaviNor.ChannelAction.GetBGDAGreement, callback =>
            {
                if (QuaviNor.PlatformManager.Instance.IsDouyinLogin())
                {
                    authorizationBtn.gameObject.SetActive(true);
                }               
            });
        }
    }
}
