/*
 * Shows the player's club: name, ID, member count against the level's cap, level, notice, an
 * experience bar and a sorted member list, with buttons that open other guild panels or leave the
 * club. Init hooks Awake to WidgetInit, which looks up every widget by name, and Start to OnStart,
 * which reads the optional "First" and "ClubData" open arguments and subscribes to three messenger
 * events. On the first show after a "First" opening the passed club is drawn directly; on later
 * shows the panel calls ClubManager.UpdateMyClubData and redraws when the subscribed messages
 * arrive. Both drawing methods take a ClubData, usually the one cached in ClubManager.
 */
using System.Collections.Generic;
using QuaviNor.InventoryPro.Dialogs;
using QuaviNor.UI;
using FancyScrollView.Example08;
using GameLogic;
using HotfixProject;
using HotfixProject.Table;
using ILRuntimeMain;
using LitJson;
using pbs;
using purchase;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIGuildMainPanel : PanelBase
    {
        // Initialize fields
        private Button btnClose;
        private Button btnRefresh;
        private Button btnNotice;
        private Button btnOper;
        private Button btnCygl;
        private Button btnCysq;
        private Button btnSearch;
        private Button btnQuit;
        private Button btnSetting;
        private TextMeshProUGUI guildName;
        private TextMeshProUGUI guildID;
        private TextMeshProUGUI guildNum;
        private TextMeshProUGUI guildLevel;
        private TextMeshProUGUI guildNotice;
        private TextMeshProUGUI expNum;
        private GameObject guildLvSlider;
        private GameObject memberScrview;
        private GameObject btnList;
        private GameObject expCount;
        private GameObject expMax;
        private Slider guildSlider;
        /// <summary>
        /// Club passed in on a "First" opening; OnStart stores it in the ClubManager cache and the
        /// first OnWindowShow draws it.
        /// </summary>
        private ClubData _InitClubData;

        /// <summary>
        /// Comes from the "First" open argument and is cleared by the first OnWindowShow, so
        /// _InitClubData is drawn directly only once.
        /// </summary>
        private bool bfirst = false;
        private UIMobileItemGridView scrollView;
        /// <summary>
        /// Created in OnStart and rebuilt from scratch by each UpdateMembers call, so member
        /// drawing must come after OnStart.
        /// </summary>
        private List<UIGuildMainPanelItemData> scrollDatas;

        /// <summary>
        /// Only registers the Awake and Start callbacks; widget lookup and message subscriptions
        /// happen there, not here.
        /// </summary>
        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
            Owner.StartCallback = OnStart;
        }

        private void OnStart()
        {
            scrollDatas = new List<UIGuildMainPanelItemData>();
            // If InitedData is null or has no "First" entry, bfirst stays false and any "ClubData"
            // argument is ignored; a non-bool "First" value makes the cast throw.
            if (Owner.InitedData != null && Owner.InitedData.TryGetValue("First", out object o))
                bfirst = (bool)o;
            if (bfirst)
            {
                if (Owner.InitedData.TryGetValue("ClubData", out object v))
                {
                    // The "as" cast yields null for a value that is not ClubData, and that null is
                    // then cached.
                    _InitClubData = v as ClubData;
                    ClubManager.SetCacheClubInfo(_InitClubData);
                    
                }
            }

            // Keys are the enum names as strings and must match what broadcasters use, as
            // UIGuildNotice does with UIMSG.UpdateNotice.ToString().
            ILRuntimeMessager.AddListener(UIMSG.UpdateClubData.ToString(), OnUpdateClubData);
            ILRuntimeMessager.AddListener(UIMSG.UpdateNotice.ToString(), OnUpdateNoticeByMessager);
            ILRuntimeMessager.AddListener(UIMSG.UpdateMemberNoNet.ToString(), OnUpdateMemberByMessagerNoNet);
        }

        /// <summary>
        /// Redraws both the header and the member list from the cached club without any network
        /// request.
        /// </summary>
        private void OnUpdateMemberByMessagerNoNet(Dictionary<string, object> obj)
        {
            var UI_ClubData = ClubManager.GetCacheClubInfo();
            UpdateGuildInfo(UI_ClubData);
            UpdateMembers(UI_ClubData);
        }

        private void OnUpdateMemberByMessager(Dictionary<string, object> obj)
        {
            UpdateClubInfoByNet();

        }

        private void OnUpdateClubData(Dictionary<string, object> obj)
        {
            var UI_ClubData = ClubManager.GetCacheClubInfo();
            // When the cache holds no club, for example after ClearCacheClub, only the header is
            // blanked; the member grid keeps its last contents.
            if (UI_ClubData != null)
            {
                UpdateGuildInfo(UI_ClubData);
                UpdateMembers(UI_ClubData);
            }
            else
                ResetToDefault();
        }

        private void OnUpdateNoticeByMessager(Dictionary<string, object> obj)
        {
            var key = UIMSG.UpdateNotice.ToString();
            // The payload carries the new notice under the same key as the message name, as built
            // in UIGuildNotice.UpdateNotice; a payload without that key leaves the notice text
            // unchanged.
            if (obj.TryGetValue(key, out object value))
            {
                guildNotice.text = value as string;
            }
        }


        protected void OnAwake()
        {
            WidgetInit();
        }

        /// <summary>
        /// Every name must exist in the owner's asset references, since each result is used
        /// immediately to add a listener or fetch a component.
        /// </summary>
        private void WidgetInit()
        {
            btnClose = Owner.AssetReference.GetButton("btn_close");
            btnRefresh = Owner.AssetReference.GetButton("btn_refresh");
            btnClose.onClick.AddListener(OnClickBtnClose);
            // The refresh button is wired to OnClickBtnExplore, which opens the explore panel.
            btnRefresh.onClick.AddListener(OnClickBtnExplore);

            btnNotice = Owner.AssetReference.GetButton("btn_notice");
            btnNotice.onClick.AddListener(OnClickBtnNotice);

            btnOper = Owner.AssetReference.GetButton("btn_oper");
            btnOper.onClick.AddListener(OnClickBtnOper);

            btnCygl = Owner.AssetReference.GetButton("btn_cygl");
            btnCygl.onClick.AddListener(OnClickBtnCygl);

            btnCysq = Owner.AssetReference.GetButton("btn_cysq");
            btnCysq.onClick.AddListener(OnClickBtnCysq);

            btnSearch = Owner.AssetReference.GetButton("btn_search");
            btnSearch.onClick.AddListener(OnClickBtnSearch);

            btnQuit = Owner.AssetReference.GetButton("btn_quit");
            btnQuit.onClick.AddListener(OnClickBtnQuit);

            btnSetting = Owner.AssetReference.GetButton("btn_setting");
            btnSetting.onClick.AddListener(OnClickBtnSetting);

            guildName = Owner.AssetReference.GetTMP("guildName");
            guildID = Owner.AssetReference.GetTMP("guildID");
            guildNum = Owner.AssetReference.GetTMP("guildNum");
            guildLevel = Owner.AssetReference.GetTMP("guildLevel");
            guildNotice = Owner.AssetReference.GetTMP("guildNotice");
            expNum = Owner.AssetReference.GetTMP("expNum");

            expCount = Owner.AssetReference.GetGameObj("expCount");
            expMax = Owner.AssetReference.GetGameObj("expMax");

            btnList = Owner.AssetReference.GetGameObj("btnList");
            // The operations menu starts hidden; OnClickBtnOper toggles it, and the two manage
            // actions, search and a confirmed quit hide it again.
            btnList.SetActive(false);

            guildLvSlider = Owner.AssetReference.GetGameObj("guildLvSlider");
            memberScrview = Owner.AssetReference.GetGameObj("memberScrview");

            scrollView = memberScrview.GetComponent<UIMobileItemGridView>();
            guildSlider = guildLvSlider.GetComponent<Slider>();
        }

        private void OnClickBtnSetting()
        {
            var UI_UserData = ClubManager.GetMySelfData();
            // The declaration editor opens only when the post's integer value is at least 2;
            // otherwise the refusal is only logged and nothing is shown to the player.
            if ((int)UI_UserData.Post >= 2)
            {
                ILRuntimeUtil.OpenPanel("guild/", "ui_guild_edit_declaration");
            }
            else
                ILLog.Error("your club permission is not enough : " + UI_UserData.Post.ToString());
        }

        /// <summary>
        /// Runs after the quit dialog is confirmed. On success it checks that the reply's club ID
        /// equals the cached club's ID before clearing the cache, closing this panel and opening
        /// the recruit panel; a mismatch is only logged, and a server error is shown as a hint and
        /// logged.
        /// </summary>
        private void OnClickConfirmQuit()
        {
            btnList.SetActive(false);
            HotfixNetWorkManager.LeaveClubAsync(new PlayerRequestLeaveClub(), (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    // The cache is read inside the callback, so it must still hold a club when the
                    // reply arrives.
                    if (reply.id == ClubManager.GetCacheClubInfo().Id)
                    {
                        // The cache is cleared before the panel closes and the recruit panel
                        // opens, so later calls to GetCacheClubInfo return no club.
                        ClubManager.ClearCacheClub();
                        OnClickBtnClose();
                        ILRuntimeUtil.OpenPanel("guild/", "ui_guild_recruit");

                    }
                    else
                    {
                        ILLog.Error("Leave Club ID Not Equal Self Club ID");
                    }
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILLog.Error(header.Error);

                }
            });
        }

        private void OnClickBtnQuit()
        {
            var UI_ClubData = ClubManager.GetCacheClubInfo();
            var UI_UserData = ClubManager.GetMySelfData();
            // Leaving is offered to a sole member or to anyone ranked below president. Example: in
            // a club of 3, a president fails both tests in the first check and is told to hand
            // over the post; a president who is the only member can leave. A post ranked above
            // president matches neither branch, so the click does nothing.
            if (UI_ClubData.MemberList.Length == 1 || UI_UserData.Post < ClubPost.ClubPresident)
            {

                // Confirming runs OnClickConfirmQuit; cancelling does nothing.
                UIManager.Instance.confirmationDialog.ShowDialog(null, null, Util.GetI2Translation("ConfirmHint_QuitFleet"),
                    (InventoryUIDialogBase dialog) => OnClickConfirmQuit(),
                    (InventoryUIDialogBase dialog) => { }, false, false, false);
            }
            else if (UI_UserData.Post == ClubPost.ClubPresident)
            {
                Util.ShowTransHint("ErrHint_PlzDemise");
            }
        }

        private void OnClickBtnSearch()
        {
            btnList.SetActive(false);
            ILRuntimeUtil.OpenPanel("guild/", "ui_guild_recruit");
        }

        private void OnClickBtnCysq()
        {
            btnList.SetActive(false);
            // OnClickBtnCysq and OnClickBtnCygl both open ui_guild_manage and differ only in the
            // "Page" argument, 0 here and 1 there.
            var obj = new Dictionary<string, object>();
            obj.Add("Page", 0);
            ILRuntimeUtil.OpenPanel("guild/", "ui_guild_manage", obj);
        }

        private void OnClickBtnCygl()
        {
            btnList.SetActive(false);
            var obj = new Dictionary<string, object>();
            obj.Add("Page", 1);
            ILRuntimeUtil.OpenPanel("guild/", "ui_guild_manage", obj);
        }

        /// <summary>
        /// Blanks the header when no club is available; the experience text becomes the fixed
        /// string "0/1000" rather than a value from the level table, and the member grid is left
        /// untouched.
        /// </summary>
        private void ResetToDefault()
        {
            guildName.text = "";
            guildID.text = "";
            guildNum.text = "";
            guildLevel.text = "";
            guildNotice.text = "";
            guildSlider.value = 0;
            expNum.text = "0/1000";
        }

        /// <summary>
        /// Level and experience come from the club's meta entries and are truncated from 64-bit to
        /// int; the level's table row supplies the member cap and the experience needed. Example:
        /// 45 members at level 3, with a cap of 50 and 600 of 1000 exp, gives "45/50", "3", a
        /// slider value of 0.6 and "600/1000".
        /// </summary>
        private void UpdateGuildInfo(ClubData data)
        {
            int clubCount = data.MemberList.Length;
            int unity_level = (int)Util.GetMetaData(data.Meta, "level").VInt64;
            int unity_exp = (int)Util.GetMetaData(data.Meta, "exp").VInt64;
            ClubLevelInfo LevelInfo = ClubLevelInfoManager.Instance.GetItem(unity_level);
            // The ratio is not clamped, so experience above LevelUpExp gives a value over 1; the
            // Slider clamps it to its own maximum.
            float val = (float)unity_exp / (float)LevelInfo.LevelUpExp;
            guildName.text = data.Name;
            guildID.text = data.Id.ToString();
            guildNum.text = clubCount.ToString() + "/" + LevelInfo.ClubMemberMax.ToString();
            guildLevel.text = unity_level.ToString();
            guildNotice.text = data.Notice;
            // The number of table rows is treated as the top level. Only when the club is on that
            // level with a full bar does the counter give way to the max marker: with 10 rows,
            // level 10 at 1000/1000 shows max, while level 10 at 900/1000 still shows the counter.
            int allCount = ClubLevelInfoManager.Instance.GetAllItem().Count;
            if (allCount == LevelInfo.ClubLevel && val >= 1.0f)
            {
                expCount.gameObject.SetActive(false);
                expMax.gameObject.SetActive(true);
            }
            else
            {
                // These restore the counter view in case an earlier call switched to the max
                // marker.
                if (!expCount.activeInHierarchy)
                    expCount.SetActive(true);
                if (expMax.activeInHierarchy)
                    expMax.SetActive(false);
                expNum.text = unity_exp.ToString() + "/" + LevelInfo.LevelUpExp.ToString();
            }
            guildSlider.value = val;
        }

        /// <summary>
        /// Builds one row per member: name, fight value and both VIP flags from the Ext map, online
        /// state, and icon and frame from the JSON in Head. It then sorts the rows with
        /// ClubManager.GetMemberSortOrder and pushes them to the grid view.
        /// </summary>
        private void UpdateMembers(ClubData data)
        {
            if (scrollDatas.Count > 0)
                scrollDatas.Clear();
            int clubCount = data.MemberList.Length;
            for (int i = 0; i < clubCount; i++)
            {
                UIGuildMainPanelItemData itemData = new UIGuildMainPanelItemData();
                itemData.Data = data.MemberList[i];
                itemData.PlayerName = data.MemberList[i].Attrib.Name;
                itemData.BattleNum = data.MemberList[i].Attrib.Ext["FightValue"];
                // A VIP flag is true only for the exact string "true"; string.Compare here is
                // case-sensitive, so "True" counts as false.
                itemData.VipMon = string.Compare(data.MemberList[i].Attrib.Ext["MonthVIP"], "true") == 0 ? true : false;
                itemData.Vip = string.Compare(data.MemberList[i].Attrib.Ext["LifelongVIP"], "true") == 0 ? true : false;
                itemData.Tpye = ItemInUI.Main;
                // Head is parsed as JSON, and its Icon and Frame fields become the avatar icon and
                // border numbers.
                var json = JSON.Parse(data.MemberList[i].Attrib.Head);
                itemData.IsOnline = data.MemberList[i].Attrib.Online;
                itemData.Icon = json["Icon"].AsInt;
                itemData.Border = json["Frame"].AsInt;
                // id holds the member's index in MemberList before sorting, so it still points at
                // the original position after Sort reorders the rows.
                itemData.id = i;
                scrollDatas.Add(itemData);
            }

            scrollDatas.Sort((x, y) => ClubManager.GetMemberSortOrder(x, y));
            // The grid receives an array copy of the sorted list.
            scrollView.UpdateContents(scrollDatas.ToArray(), false);
        }

        private void OnClickBtnExplore()
        {
            ILRuntimeUtil.OpenPanel("guild/", "ui_guild_explore");
        }

        private void OnClickBtnNotice()
        {
            var UI_UserData = ClubManager.GetMySelfData();
            // The editor opens only for a post with the notice-update permission. It receives the
            // current trimmed notice, or an empty string when blank, as "Notice", which
            // UIGuildNotice.ResetToDefault uses to prefill its field.
            bool bPer = ClubManager.ClubPermission(HotfixProject.Table.ClubPermission.ClubNoticeUpdate, UI_UserData.Post);
            if (bPer)
            {
                var Obj = new Dictionary<string, object>();
                if (string.IsNullOrEmpty(guildNotice.text.Trim()))
                    Obj.Add("Notice", string.Empty);
                else
                    Obj.Add("Notice", guildNotice.text.Trim());
                ILRuntimeUtil.OpenPanel("guild/", "ui_guild_editnotice", Obj);
            }
            else
            {
                //not Permission
                Util.ShowTransHint("ErrHint_NoAuthChangeNotice");
            }
        }

        private void OnClickBtnOper()
        {
            // Acts as a toggle: if the menu was visible it is hidden and nothing else happens;
            // otherwise it is shown and its entries are filtered by the player's permissions.
            var bShow = btnList.activeInHierarchy;
            btnList.SetActive(!bShow);
            if (bShow) return;
            var cacheUserData = ClubManager.GetMySelfData();
            // With no own member data the menu stays open, and its entries keep the visibility
            // they had last time.
            if (cacheUserData == null)
                return;
            bool bMemManage = ClubManager.ClubPermission(HotfixProject.Table.ClubPermission.ClubMemberManage, cacheUserData.Post);
            
            bool bDeclaManage = ClubManager.ClubPermission(HotfixProject.Table.ClubPermission.ClubDescUpdate, cacheUserData.Post);
            
            bool bChangeLevel = ClubManager.ClubPermission(HotfixProject.Table.ClubPermission.ClubPostChange, cacheUserData.Post);

            bool bDemission = ClubManager.ClubPermission(HotfixProject.Table.ClubPermission.ClubDemise, cacheUserData.Post);

            bool bFire = ClubManager.ClubPermission(HotfixProject.Table.ClubPermission.ClubMemberFire, cacheUserData.Post);
            // btnCysq shows with either the member-manage or the fire permission, btnCygl only
            // with member-manage, and btnSetting only with description-update; search and quit are
            // not changed here.
            btnCysq.gameObject.SetActive(bMemManage || bFire);
            btnCygl.gameObject.SetActive(bMemManage);
            btnSetting.gameObject.SetActive(bDeclaManage);
        }

        private void OnClickBtnClose()
        {
            // Closes through the owning window's back action rather than deactivating the panel
            // directly.
            Owner.window.OnBtnBack();
        }

        /// <summary>
        /// Calls ClubService.GetClubAsync with 0. On success the reply's club replaces the cache
        /// and is drawn; on failure the header is blanked and the error shown and logged.
        /// </summary>
        public void UpdateClubInfoByNet()
        {
            apps_core.AppsManager.Instance.Service<ClubService>().GetClubAsync(0, (rsp) =>
            {
                if (rsp.Code == 0)
                {
                    ClubManager.SetCacheClubInfo(rsp.Data.Club);
                    UpdateGuildInfo(rsp.Data.Club);
                    UpdateMembers(rsp.Data.Club);
                }
                else
                {
                    ResetToDefault();
                    UIManager.Instance.commonHint.ShowErrorHint(rsp.Error);
                    ILLog.Error(rsp.Error);
                }
            });
        }

        protected override void OnWindowShow()
        {
            // Both club red-dot paths are marked with false each time the window shows.
            RedDotManager.MarkNodeClicked(HotfixManager.Path_Club_Manage, false);
            RedDotManager.MarkNodeClicked(HotfixManager.Path_Club, false);
            // The first show draws the club passed at open time and clears bfirst, so every later
            // show goes through ClubManager.UpdateMyClubData instead.
            if (bfirst)
            {
                UpdateGuildInfo(_InitClubData);
                UpdateMembers(_InitClubData);
                bfirst = false;
            }
            else
                ClubManager.UpdateMyClubData(null, true);
        }
    }
}
