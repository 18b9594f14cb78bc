/*
 * Shows and stores the player's choice about personalized ads. The stored value is a per-user
 * PlayerPrefs int where 1 means personalized ads are blocked, and the toggle shows the opposite.
 * Each change is forwarded to the platform channel and saved.
 */
using QuaviNor;
using QuaviNor.UI;
using GameLogic;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIPrivacyAdFeedbackSettingPanel : PanelBase                  //个性化个人信息反馈
    {
        CustomUIToggle toggle;

        /// <summary>
        /// The PlayerPrefs key is made per user from the panel and setting names, so different
        /// accounts on one device keep separate choices.
        /// </summary>
        string key;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            toggle = Owner.AssetReference.GetGameObj("toggle").GetComponent<CustomUIToggle>();
            key = MethodExtensionGlobal.ToPlayerPrefsKeyByUserID(nameof(UIPrivacyAdFeedbackSettingPanel) + "_" + nameof(PlayerPrefsKey.BlockPersonalizedAds));
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            // Handlers are removed before the saved state is restored, so setting IsOn cannot
            // trigger the channel action or a save. The handler is added again afterwards.
            toggle.onValueChanged.RemoveAllListeners();

            // A missing key reads as 0, meaning not blocked, so the toggle shows on by default.
            // For example, a stored 1 gives lastValue true, and the toggle shows off.
            var lastValue = PlayerPrefs.GetInt(key, 0) > 0;
            toggle.IsOn = !lastValue;
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }

        void OnToggleValueChanged(bool open)
        {
            // Toggle on sends "0" and saves 0; toggle off sends "1" and saves 1, keeping the
            // channel and the saved value in step.
            QuaviNor.PlatformManager.Instance.DoChannelAction(QuaviNor.ChannelAction.SetPersonalizedAds, null, open ? "0" : "1");
            PlayerPrefs.SetInt(key, open ? 0 : 1);
        }
    }
}
