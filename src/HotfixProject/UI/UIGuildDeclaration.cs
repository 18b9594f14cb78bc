/*
 * Edits the club's description. On awake it binds the input field, its count label and the confirm
 * button, and caps the field at the configured description limit; each time the window shows, the
 * field is refilled from the cached club info. Confirm rejects blank or whitespace-only text,
 * sends an update carrying the cached name and the new description, and goes back at once without
 * waiting for the reply. The cached Desc changes only when the reply reports Errno 0.
 */
using QuaviNor.UI;
using pbs;
using EvdeRex.Phobos;
using GameLogic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using purchase;

namespace HotfixProject.UI
{
    public class UIGuildDeclaration : PanelBase
    {
        #region ui references
        GameObject Notice;
        Button btnSure;

        TMP_InputField inNotice;
        TextMeshProUGUI Tips;
        #endregion

        /// <summary>
        /// Set in OnAwake from config row 0. It is used both as the field's characterLimit and as
        /// the denominator shown in Tips.
        /// </summary>
        private int iMaxCount = 0;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
        }

        protected void OnAwake()
        {
            WidgetInit();
            iMaxCount = HotfixProject.Table.ClubConfigManager.Instance.GetItem(0).ClubDescriptionCharacterMax;
            inNotice.characterLimit = iMaxCount;
        }

        private void WidgetInit()
        {
            Notice = Owner.AssetReference.GetGameObj("Notice");
            inNotice = Notice.GetComponent<TMP_InputField>();
            inNotice.onEndEdit.AddListener(NoticeOnInputFieldEnd);
            inNotice.onValueChanged.AddListener(NoticeOnInputFieldChanged);
            Tips = Owner.AssetReference.GetTMP("Tips");
            btnSure = Owner.AssetReference.GetButton("btnSure");
            btnSure.onClick.AddListener(OnClickBtnSure);
        }
        private void NoticeOnInputFieldEnd(string arg0)
        {
            if (!string.IsNullOrEmpty(arg0))
                inNotice.text = Util.FilterEmoji(arg0);
        }
        private void NoticeOnInputFieldChanged(string arg0)
        {
            string dShow = "0";

            var CurLen = arg0.Length;
            // Lengths above the limit are wrapped in a red rich-text tag; with a limit of 50, for
            // example, 3 characters show "3/50".
            if (CurLen > iMaxCount)
            {
                dShow = "<color=red>" + CurLen.ToString() + "</color>";
            }
            else
                dShow = CurLen.ToString();
            Tips.text = dShow + "/" + iMaxCount.ToString();
        }



        private void ResetToDefault()
        {
            // Reopening discards any unsaved edit, because the field is reloaded from the cached
            // club description.
            inNotice.text = ClubManager.GetCacheClubInfo().Desc;
        }

        protected override void OnWindowShow()
        {
            ResetToDefault();
        }

        private void UpdateDesc()
        {
            PlayerRequestUpdateClub req = new PlayerRequestUpdateClub();

            // The name is resent unchanged from the cache; only desc carries the edit.
            req.name = ClubManager.GetCacheClubInfo().Name;
            req.desc = inNotice.text;
            HotfixNetWorkManager.UpdateClubAsync(req, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    // The cache takes req.desc, the value actually sent, not the field's current
                    // text, which may have changed since.
                    ClubManager.GetCacheClubInfo().Desc = req.desc;
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILRuntimeMain.ILLog.Error(header.Error);
                }
            });
        }

        void OnClickBtnSure()
        {
            // Trim makes whitespace-only text count as empty, but the untrimmed text is what gets
            // sent.
            if (string.IsNullOrEmpty(inNotice.text.Trim()))
            {
                Util.ShowTransHint("ErrHint_EmptyDesc");
                return;
            }
            UpdateDesc();
            // Goes back right after sending. The reply handler runs later and only updates the
            // cache or shows an error.
            Owner.window.OnBtnBack();
        }
    }
}
