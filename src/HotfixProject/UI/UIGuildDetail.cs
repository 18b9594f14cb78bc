/*
 * Shows one club's public details and its president, and lets a player without a club apply to
 * join it. The club arrives through Owner.InitedData under "ClubInfo". On each show, if that key
 * is present, the panel fills the club's level, id, member count against the level's member cap
 * and description. It also fills the president's avatar, name, VIP flags, level, power and online
 * state. Widgets are looked up once on awake, where the vice-president marker and both operation
 * groups are hidden; nothing in this class shows them again. Join rereads the same key for the
 * club id, sends the apply request and closes without waiting for the reply.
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
    public class UIGuildDetail : PanelBase
    {
        #region ui references


        Button BtnJoin;
        Button BtnDetail;

        GameObject BtnGroup;
        GameObject avatar;
        GameObject playername;
        PortraitUIMobileAvatarAndFrame Avatar;
        PortraitUIMobilePlayerName PlayerName;
        PortraitUIMobileAdventureIcon AdventureIcon;

        GameObject advLevel;
        GameObject OnlineImage;     //在线standby
        GameObject OnlineText;      //online文字
        GameObject PostTop;             //会长
        GameObject PostSec;             //副会长
        GameObject BtnOper;             //操作按钮

        TextMeshProUGUI NoticeDetail;       //军团宣言
        TextMeshProUGUI GuildLevel;         //军团等级
        TextMeshProUGUI GuildName;          //军团名字
        TextMeshProUGUI GuildId;            //军团ID
        TextMeshProUGUI GuildNum;           //军团人数
        TextMeshProUGUI BattleNum;			//战力
        Text OnlineDesc;
        #endregion
        /// <summary>
        /// President attributes from the last OnUpdateDetail. OnClickBtnDetail passes them on, so
        /// they are null until a club has been shown.
        /// </summary>
        BaseAttrib curPresident;

        /// <summary>
        /// 界面初始化，绑定UI
        /// </summary>
        /// <param name="owner"></param>
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
        }

        private void OnUpdateDetail(ClubSimpleData data)
        {
            var guildNum = data.MemberNum;      //军团人数

            // The level is stored in the club's Meta under "level" as a 64-bit value. It is
            // narrowed to int and used as the key into the club level table for the member cap.
            // For example, level 3 with 12 members shows "12/" followed by level 3's
            // ClubMemberMax.
            int guildLv = (int)Util.GetMetaData(data.Meta, "level").VInt64;

            GuildId.text = data.Id.ToString();
            GuildLevel.text = guildLv.ToString();
            GuildName.text = data.Name;
            var claubLevInfo = HotfixProject.Table.ClubLevelInfoManager.Instance.GetItem(guildLv);
            GuildNum.text = guildNum.ToString() + "/" + claubLevInfo.ClubMemberMax.ToString();
            NoticeDetail.text = data.Desc;

            curPresident = data.OwnerAttrib;

            bool isMonthBag, isLifelongBag;
            string vipFlag;
            // A missing entry passes null to TryParse, which yields false, so an absent flag means
            // no VIP; any text other than a bool literal also gives false.
            bool.TryParse(data.OwnerAttrib.Ext.TryGetValue("MonthVIP", out vipFlag) ? vipFlag : null, out isMonthBag);
            bool.TryParse(data.OwnerAttrib.Ext.TryGetValue("LifelongVIP", out vipFlag) ? vipFlag : null, out isLifelongBag);

            // Head is a JSON string whose Icon and Frame fields are passed to the avatar widget as
            // ints.
            var json = LitJson.JSON.Parse(data.OwnerAttrib.Head);
            Avatar.RefreshUI(json["Icon"].AsInt, json["Frame"].AsInt);
            PlayerName.RefreshUI(data.OwnerAttrib.Name, isMonthBag, isLifelongBag);
            AdventureIcon.Refresh(data.OwnerAttrib.Level);
            OnlineImage.SetActive(data.OwnerAttrib.Online);
            OnlineText.SetActive(data.OwnerAttrib.Online);
            // Unlike the VIP flags above, FightValue and LastOffLineTime are read with the indexer
            // rather than TryGetValue, so these entries are expected to be present.
            BattleNum.text = data.OwnerAttrib.Ext["FightValue"];


            bool bFlag = ClubManager.HasMyClubInfo();
            // Join is shown only while the local player has no club info of their own.
            BtnJoin.gameObject.SetActive(!bFlag);

            // An offline president shows the formatted LastOffLineTime; an online one gets an
            // empty label.
            if (!data.OwnerAttrib.Online)
                OnlineDesc.text = Util.GetLastOnLineTime(data.OwnerAttrib.Ext["LastOffLineTime"]);
            else
                OnlineDesc.text = string.Empty;
        }

        protected void OnAwake()
        {
            WidgetInit();

        }

        private void WidgetInit()
        {
            BtnJoin = Owner.AssetReference.GetButton("btnJoin");
            BtnJoin.onClick.AddListener(OnClickBtnJoin);
            BtnDetail = Owner.AssetReference.GetButton("btnDetail");
            BtnDetail.onClick.AddListener(OnClickBtnDetail);

            avatar = Owner.AssetReference.GetGameObj("avatar");
            playername = Owner.AssetReference.GetGameObj("playername");
            advLevel = Owner.AssetReference.GetGameObj("advLevel");
            OnlineImage = Owner.AssetReference.GetGameObj("OnlineImage");
            OnlineText = Owner.AssetReference.GetGameObj("OnlineText");
            PostTop = Owner.AssetReference.GetGameObj("PostTop");
            PostSec = Owner.AssetReference.GetGameObj("PostSec");
            // The vice marker, the operation button and the button group are hidden once here and
            // never re-enabled in this panel.
            PostSec.SetActive(false);
            BtnOper = Owner.AssetReference.GetGameObj("BtnOper");
            BtnOper.SetActive(false);      //操作按钮
            BtnGroup = Owner.AssetReference.GetGameObj("BtnGroup");
            BtnGroup.SetActive(false);      //操作按钮


            NoticeDetail = Owner.AssetReference.GetTMP("NoticeDetail");
            GuildLevel = Owner.AssetReference.GetTMP("GuildLevel");
            GuildName = Owner.AssetReference.GetTMP("GuildName");
            GuildId = Owner.AssetReference.GetTMP("GuildId");
            GuildNum = Owner.AssetReference.GetTMP("GuildNum");
            BattleNum = Owner.AssetReference.GetTMP("BattleNum");
            OnlineDesc = Owner.AssetReference.GetText("OnlineDesc");

            Avatar = avatar.GetComponent<PortraitUIMobileAvatarAndFrame>();
            PlayerName = playername.GetComponent<PortraitUIMobilePlayerName>();
            AdventureIcon = advLevel.GetComponent<PortraitUIMobileAdventureIcon>();
        }

        void OnClickBtnDetail()
        {
            ClubManager.ShowMemberDetail(curPresident);
        }

        void OnClickBtnJoin()
        {
            PlayerRequestApplyJoinClub req = new PlayerRequestApplyJoinClub();
            object clubInfo;
            // Uses the same InitedData key that OnWindowShow reads. Without it, an error is
            // logged, nothing is sent and the panel stays open.
            if (Owner.InitedData.TryGetValue("ClubInfo", out clubInfo))
            {
                req.id = (clubInfo as ClubSimpleData).Id;
            }
            else
            {
                ILRuntimeMain.ILLog.Error("PlayerRequestApplyJoinClub id is wrong!!");
                return;
            }

            HotfixNetWorkManager.ApplyJoinClubAsync(req, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    Util.ShowTransHint("ErrHint_ApplySuccess");
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                }
            });
            // Closes immediately after sending. The success hint or error from the callback is
            // shown whenever the reply arrives.
            OnClickBtnClose();
        }

        protected override void OnWindowShow()
        {
            object clubInfo;
            // If the key is missing, the labels keep whatever they showed last.
            if (Owner.InitedData.TryGetValue("ClubInfo", out clubInfo))
                OnUpdateDetail(clubInfo as ClubSimpleData);
        }

        void OnClickBtnClose()
        {
            Owner.window.OnBtnBack();
        }
    }
}
