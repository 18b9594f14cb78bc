/*
 * Wires the privacy settings window, where each button opens a channel privacy action, a privacy
 * sub-panel by path, or an internal web page. The personal info collection setting button is shown
 * only when the collection setting panel's FindData returns entries. The download button is hidden
 * for visitor accounts each time the window is shown.
 */
using QuaviNor;
using QuaviNor.General;
using QuaviNor.UI;
using ILRuntimeMain;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIPrivacySettingPanel : PanelBase
    {
        /// <summary>
        /// Kept as a field because OnWindowShow toggles it, and that relies on AwakeCallback having
        /// bound it first.
        /// </summary>
        Button downloadBtn;

        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            // Binding waits for the owner's awake callback.
            Owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            Owner.AssetReference.GetButton("policy_full").onClick.AddListener(() =>
            {
                // Null and an empty string are passed as the action's extra arguments.
                PlatformManager.Instance.DoChannelAction(ChannelAction.VIEW_PRIVACY_POLICY, null, "");
            });
            Owner.AssetReference.GetButton("policy_simple").onClick.AddListener(() =>
            {
                ILRuntimeUtil.OpenPanel("Privacy_SDK/PrivacySDK_Window_2_Policy_Simple");
            });
            Button personalInfoCollectSetting = Owner.AssetReference.GetButton("personal_info_collect_setting");
            var list = UIPrivacyPersonalInfoCollectSettingPanel.FindData();
            // With no entries the button stays hidden and gets no listener.
            if (list.Count > 0)
            {
                personalInfoCollectSetting.gameObject.SetActive(true);
                personalInfoCollectSetting.onClick.AddListener(() =>
                {
                    ILRuntimeUtil.OpenPanel(
                        "Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Collect_Setting");
                });
            }
            else
            {
                personalInfoCollectSetting.gameObject.SetActive(false);
            }

            Owner.AssetReference.GetButton("personal_info_query_manage").onClick.AddListener(() =>
            {
                ILRuntimeUtil.OpenPanel("Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Query_Manage");
            });
            Owner.AssetReference.GetButton("ad_feedback_setting").onClick.AddListener(() =>
            {
                ILRuntimeUtil.OpenPanel("Privacy_SDK/PrivacySDK_Window_2_Ad_Feedback_Setting");
            });
            downloadBtn = Owner.AssetReference.GetButton("personal_info_download");
            downloadBtn.onClick.AddListener(() =>
            {
                ILRuntimeUtil.OpenPanel("Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Download");
            });
            Owner.AssetReference.GetButton("personal_info_collect_list").onClick.AddListener(() =>
            {
                // Opens the collection list page through the hall UI manager's internal web view.
                ManagerBase<PortailtHallUIManager>.instance.ShowInternalWebURL("https://policy.example/privacy/personal_info_collect_list.html");
            });
            Owner.AssetReference.GetButton("thirdparty").onClick.AddListener(() =>
            {
                // Android gets its own third-party page, and every other platform shares one.
                if (PlatformManager.GetPlatform() == UnityEngine.RuntimePlatform.Android)
                {
                    ManagerBase<PortailtHallUIManager>.instance.ShowInternalWebURL("https://policy.example/privacy/thirdparty_android.html");
                }
                else
                {
                    ManagerBase<PortailtHallUIManager>.instance.ShowInternalWebURL("https://policy.example/privacy/thirdparty.html");
                }
            });
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            // Rechecked on every show, so a change of account between shows is reflected.
            downloadBtn.gameObject.SetActive(!PlatformManager.Instance.VistorAccount());
        }
    }
}
