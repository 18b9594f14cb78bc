/*
 * Shows whether the player has real-name verification and opens the real-name details panel for
 * verified accounts.
 */
using ILRuntimeMain;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIPrivacyPersonalInfoQueryManageListPanel : PanelBase
    {
        Text verifyLabel;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            Owner.AssetReference.GetButton("realname").onClick.AddListener(OnClickGoToRealName);
            verifyLabel = Owner.AssetReference.GetText("verify");
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            // Read again on every show, so a verification finished elsewhere appears the next time
            // the panel opens.
            verifyLabel.text = QuaviNor.PlatformManager.Instance.AlreadyRealNameAuth() ? "已认证" : "未认证";
        }

        void OnClickGoToRealName()
        {
            // Verified visitor accounts cannot open the details either; in every other case the
            // click does nothing.
            if (QuaviNor.PlatformManager.Instance.AlreadyRealNameAuth() && !QuaviNor.PlatformManager.Instance.VistorAccount())
                ILRuntimeUtil.OpenPanel("Privacy_SDK/PrivacySDK_Window_4_Personal_Info_Realname_Infor");
        }
    }
}
