/*
 * Lets the player revoke an authorization through the platform channel after a confirmation
 * dialog, then returns to the title screen. requestEnd blocks repeat requests while a revoke is in
 * progress and is set again on every show.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIPrivacyPersonalInfoQueryManageAuthorizationPanel : PanelBase
    {
        bool requestEnd;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            Owner.AssetReference.GetButton("remove").onClick.AddListener(OnClickRemove);
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            requestEnd = true;
        }

        /// <summary>
        /// Cancelling the dialog changes nothing. requestEnd is cleared only after the player
        /// confirms, so the button works again after a cancel.
        /// </summary>
        void OnClickRemove()
        {
            if (!requestEnd)
                return;

            QuaviNor.UI.UIManager.Instance.confirmationDialog.ShowDialog(null, "确定解除？", "是否确定解除授权？解除后账号易丢失！",
                dialog =>
                {
                    requestEnd = false;
                    QuaviNor.PlatformManager.Instance.DoChannelAction(QuaviNor.ChannelAction.ConfirmBGDAGreement, callback =>
                    {
                        // The return to the title screen and the guard reset go through
                        // GlobalActionManager's queue, not straight from the channel callback.
                        GlobalActionManager.Instance.AddAction(() =>
                        {
                            requestEnd = true;
                            QuaviNor.GameManager.Instance.ReturnToTitleScreen();
                        });
                    });
                }, dialog => { }, false, false, false);
        }

    }
}
