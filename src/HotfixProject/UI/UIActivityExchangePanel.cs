/*
 * Main panel of an exchange activity whose type comes from a panel param. Each show or refresh
 * looks up the player's activity of that type and picks the Activity_Exchange rows whose AwardID
 * matches the activity's. It then feeds one cell data per row to the grid view. The row list is
 * built once per panel instance; later refreshes only recompute remaining counts from the
 * activity's customData. The panel also shows the exchange currency's balance and icon, and a
 * per-second update rewrites the end and close countdowns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaviNor;
using QuaviNor.General;
using GameLogic;
using GameManager = GameLogic.GameManager;
using QuaviNor.Table;
using QuaviNor.UI;
using ILRuntimeMain;
using purchase;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using XLuaAPI;

namespace HotfixProject.UI
{
    public class UIActivityExchangePanel : PanelBase
    {
        private UIMobileItemGridView scrollView;
        
        private Button moreBtn;
        private Button jumpMissionBtn;
        private Button itemDetailBtn;
        private TextMeshProUGUI ownedCount;
        private TextMeshProUGUI timerCloseText;
        private TextMeshProUGUI timerEndText;

        private Image moneyImg;

        /// <summary>
        /// Set by RefreshUI's activity lookup and read by RefreshTimer and by new cell data, so it
        /// is 0 until the first successful refresh.
        /// </summary>
        private int activityID;
        private ActivityType activityType;
        /// <summary>
        /// Taken from the price of the last matching exchange row in RefreshUI.
        /// </summary>
        private int moneyId;//道具ID
        /// <summary>
        /// allExchange and scrollDatas are filled in step, so index i of one matches index i of the
        /// other.
        /// </summary>
        private List<Activity_Exchange> allExchange;
        private List<UIActivityExchangeCellData> scrollDatas;
        private float timer;
        private string redDotPath;
        
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);

            owner.AwakeCallback = OnAwake;
            owner.UpdateCallback = OnUpdate;
        }
        protected void OnAwake()
        {
            moneyImg = Owner.AssetReference.GetImage("moneyImg");
            moreBtn = Owner.AssetReference.GetButton("more");
            itemDetailBtn = Owner.AssetReference.GetButton("itemDetailBtn");
            jumpMissionBtn = Owner.AssetReference.GetButton("jumpMissionBtn");
            // Enum.Parse throws if the param is missing or is not an ActivityType name.
            activityType = (ActivityType)Enum.Parse(typeof(ActivityType), Owner.AssetReference.GetParam("activity_type"));
            ownedCount = Owner.AssetReference.GetTMP("ownedCount");
            timerCloseText = Owner.AssetReference.GetTMP("timerCloseText");
            timerEndText = Owner.AssetReference.GetTMP("timerEndText");
            
            scrollView= Owner.AssetReference.GetGameObj("scroll_view").GetComponent<UIMobileItemGridView>();

            redDotPath = Owner.AssetReference.GetParam("redDotPath");
            
            moreBtn.onClick.AddListener(OnMoreClick);
            jumpMissionBtn.onClick.AddListener(OnJumpMissionClick);
            itemDetailBtn.onClick.AddListener(OnItemDetailClick);
        }

        protected override void OnWindowRefresh()
        {
            base.OnWindowRefresh();
            RefreshUI();
        }
        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            // Clears the red dot at the configured path every time the panel is shown.
            RedDotManager.MarkNodeClicked(redDotPath, true, false);
            RefreshUI();
        }

        private void RefreshAllExchangeData(int awardID)
        {
            var ret = ILRuntimeUtil.GetSaveData().TryGetActivity(activityType, out var activityID, out var activityInfo, out var activityTable);
            if (!ret) return;
            // Rows are built only on the first call; a later call with a different awardID keeps
            // the old rows.
            if (allExchange == null)
            {
                allExchange = new List<Activity_Exchange>();
                scrollDatas = new List<UIActivityExchangeCellData>();
                var tmp = Activity_ExchangeManager.Instance.GetAllItem();
                for(int i = 0; i < tmp.Count; ++ i)
                {
                    var info = tmp[i];
                    if (info.AwardID == awardID)
                    {
                        allExchange.Add(info);
                        var data = new UIActivityExchangeCellData();
                        // Uses the field set by RefreshUI, not the local activityID from the
                        // lookup above.
                        data.activityId = this.activityID;
                        data.awardId = info.AwardID;
                        data.exchangeAwards = new List<ItemNumPair>();
                        data.exchangeAwards.Add(info.Awards);
                        data.exchangeTimes = GetExchangeRest(info, activityInfo);
                        data.slotId = info.ID;
                        data.moneyId = info.Price.ID;
                        data.moneyCost = info.Price.Num;
                        scrollDatas.Add(data);
                    }
                }
                
            }
            else
            {
                // Only the remaining counts are updated here; price and award stay as first built.
                var min = Math.Min(allExchange.Count, scrollDatas.Count);
                for (int i = 0; i < min; ++i)
                {
                    var data = allExchange[i];
                    var scrollData = scrollDatas[i];
                    scrollData.exchangeTimes = GetExchangeRest(data, activityInfo);
                }
            }
        }

        /// <summary>
        /// Remaining uses are Limit minus the used count stored under "limit_&lt;ID&gt;" in
        /// customData, so Limit 5 with "limit_12" = "2" gives 3. A missing entry or null customData
        /// returns the full Limit, and a non-numeric value makes int.Parse throw.
        /// </summary>
        private int GetExchangeRest(Activity_Exchange exchange, ActivityData activityInfo)
        {
            if (exchange == null)
            {
                return 0;
            }
            if (activityInfo.customData == null)
            {
                return exchange.Limit;
            }
            string key = $"limit_{exchange.ID}";
            if (activityInfo.customData.ContainsKey(key))
            {
                return exchange.Limit - int.Parse(activityInfo.customData[key]);
            }
            return exchange.Limit;
        }

        protected void OnUpdate(float dertaTime)
        {
            if (Owner.gameObject.activeInHierarchy)
            {
                timer += dertaTime;
                // Accumulates frame time and rewrites the countdowns about once a second.
                // Resetting to 0 drops any overshoot, and nothing counts while the panel is
                // inactive.
                if (timer > 1f)
                {
                    timer = 0;
                    RefreshTimer();
                }
            }
        }

        public void RefreshTimer()
        {
            if (timerCloseText != null)
            {
                var tab = ActivityManager.Instance.GetItem(activityID);
                if (tab != null)
                {
                    // info supplies the closeTime used for the close countdown below.
                    GameManager.Instance.savedData.TryGetActivity(tab.Type, out var id, out var info, out var table);
                    ActivityStep outStep;
                    string timerStr;
                    // This helper's text stays on screen for any step not handled below; timerStr
                    // is its countdown string.
                    timerCloseText.text = XLuaUtil.GetActivityCountDownText(activityType, out outStep, out timerStr);
                    // After the end, the end label shows a fixed text and the close countdown uses
                    // the helper's string. While started or closing, that string goes to the end
                    // label instead, and the close countdown is worked out from closeTime against
                    // server time.
                    if (outStep == ActivityStep.ENDED)
                    {
                        timerEndText.text = I2.Loc.LocalizationManager.GetTranslation("UI_Activity_End");
                        timerCloseText.text = string.Format(I2.Loc.LocalizationManager.GetTranslation("UI_Window_Activity_Exchange_Close_CountDown"), timerStr);
                    }
                    else if (outStep == ActivityStep.CLOSEING || outStep == ActivityStep.STARTED)
                    {
                        timerEndText.text = string.Format(I2.Loc.LocalizationManager.GetTranslation("UI_Window_Activity_Exchange_End_CountDown"), timerStr);
                        var convertTime = XLuaUtil.CurrentServerTime();
                        var time1 = (info.closeTime).ServerUTCTimeToLocalTime();
                        var tmpStr = XLuaUtil.GetCountDown(time1, convertTime);
                        timerCloseText.text = string.Format(I2.Loc.LocalizationManager.GetTranslation("UI_Window_Activity_Exchange_Close_CountDown"), tmpStr);
                    }
                }
            }
        }

        private void OnJumpMissionClick()
        {
            // Closes this panel before jumping to the missions.
            Owner.window.OnBtnBack();
            PortailtHallUIManager.instance.ShowMissionAndJump(MissionType.TodayMission);
        }

        private void OnItemDetailClick()
        {
            var itemInfo = ItemManager.Instance.GetItem(moneyId);
            UIManager.Instance.ShowCommonItemDetail(itemInfo);
        }
        private void RefreshUI()
        {
            Dictionary<int, Activity_Exchange> tmp = new Dictionary<int, Activity_Exchange>();
            // The out argument writes the activityID field directly.
            if (ILRuntimeUtil.GetSaveData().TryGetActivity(activityType, out activityID, out var activityInfo, out var activityTable))
            {
                var allExchange = Activity_ExchangeManager.Instance.GetAllItem();
                for (int i = 0; i < allExchange.Count; ++i)
                {
                    var info = allExchange[i];
                    if(info.AwardID == activityTable.AwardID)
                    {
                        // Dictionary.Add throws if two matching rows share an ID, and moneyId ends
                        // up as the price item of the last matching row.
                        tmp.Add(info.ID, info);
                        moneyId = info.Price.ID;
                    }
                }
            }
            else
            {
                // With no activity of this type, the grid, balance and timers are left as they
                // were.
                return;
            }
            // Runs only when the lookup succeeded, and reads activityTable.AwardID.
            RefreshAllExchangeData(activityTable.AwardID);
            
            // The grid receives a fresh array copy of the list.
            scrollView.UpdateContents(scrollDatas.ToArray());
            
            ownedCount.text = ILRuntimeUtil.GetSaveData().GetItemNum(moneyId).ToString();

            var tableItem = ItemManager.Instance.GetItem(moneyId);
            if (moneyImg != null && tableItem != null)
            {
                moneyImg.sprite = tableItem.GetSprite();
            }

            RefreshTimer();
        }
        private void OnMoreClick()
        {
            ILRuntimeUtil.OpenPanel("MP_Activity_RedHeart_Shop_Panel", new Dictionary<string, object>()
            {
                {"type", activityType},
            });
        }
        
        /// <summary>
        /// Reports a fixed count of 1 whatever the state.
        /// </summary>
        public static int GetRedDotNum() => 1;
        public static IObservable<Unit> GetNotification()
        {
            return null;
        }
    }
}
