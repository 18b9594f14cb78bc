/*
 * Lets the player delete their account once they have ticked a confirmation toggle. Opening the
 * panel clears the toggle and greys out the next button, and the toggle's change handler keeps the
 * button's grey state in step with it. Clicking next while the toggle is on opens a confirmation
 * dialog. Confirming asks the platform channel to delete the account and then queues a return to
 * the title screen.
 */
using QuaviNor;
using QuaviNor.UI;
using ILRuntimeMain;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIDeleteAccountPanel : PanelBase
    {
        /// <summary>
        /// Grey-state helper on the next button; while the toggle is off, it shows the button as
        /// disabled.
        /// </summary>
        private PortraitUIMobileGrayButton nextBtnGray;
        private Toggle toggle;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            // The widgets are looked up in AwakeCallback, so they are null until the owner's awake
            // runs; OnWindowShow depends on them.
            owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            var nextBtn = Owner.AssetReference.GetButton("next");
            nextBtn.onClick.AddListener(OnNextBtnClick);
            nextBtnGray = nextBtn.GetComponent<PortraitUIMobileGrayButton>();  //"下一步"置灰
            var readPolicy = Owner.AssetReference.GetButton("detail");
            readPolicy.onClick.AddListener(OnReadPolicyBtnClick);
            toggle = Owner.AssetReference.GetGameObj("confirm_toggle").GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(OnToggleValueChange);
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            // Each time the panel shows, it starts unticked, so a previous visit's consent is not
            // carried over.
            toggle.isOn = false;
            nextBtnGray.SetGray(true);
        }

        //注销账号
        protected void OnNextBtnClick()
        {
            // The button stays clickable while grey, so this check is the real gate; clicks with
            // the toggle off do nothing.
            if (toggle.isOn)
            {
                UIManager.Instance.confirmationDialog.ShowDialog(null, "确定注销", "是否确定注销账号？注销后账号无法找回",
                    dialog =>
                    {
                        // The channel's callback does not end the game session directly; the
                        // return to the title screen goes through GlobalActionManager's action
                        // queue.
                        PlatformManager.Instance.DoChannelAction(ChannelAction.ConfirmLogoutAccount, callback =>
                        {
                            GlobalActionManager.Instance.AddAction(() =>
                            {
                                Debug.Log($"sdk注销成功，开始返回title screen");
                                GameManager.Instance.ReturnToTitleScreen();
                            });
                        });
                    }, dialog => { }, false, false, false);
            }
        }

        protected void OnReadPolicyBtnClick()
        {
            ILRuntimeUtil.OpenPanel("Privacy_SDK/PrivacySDK_Window_Logout_Text_Detail");
        }

        //勾选Toggle
        protected void OnToggleValueChange(bool nowValue)
        {
            // Greyed exactly when unticked: true gives false (active), false gives true (grey).
            nextBtnGray.SetGray(!nowValue);
        }
    }
}
