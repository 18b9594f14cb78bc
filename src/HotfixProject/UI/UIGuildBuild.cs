/*
 * Drives the club-creation form. On awake it binds the create button and the name and description
 * fields, caps both fields at limits from row 0 of the club config table, and shows the creation
 * cost; each show clears both fields. Typing in the description updates a live count label, and
 * ending an edit in either field replaces its text with Util.FilterEmoji's result. Create checks
 * for a non-empty name and enough diamonds, then sends the request. On success it stores the
 * returned items and fetches the new club through ClubService, and it leaves for the guild main
 * panel only after that fetch succeeds.
 */
using QuaviNor.UI;
using pbs;
using purchase;
using EvdeRex.Phobos;
using GameLogic;
using ILRuntimeMain;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace HotfixProject.UI
{
    public class UIGuildBuild : PanelBase
    {
        /// <summary>
        /// Description character limit, read in OnAwake. NoticeOnInputFieldChanged compares against
        /// it, so it is 0 until awake has run.
        /// </summary>
        private int iMaxCount = 0;
        #region ui references

        Button BtnCreate;
        GameObject goInputName;
        GameObject goInputNotice;
        TMP_InputField inName;
        TMP_InputField inNotice;
        TextMeshProUGUI Tips;
        TextMeshProUGUI BuildNum;
        #endregion

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            // Widget lookup waits for the awake callback, so every UI field below is null between
            // Init and awake.
            Owner.AwakeCallback = OnAwake;
        }

        protected void OnAwake()
        {
            WidgetInit();
            // FormatClr writes into BuildNum, so it must run after WidgetInit has resolved that
            // label.
            FormatClr();

            // Both limits come from config row 0. Setting characterLimit makes the input field
            // itself stop accepting characters past the limit; in TMP_InputField a limit of 0
            // means unlimited.
            iMaxCount = HotfixProject.Table.ClubConfigManager.Instance.GetItem(0).ClubDescriptionCharacterMax;
            inNotice.characterLimit = iMaxCount;

            inName.characterLimit = HotfixProject.Table.ClubConfigManager.Instance.GetItem(0).ClubNameCharacterMax;
        }

        private void WidgetInit()
        {
            BtnCreate = Owner.AssetReference.GetButton("btnCreate");
            goInputName = Owner.AssetReference.GetGameObj("inputName");
            goInputNotice = Owner.AssetReference.GetGameObj("inputNotice");
            inName = goInputName.GetComponent<TMP_InputField>();
            inName.onEndEdit.AddListener(NameOnInputFieldEnd);
            inNotice = goInputNotice.GetComponent<TMP_InputField>();
            inNotice.onEndEdit.AddListener(NoticeOnInputFieldEnd);
            inNotice.onValueChanged.AddListener(NoticeOnInputFieldChanged);

            Tips = Owner.AssetReference.GetTMP("Tips");
            BuildNum = Owner.AssetReference.GetTMP("BuildNum");

            BtnCreate.onClick.AddListener(OnClickBtnCreate);
        }

        private void NameOnInputFieldEnd(string arg0)
        {
            // Empty text skips filtering and leaves the field as it is. Otherwise the typed text
            // is replaced by the filtered string.
            if (!string.IsNullOrEmpty(arg0))
                inName.text = Util.FilterEmoji(arg0);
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
            // For example, with iMaxCount 100 and 105 characters the label reads
            // "<color=red>105</color>/100", which rich text turns red; at 40 characters it reads
            // "40/100". The initial "0" is overwritten in both branches.
            if (CurLen > iMaxCount)
            {
                dShow = "<color=red>" + CurLen.ToString() +  "</color>";
            }
            else
            dShow = CurLen.ToString();
            Tips.text = dShow + "/" + iMaxCount.ToString();
        }
             


        private void OnClickBtnCreate()
        {
            // Only the name is required; an empty description is sent as it is.
            if (string.IsNullOrEmpty(inName.text))
            {
                Util.ShowTransHint("ErrHint_EmptyFleetName");
                return;
            }

            var playerData = GameManager.Instance.savedData;

            // Local check of the saved diamond count against row 0's ClubCreateCost. If it passes,
            // the request is sent and any error from the reply is shown through header.Error
            // below.
            if (playerData.diamond.Value < HotfixProject.Table.ClubConfigManager.Instance.GetItem(0).ClubCreateCost.Num)
            {
                Util.ShowTransHint("ErrHint_NotEnoughResource");
                return;
            }

            PlayerRequestCreateClub req = new PlayerRequestCreateClub();

            req.name = inName.text;
            req.desc = inNotice.text;

            HotfixNetWorkManager.CreateClubAsync(req, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    // The reply's getItems are stored in the saved player data before the club
                    // fetch, so they are kept even if that second call fails.
                    playerData.SaveGetItems(reply.getItems, false, true);
                    // Fetches the newly created club by reply.id. Navigation waits for this second
                    // call to return Code 0.
                    apps_core.AppsManager.Instance.Service<ClubService>().GetClubAsync(reply.id, (rsp) =>
                      {
                          if (rsp.Code == 0)
                          {
                              // Clears both fields and goes back through OnClickBtnClose, goes
                              // back once more through the owner window, then opens the guild main
                              // panel.
                              OnClickBtnClose();
                              Owner.window.OnBtnBack();
                              ILRuntimeUtil.OpenPanel("guild/", "ui_guild_main");
                          }
                          else
                          {
                              UIManager.Instance.commonHint.ShowErrorHint(rsp.Error);
                              ILRuntimeMain.ILLog.Error(rsp.Error);
                          }
                      });
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILRuntimeMain.ILLog.Error(header.Error);
                }
            });

        }

        /// <summary>
        /// Runs on every show, so a reopened form starts with empty fields and the cost label is
        /// reread from config.
        /// </summary>
        private void ResetToDefault()
        {
            inName.text = "";
            inNotice.text = "";
            FormatClr();
        }
        private void FormatClr()
        {
            int num = (int)HotfixProject.Table.ClubConfigManager.Instance.GetItem(0).ClubCreateCost.Num;
            BuildNum.text = Util.FormatClr(num);
        }

        void OnClickBtnClose()
        {
            inName.text = "";
            inNotice.text = "";
            Owner.window.OnBtnBack();
        }

        protected override void OnWindowShow()
        {
            ResetToDefault();
        }
    }
}
