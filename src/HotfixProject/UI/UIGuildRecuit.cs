/*
 * Lists guilds to join, with keyword search, refresh, infinite scroll and a button to create a
 * guild. Each search sends a filter request for one page of club ids, then fetches those clubs'
 * summaries and appends them to curSearchPage. pageOrder grows alongside with a shuffled index
 * range for every appended batch, and UpdateRollPage rebuilds the whole grid through that order.
 * bCalm, reset by OnUpdate after one second, throttles search and refresh, while pulling stops
 * scroll-to-bottom from firing overlapping page loads. The build button is shown or hidden
 * whenever an UpdateClubData message arrives.
 */
using apps_core;
using FancyScrollView;
using GameLogic;
using HotfixProject.Table;
using ILRuntimeMain;
using LitJson;
using pbs;
using purchase;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIGuildRecuit : PanelBase
    {
        Button btnClose;
        Button btnRefresh;
        Button btnBuild;
        Button btnSearch;
        GameObject goInputField;
        GameObject goguildScrview;

        TMP_InputField inputFilter;
        QuaviNor.UI.UIMobileItemGridView scrollView;
        Scroller scroller;
        List<UIGuildRecuitItemData> scrollDatas;

        /// <summary>
        /// All club summaries loaded so far for the current query, kept in the order they arrived.
        /// </summary>
        List<ClubSimpleData> curSearchPage;
        /// <summary>
        /// Search cooldown flag: set by a search and cleared by OnUpdate once CalmDelta reaches 1
        /// second.
        /// </summary>
        bool bCalm = false;
        /// <summary>
        /// True while a page load is in progress. Set in OnAwake so scrolling cannot load before
        /// the first show clears it.
        /// </summary>
        bool pulling = false;
        /// <summary>
        /// Total number of matches reported by the server for curQuery; scrolling stops loading
        /// once curSearchPage reaches it.
        /// </summary>
        int totalNum = 0;
        int currentPage = 1;
        int numPerPage = 20;
        /// <summary>
        /// Query used by later page loads, so scrolling keeps to the last search even if the input
        /// box is edited afterwards.
        /// </summary>
        string curQuery = "";
        float CalmDelta = 0f;

        //保存页面随机次序
        List<int> pageOrder;

        /// <summary>
        /// Appends the numbers from to to-1 to pageOrder in shuffled order, so the order of pages
        /// is kept but clubs within one batch are mixed. For example, from 20 to 25 gives 20 to 24
        /// in random order. With from equal to to, nothing is added; a negative length logs and
        /// returns.
        /// </summary>
        private void RandomOrder(int from, int to)
        {
            int len = to - from;
            if (len < 0)
            {
                ILLog.Info("Len is < 0!");
                return;
            }
            int[] Line = new int[len];
            for (int k = 0; k < len; k++)
            {
                Line[k] = k + from;
            }
            //洗牌算法
            for (int k = 0; k < len; k++)
            {
                // Unity's integer Random.Range excludes the maximum, so the index is between 0 and
                // len-1. Each slot is swapped with a randomly chosen slot anywhere in the batch.
                int tempRandom = UnityEngine.Random.Range(0, len);
                int temp = Line[k];
                Line[k] = Line[tempRandom];
                Line[tempRandom] = temp;
            }
            pageOrder.AddRange(Line);
        }




        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            this.Owner.AwakeCallback = this.OnAwake;
            this.Owner.UpdateCallback = this.OnUpdate;
        }

        /// <summary>
        /// Handler for the UpdateClubData message; it only re-evaluates whether the build button
        /// should be visible.
        /// </summary>
        private void OnUpdateClubData(Dictionary<string, object> obj)
        {
            BtnBuildUpdate();
        }

        private void OnUpdate(float delta)
        {
            // CalmDelta keeps growing after the cooldown ends; a search sets it back to zero when
            // it starts a new cooldown.
            CalmDelta += delta;
            if (CalmDelta >= 1.0f)
                bCalm = false;
        }

        protected void OnAwake()
        {
            curSearchPage = new List<ClubSimpleData>();
            pulling = true;
            scrollDatas = new List<UIGuildRecuitItemData>();
            pageOrder = new List<int>();

            WidgetInit();
            // Registered by string name. This class never removes the listener.
            ILRuntimeMessager.AddListener(UIMSG.UpdateClubData.ToString(), OnUpdateClubData);

        }

        void WidgetInit()
        {
            btnClose = Owner.AssetReference.GetButton("btnClose");
            btnRefresh = Owner.AssetReference.GetButton("btnRefresh");
            btnClose.onClick.AddListener(OnClickBtnClose);
            btnRefresh.onClick.AddListener(OnClickBtnRefresh);

            btnBuild = Owner.AssetReference.GetButton("btnBuild");
            btnSearch = Owner.AssetReference.GetButton("btnSearch");
            btnBuild.onClick.AddListener(OnClickBtnBuild);
            btnSearch.onClick.AddListener(OnClickBtnSearch);

            goInputField = Owner.AssetReference.GetGameObj("InputField");
            goguildScrview = Owner.AssetReference.GetGameObj("guildScrview");
            scrollView = goguildScrview.GetComponent<QuaviNor.UI.UIMobileItemGridView>();
            scroller = goguildScrview.GetComponent<Scroller>();
            scroller.onScrollToBottom.AddListener(OnScrollToBottom);
            inputFilter = goInputField.GetComponent<TMP_InputField>();
        }

        /// <summary>
        /// Loads the next page only if no load is running and fewer clubs are held than the server
        /// total.
        /// </summary>
        private void OnScrollToBottom()
        {
            if (pulling)
                return;

            if (curSearchPage.Count < totalNum)
            {
                pulling = true;

                // Page number comes from the count already loaded. For example, with 40 clubs and
                // 20 per page, 40/20+1 = 3.
                currentPage = curSearchPage.Count / numPerPage + 1;
                currentPage = Mathf.Max(1, currentPage);

                PullCurrentPage();
            }
        }

        void PullCurrentPage()
        {
            // Uses curQuery, not the input box, so extra pages match the query that produced the
            // first page.
            var request = new PlayerRequestFilterClub() { query = curQuery, page = currentPage, pageNum = numPerPage };


            HotfixNetWorkManager.FilterClubAsync(request, (header, reply) =>
            {
                // Two stages: the filter call returns the total and one page of club ids, then
                // ClubService turns those ids into club summaries.
                if (header.Errno == 0)
                {
                    //设置总数
                    totalNum = reply.total;
                    //使用id请求pbs
                    AppsManager.Instance.Service<ClubService>().GetClubSimpleV2Async(reply.ids.ToArray(), (rsp) =>
                    {
                        // pulling is cleared as soon as the summary reply arrives, whether or not
                        // it succeeded.
                        pulling = false;
                        if (rsp.Code == 0)
                        {
                            //操作curSearchPage数据
                            int pre = curSearchPage.Count;
                            int next = pre + rsp.Data.Clubs.Length;
                            // Order indices must be appended for the new range before the clubs
                            // themselves, so pageOrder and curSearchPage have the same length when
                            // UpdateRollPage runs.
                            RandomOrder(pre, next);
                            //遍历添加新数据
                            curSearchPage.AddRange(rsp.Data.Clubs);
                            //根据数据刷新界面
                            UpdateRollPage();
                        }
                        else
                        {
                            QuaviNor.UI.UIManager.Instance.commonHint.ShowErrorHint(rsp.Error);
                            ILLog.Error(rsp.Error);
                        }
                    });
                }
                else
                {
                    QuaviNor.UI.UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILLog.Error(header.Error);
                }
            });
        }

  

        /// <summary>
        /// Rebuilds every grid item from scratch, not just the new page. Item i shows
        /// curSearchPage[pageOrder[i]], so pageOrder must hold a valid index for every loaded club.
        /// With both lists empty, an empty array is pushed, which clears the grid.
        /// </summary>
        void UpdateRollPage()
        {
            if (scrollDatas.Count > 0)
                scrollDatas.Clear();

            int len = curSearchPage.Count;

            for (int i = 0; i < len; i++)
            {
                UIGuildRecuitItemData tempData = new UIGuildRecuitItemData();
                //获取数组序号
                int tempOrder = pageOrder[i];

                tempData.Data = curSearchPage[tempOrder];
                // id is the display position, not the club's own id; the club itself is kept in
                // Data.
                tempData.id = i + 0;
                tempData.Name = curSearchPage[tempOrder].Name;

                ValuePair[] meta = curSearchPage[tempOrder].Meta;
                int num = meta.Length;
                // Level is read from the club's meta entry named "level" and used to find the
                // level table row that gives the member cap.
                int tempLevel = (int)Util.GetMetaData(curSearchPage[tempOrder].Meta, "level").VInt64;
                tempData.Level = tempLevel.ToString();

                ClubLevelInfo clubLevel = ClubLevelInfoManager.Instance.GetItem(tempLevel);
                tempData.Number = curSearchPage[tempOrder].MemberNum.ToString()
                    + "/" + clubLevel.ClubMemberMax.ToString();
                // The owner's head attribute is JSON; its Icon and Frame fields become the
                // portrait and border ids.
                JSONNode json = JSON.Parse(curSearchPage[tempOrder].OwnerAttrib.Head);
                tempData.Icon = json["Icon"].AsInt;
                tempData.Border = json["Frame"].AsInt;
                scrollDatas.Add(tempData);
            }
            scrollView.UpdateContents(scrollDatas.ToArray());
            scrollView.Relayout();
        }

        /// <summary>
        /// Returns to page 1 and clears both loaded clubs and their order together, keeping the two
        /// lists the same length.
        /// </summary>
        void ResetSearchFilter()
        {
            currentPage = 1;
            if (curSearchPage.Count > 0)
                curSearchPage.Clear();
            if (pageOrder.Count > 0)
                pageOrder.Clear();
        }

        /// <summary>
        /// Starts a fresh search from the trimmed input text. Any search starts the one-second
        /// cooldown, and a click during the cooldown only shows a hint.
        /// </summary>
        void OnClickBtnSearch()
        {
            if (bCalm)
            {
                Util.ShowTransHint("ErrHint_CoolDownHint");
                return;
            }
            bCalm = true;
            CalmDelta = 0f;
            curQuery = inputFilter.text.Trim();

            //当点击搜索按钮 过滤刷新
            //重置基本数据
            ResetSearchFilter();

            var request = new PlayerRequestFilterClub() { query = inputFilter.text.Trim(), page = currentPage, pageNum = numPerPage };


            HotfixNetWorkManager.FilterClubAsync(request, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    //设置总数
                    totalNum = reply.total;
                    // With no matches, the summary fetch is skipped and UpdateRollPage runs on the
                    // just-cleared lists, emptying the grid.
                    if (totalNum == 0)
                    {
                        Util.ShowTransHint("ErrHint_SearchResultEmpty");
                        UpdateRollPage();
                        return;
                    }
                    //使用id请求pbs
                    AppsManager.Instance.Service<ClubService>().GetClubSimpleV2Async(reply.ids.ToArray(), (rsp) =>
                    {
                        if (rsp.Code == 0)
                        {
                            //操作curSearchPage数据
                            int pre = curSearchPage.Count;
                            int next = pre + rsp.Data.Clubs.Length;
                            RandomOrder(pre, next);
                            //遍历添加新数据
                            curSearchPage.AddRange(rsp.Data.Clubs);

                            //根据数据刷新界面
                            UpdateRollPage();
                        }
                        else
                        {
                            QuaviNor.UI.UIManager.Instance.commonHint.ShowErrorHint(rsp.Error);
                            ILLog.Error(rsp.Error);
                        }
                    });
                }
                else
                {
                    QuaviNor.UI.UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILLog.Error(header.Error);
                }
            });
        }

        void OnClickBtnBuild()
        {
            ILRuntimeUtil.OpenPanel("guild/", "ui_guild_build");
        }
        /// <summary>
        /// Clears the query and searches again, which lists guilds with an empty filter. The
        /// cooldown is checked here too, so a blocked refresh leaves the input and the list as they
        /// were.
        /// </summary>
        void OnClickBtnRefresh()
        {
            if (bCalm)
            {
                Util.ShowTransHint("ErrHint_CoolDownHint");
                return;
            }
            inputFilter.text = string.Empty;
            // The search call below also resets. It must come after the input is cleared so the
            // new query is empty.
            ResetSearchFilter();
            OnClickBtnSearch();
        }

        /// <summary>
        /// Creating a guild is offered only while the player has no club data of their own.
        /// </summary>
        void BtnBuildUpdate()
        {
            bool has = ClubManager.HasMyClubInfo();
            btnBuild.gameObject.SetActive(!has);
        }

        //Window打开时调用
        protected override void OnWindowShow()
        {
            //获取自己公会数据
            ClubManager.UpdateMyClubData(null, true);
            //初始化基本数据
            ResetSearchFilter();
            // A show starts a new search even if the cooldown is active. In that case only the
            // hint appears and the lists stay as ResetSearchFilter left them.
            OnClickBtnSearch();

            // Unblocks scroll-to-bottom loading. The first-page search above does not touch
            // pulling.
            pulling = false;
        }

        void OnClickBtnClose()
        {
            // Clears the input so the next show does not display an old query; the first search on
            // that show still reads the input box.
            inputFilter.text = "";
            ((QuaviNor.UI.UIWindowBase)Owner).window.OnBtnBack();
        }


    }   //end class
}//end namespace
