/*
 * Edits the club notice in an input field capped at the configured character count, with a live
 * length counter and emoji filtering when editing ends. Each show prefills the field from the
 * "Notice" open argument. Confirming non-blank text sends an update request and closes the panel
 * at once; a successful reply is broadcast under UIMSG.UpdateNotice, which UIGuildMainPanel
 * handles to redraw its notice.
 */
using System;
using System.Collections.Generic;
using QuaviNor.UI;
using HotfixProject;
using HotfixProject.Table;
using ILRuntimeMain;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace HotfixProject.UI
{
    public class UIGuildNotice : PanelBase
    {
        // Initialize fields
        private GameObject Notice;
        private Button btnSure;
        private TMP_InputField inNotice;
        private TextMeshProUGUI Tips;

        /// <summary>
        /// Read from the first club config row on Awake and used as both the field's limit and the
        /// counter's denominator.
        /// </summary>
        private int iMaxCount = 0;
        public override void Init(ILRuntimeComponentInterface owner)
        {
           base.Init(owner);
            Owner.AwakeCallback = OnAwake;
        }

        protected void OnAwake()
        {
            WidgetInit();
            iMaxCount = ClubConfigManager.Instance.GetItem(0).ClubNoticeCharacterMax;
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
            // Emoji are filtered only when editing ends, so the counter counts them while the
            // player types.
            if (!string.IsNullOrEmpty(arg0))
                inNotice.text = Util.FilterEmoji(arg0);
        }

        private void NoticeOnInputFieldChanged(string arg0)
        {
            string showStr = "0";
            var len = arg0.Length;

            // Example with a limit of 200: 150 characters show "150/200", while 210 show "210" in
            // red followed by "/200".
            if (len > iMaxCount)
            {
                showStr = "<color=red>" + len + "</color>";
            }
            else
            {
                showStr = len + "";
            }
            Tips.text = showStr + "/" + iMaxCount.ToString();
        }

        private void ResetToDefault()
        {
            // InitedData is read without a null check, so this panel must be opened with an
            // arguments dictionary; a missing or empty "Notice" leaves the field blank.
            if (Owner.InitedData.TryGetValue("Notice", out object o))
            {
                if (!string.IsNullOrEmpty(o as string))
                {
                    inNotice.text = o as string;
                    return;
                }
            }
            inNotice.text = "";
        }

        protected override void OnWindowShow()
        {
            ResetToDefault();
        }

        private void UpdateNotice()
        {
            // The text is captured in the request now, and the broadcast sends req.notice, so
            // listeners get exactly what was sent.
            purchase.PlayerRequestUpdateNotice req = new purchase.PlayerRequestUpdateNotice();
            req.notice = inNotice.text;
            HotfixNetWorkManager.UpdateNoticeAsync(req, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    var obj = new Dictionary<string, object>();
                    var key = UIMSG.UpdateNotice.ToString();
                    obj.Add(key, req.notice);
                    ILRuntimeMessager.Broadcast(key, obj, false);
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILLog.Error(header.Error);

                }
            });
        }

        private void OnClickBtnSure()
        {
            // Whitespace-only text is rejected, but non-blank text is sent untrimmed.
            if (string.IsNullOrEmpty(inNotice.text.Trim()))
            {
                Util.ShowTransHint("ErrHint_PlzInputNotice");
            }
            else
            {
                UpdateNotice();
                // The panel closes without waiting for the reply; a failure is reported through
                // the common hint.
                Owner.window.OnBtnBack();
            }
        }
    }
}
