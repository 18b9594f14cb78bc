/*
 * Shows the grow fund reward track as a scrolling grid of level rows, each with a free and a paid
 * reward. Rows come from config rows whose AwardID matches the current fund activity. They are
 * cached in static lists that both the panel and the static red dot check use. OnShow refreshes
 * each row's claim flags from the activity's custom data and sets the unlock controls by whether
 * the fund was bought. On the first show after each enable it also scrolls to the first row with
 * something left to claim. GetRedDotNum applies the same claim rules to return 1 or 0.
 */
using System;
using System.Collections.Generic;
using QuaviNor;
using QuaviNor.General;
using QuaviNor.Table;
using QuaviNor.UI;
using FancyScrollView.Example08;
using GameLogic;
using HotfixProject.Component;
using ILRuntimeMain;
using purchase;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIGrowFundPanel : ComponentBase
    {
        private UIMobileItemGridView scrollView;
        private GameObject unlockTip;
        private Button unlockButton;
        private Button hasUnlockButton;
        private bool firstShow = true;
        /// <summary>
        /// Shared by all instances and by GetRedDotNum, and filled once by InitAllGrowFundData.
        /// </summary>
        private static List<Activity_GrowFund> allGrowFunds = null;
        private static List<UIGrowFundCellData> scrollDatas = null;

        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
            Owner.EnableCallback = OnEnable;
        }

        protected void OnAwake()
        {
            scrollView = Owner.AssetReference.GetGameObj("scroll_view").GetComponent<UIMobileItemGridView>();
            unlockTip = Owner.AssetReference.GetGameObj("unlock_tip");
            unlockButton = Owner.AssetReference.GetButton("unlock_btn");
            hasUnlockButton = Owner.AssetReference.GetButton("has_unlock_btn");
        }

        protected void OnEnable()
        {
            // Reset on every enable, so the jump to a claimable row happens once per enable rather
            // than on each OnShow.
            firstShow = true;
        }

        public void OnShow()
        {
            GameLogic.PlayerSaveData save = ILRuntimeUtil.GetSaveData();
            var buyPass = false;
            if (save.TryGetActivity(ActivityType.TYPE_FUND, out var activityID, out var activityInfo,
                out var activity))
            {
                // A positive buyed_fund counter marks the fund as bought.
                buyPass = activityInfo.GetCustomDataLong("buyed_fund") > 0;
                InitAllGrowFundData(activity.AwardID);
            }
            else
            {
                return; //活动不可用或者已经过去了
            }

            // scrollDatas is non-null here because InitAllGrowFundData ran just above.
            UpdateActivityData(scrollDatas, buyPass);

            scrollView.UpdateContents(scrollDatas.ToArray());
            if (buyPass)
            {
                unlockTip.SetActive(false);
                unlockButton.gameObject.SetActive(false);
                hasUnlockButton.gameObject.SetActive(true);
            }
            else
            {
                unlockTip.SetActive(true);
                unlockButton.gameObject.SetActive(true);
                hasUnlockButton.gameObject.SetActive(false);
                // Clearing first keeps repeated OnShow calls from stacking click handlers.
                unlockButton.onClick.RemoveAllListeners();
                unlockButton.onClick.AddListener(delegate()
                {
                    ILRuntimeUtil.OpenPanel("Adventure_Pass_Detail_Panel");
                });
            }

            // activityInfo is assigned here, since the branch without an activity has already
            // returned.
            if (firstShow)
            {
                //跳转
                var index = GetFirstAwardAvailableIndex(activityInfo, buyPass);
                scrollView.JumpTo(index, Alignment.Middle);
            }

            firstShow = false;
        }

        /// <summary>
        /// Returns the index of the first reached row with an unclaimed free reward, or with an
        /// unclaimed paid reward once the fund is bought. At the first row above the player's level
        /// it returns the row before it, clamped to 0. Take levels 1, 5 and 10, player level 7,
        /// both lower rows claimed and no purchase: rows 0 and 1 pass, row 2 is locked, so 1 is
        /// returned. If every row is reached and claimed it returns 0.
        /// </summary>
        private int GetFirstAwardAvailableIndex(ActivityData activityInfo, bool buyedPass)
        {
            GameLogic.PlayerSaveData save = ILRuntimeUtil.GetSaveData();
            var infos = allGrowFunds;
            for (int i = 0; i < infos.Count; i++)
            {
                var fund = infos[i];
                if (save.adventureLevel.Value.level >= fund.Level)
                {
                    // Claim keys use the row's level, as the cells do.
                    var freehas = activityInfo.GetCustomDataLong("free_" + fund.Level) > 0;
                    //首先看看免费奖励是否领取
                    if (!freehas)
                    {
                        return i;
                    }

                    //再看看特殊奖励是否领取
                    if (buyedPass)
                    {
                        var payhas = activityInfo.GetCustomDataLong("payed_" + fund.Level) > 0;
                        if (!payhas)
                        {
                            return i;
                        }
                    }
                }
                else
                {
                    return Mathf.Clamp(i - 1, 0, infos.Count - 1);
                }
            }

            return 0;
        }

        /// <summary>
        /// Leaves the rows untouched when no fund activity exists. isFirst and isLast mark the two
        /// ends of the list for the cells.
        /// </summary>
        void UpdateActivityData(List<UIGrowFundCellData> datas, bool buyPass)
        {
            GameLogic.PlayerSaveData save = ILRuntimeUtil.GetSaveData();
            if (save.TryGetActivity(ActivityType.TYPE_FUND, out var activityID, out var activityInfo,
                out var activity))
            {
                var level = save.adventureLevel.Value.level;
                for (int i = 0; i < datas.Count; i++)
                {
                    // Here the keys use the row's level, as the jump and the red dot do.
                    datas[i].freeGet = activityInfo.GetCustomDataLong("free_" + datas[i].level) > 0;
                    datas[i].payedGet = activityInfo.GetCustomDataLong("payed_" + datas[i].level) > 0;
                    datas[i].adventureLevel = level;
                    datas[i].activityID = activityID;
                    datas[i].isFirst = i == 0;
                    datas[i].isLast = i == datas.Count - 1;
                    datas[i].buyedPass = buyPass;
                }
            }
        }

        /// <summary>
        /// The lists are built only on the first call, and later calls keep them whatever awardID
        /// they pass. Rows keep config order.
        /// </summary>
        private static void InitAllGrowFundData(int awardID)
        {
            if (allGrowFunds == null)
            {
                allGrowFunds = new List<Activity_GrowFund>();
                scrollDatas = new List<UIGrowFundCellData>();
                var infos = Activity_GrowFundManager.Instance.GetAllItem();
                for (int i = 0; i < infos.Count; i++)
                {
                    var fund = infos[i];
                    if (fund.AwardID == awardID)
                    {
                        allGrowFunds.Add(fund);
                        UIGrowFundCellData data = new UIGrowFundCellData
                        {
                            level = fund.Level,
                            freeAwards = fund.FreeAwards,
                            freeHightlight = fund.FreeHightlight,
                            payedAwards = fund.PayedAwards,
                            payedHightlight = fund.PayedHightlight
                        };
                        scrollDatas.Add(data);
                    }
                }
            }
        }

        public bool CanShow()
        {
            // The visibility rule for the fund activity type is left to the shared helper.
            return MethodExtensionGlobal.CanShowOnUI(ActivityType.TYPE_FUND);
        }

        /// <summary>
        /// Returns 1 as soon as a reached row has an unclaimed free reward, or an unclaimed paid
        /// reward when the fund is bought. Otherwise it returns 0, including when no fund activity
        /// exists. The loop stops at the first row above the player's level, so rows after it are
        /// never checked.
        /// </summary>
        public static int GetRedDotNum()
        {
            GameLogic.PlayerSaveData save = ILRuntimeUtil.GetSaveData();
            if (save.TryGetActivity(ActivityType.TYPE_FUND, out var activityID, out var activityInfo,
                out var activity))
            {
                InitAllGrowFundData(activity.AwardID);
                var infos = allGrowFunds;
                bool buyPass = activityInfo.GetCustomDataLong("buyed_fund") > 0;
                for (int i = 0; i < infos.Count; i++)
                {
                    var fund = infos[i];
                    if (save.adventureLevel.Value.level >= fund.Level)
                    {
                        var freehas = activityInfo.GetCustomDataLong("free_" + fund.Level) > 0;
                        //首先看看免费奖励是否领取
                        if (!freehas)
                        {
                            return 1;
                        }
                        //再看看特殊奖励是否领取
                        if (buyPass)
                        {
                            var payhas = activityInfo.GetCustomDataLong("payed_" + fund.Level) > 0;
                            if (!payhas)
                            {
                                return 1;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return 0;
        }

        public static IObservable<Unit> GetNotification()
        {
            // Emits a Unit every three seconds, whether or not the save data changed.
            return (Observable.Interval(TimeSpan.FromSeconds(3)).AsUnitObservable());
        }
    } 
}
