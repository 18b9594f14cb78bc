/*
 * Lets the player request a copy of their personal information by e-mail. The download button asks
 * the platform channel for the user's info, then opens a mailto link. The link's subject and body
 * come from translations, and the body is filled with the user name and the stored identity
 * fields. requestEnd stops repeat requests while one is in progress and is set again on every
 * show.
 */
using QuaviNor;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIPrivacyPersonalInfoDownloadPanel : PanelBase
    {
        /// <summary>
        /// False while a user-info request is in progress; repeat clicks are ignored until the
        /// callback sets it back.
        /// </summary>
        bool requestEnd;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = AwakeCallback;
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            // Set on every show, so a request that never called back cannot lock the button on
            // later visits.
            requestEnd = true;
        }

        protected void AwakeCallback()
        {
            Owner.AssetReference.GetButton("download").onClick.AddListener(OnClickDownload);
        }

        void OnClickDownload()
        {
            if (!requestEnd)
                return;

            requestEnd = false;
            QuaviNor.PlatformManager.Instance.DoChannelAction(QuaviNor.ChannelAction.GetUserInfo, callback =>
            {
                requestEnd = true;
                //邮件主题
                var subject = Util.GetI2Translation("Personal_Info_Download_Title");
                // The identity fields exist only on the DHUnionPlatformManager, so the platform
                // manager is cast to that type here.
                var userInfo = (PlatformManager.Instance as DHUnionPlatformManager).ohayooUserInfomation;
                var body = Util.GetI2TranslationExt("Personal_Info_Download_Body", new object[] { QuaviNor.PlatformManager.Instance.GetUserName(), userInfo.identify_name, userInfo.identify_code });

                //创建调用邮件程序的网址
                var url = MethodExtensionGlobal.GetMailToURL(null, subject, body);
                //调用网址来调用邮件程序
                Application.OpenURL(url);
            });
        }
    }
}
