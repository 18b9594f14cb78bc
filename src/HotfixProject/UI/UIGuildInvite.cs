/*
 * Sets up a guild invitation panel. On awake it looks up three buttons, a chat input object and
 * three guild text labels from the owner's asset references, and attaches a click handler to each
 * button.
 */
namespace HotfixProject.UI
{
    using UnityEngine;
    using ILRuntimeMain;
    using Table;
    using UnityEngine.UI;
    using TMPro;
    using purchase;
    using QuaviNor.UI;
    using QuaviNor;
    public class UIGuildInvite : PanelBase
    {
        private Button BtnWorldChat;
        private Button BtnInvite;
        private Button BtnSend;

        // input
        private GameObject goinputChat;

        // info
        private TextMeshProUGUI GuildName;
        private TextMeshProUGUI GuildID;
        private TextMeshProUGUI GuildDesc;

        /// <summary>
        /// Registers the awake, start and enable callbacks with the owning component; widget lookup
        /// happens in the awake callback.
        /// </summary>
        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
            Owner.StartCallback = OnStart;
            Owner.EnableCallback = OnEnable;
        }
        protected void OnEnable()
        {

        }
        private void OnStart()
        {
        }
        protected void OnAwake()
        {
            WidgetInit();

        }
        /// <summary>
        /// Each button gets its listener right after lookup. The input object is found under the
        /// name inputChat, not goinputChat.
        /// </summary>
        private void WidgetInit()
        {
            BtnWorldChat = Owner.AssetReference.GetButton("BtnWorldChat");
            BtnWorldChat.onClick.AddListener(OnClickBtnWorldChat);

            BtnInvite = Owner.AssetReference.GetButton("BtnInvite");
            BtnInvite.onClick.AddListener(OnClickBtnInvite);

            BtnSend = Owner.AssetReference.GetButton("BtnSend");
            BtnSend.onClick.AddListener(OnClickBtnSend);

            goinputChat = Owner.AssetReference.GetGameObj("inputChat");

            GuildName = Owner.AssetReference.GetTMP("GuildName");
            GuildID = Owner.AssetReference.GetTMP("GuildID");
            GuildDesc = Owner.AssetReference.GetTMP("GuildDesc");
        }

        private void OnClickBtnSend()
        {
        }
        private void OnClickBtnInvite()
        {
        }
        private void OnClickBtnWorldChat()
        {
            // 世界聊天
        }
        private void ResetToDefault()
        {
        }
        /// <summary>
        /// Leaves the panel through the owner window's back navigation.
        /// </summary>
        private void OnClickBtnClose()
        {
            Owner.window.OnBtnBack();
        }
    }
}
