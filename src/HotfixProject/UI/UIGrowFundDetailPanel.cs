/*
 * Builds the grow fund purchase panel and runs its purchase. On awake it binds the buy button and
 * price label, shows the price of config row 1, and fills reward slots with the paid rewards of
 * every fund row for the current fund activity, summed per item ID. Clicking buy sends a server
 * request for that activity and reports pay steps along the way. It then passes the reply's
 * product to PurchaseIfNeed, whose callback writes the returned activity data and items into the
 * save and closes the window one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvdeRex.Phobos;
using QuaviNor;
using QuaviNor.Table;
using QuaviNor.UI;
using GameLogic;
using HotfixProject.Component;
using ILRuntimeMain;
using purchase;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIGrowFundDetailPanel : PanelBase
    {
        /// <summary>
        /// 资源base
        /// </summary>
        private PortraitUIMobileUnitDisplay displayBase;
        
        /// <summary>
        /// 按钮组
        /// </summary>
        private PortraitUIMobileBuyButton priceLabel;
        private Button buyBtn;//购买按钮

        //资源列表
        private List<PortraitUIMobileUnitDisplay> allSlots;


        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            // Setup waits for the owner's awake callback, so the asset references below are looked
            // up only then.
            owner.AwakeCallback = OnAwake;
        }

        protected void OnAwake()
        {
            //组件
            buyBtn = Owner.AssetReference.GetButton("buy");
            priceLabel = Owner.AssetReference.GetGameObj("price_label").GetComponent<PortraitUIMobileBuyButton>();
            displayBase = Owner.AssetReference.GetUniyDisplay("reward_1");
            allSlots = new List<PortraitUIMobileUnitDisplay>();
            // The prefab's own slot is slot 0 and serves as the clone template for extra slots.
            allSlots.Add(displayBase);

            buyBtn.onClick.AddListener(OnBuyClick);

            //添加数据
            priceLabel.RefreshUI(Activity_GrowFundConfigManager.Instance.GetItem(1).PriceID);//添加价格数据

            //======添加slot坑======
            Dictionary<int, long> globalitemsfund = new Dictionary<int, long>();
            GameLogic.PlayerSaveData savedata = ILRuntimeUtil.GetSaveData();
            // With no fund activity the dictionary stays empty, so every slot, the template
            // included, is hidden below.
            if (savedata.TryGetActivity(ActivityType.TYPE_FUND, out var activityID, out var activityInfo,
                out var activity))
            {
                List<Activity_GrowFund> items = Activity_GrowFundManager.Instance.GetAllItem();
                for (int i = 0; i < items.Count; i++)
                {
                    Activity_GrowFund item = items[i];
                    if (item.AwardID == activity.AwardID)
                    {
                        for (int j = 0; j < item.PayedAwards.Count; j++)
                        {
                            // TryGetValue leaves sum at 0 for a new ID, so rows paying ID 5 x10,
                            // then ID 5 x20 and ID 7 x1, end as {5: 30, 7: 1}.
                            globalitemsfund.TryGetValue(item.PayedAwards[j].ID, out var sum);
                            globalitemsfund[item.PayedAwards[j].ID] = item.PayedAwards[j].Num + sum;
                        }
                    }
                }
            }

            var specialitems = globalitemsfund.Count;
            // This is negative when slots already outnumber the items, and then no clones are
            // made. With two items and one slot, one clone is added under the template's parent.
            int missingSlots = specialitems - allSlots.Count;
            for (var i = 0; i < missingSlots; i++)
            {
                GameObject cj = Object.Instantiate(displayBase.gameObject, displayBase.transform.parent);
                allSlots.Add(cj.GetComponent<PortraitUIMobileUnitDisplay>());
            }
            // Slot order follows the dictionary's key enumeration order.
            int[] specialitemskey = globalitemsfund.Keys.ToArray();

            for (int i = 0; i < allSlots.Count; i++)
            {
                if (i < specialitemskey.Length)
                {
                    allSlots[i].gameObject.SetActive(true);
                    int key = specialitemskey[i];
                    allSlots[i].RefreshUI(key, globalitemsfund[key], false, null);
                }
                else
                {
                    allSlots[i].gameObject.SetActive(false);
                }
            }
        }

        private void OnBuyClick()
        {
            //添加通行证ID
            GameLogic.PlayerSaveData savedata = ILRuntimeUtil.GetSaveData();
            int activityID = 0;

            if (savedata.TryGetActivity(ActivityType.TYPE_FUND, out activityID, out var activityInfo,
                out var activity))
            {
                Price price =
                    PriceManager.Instance.GetItem(Activity_GrowFundConfigManager.Instance.GetItem(1).PriceID);
                // This Money flag is passed with every pay-step report of this purchase.
                var usermb = price.CurrencyType == CurrencyType.Money;
                // Step 1 is reported before the server request. Step 2 follows a successful reply,
                // step 5 the completed purchase, and step 1000 a server error.
                QuaviNor.ServiceNetworkManager.Instance.SendPayStep(PayStep.PAY_STEP_1, "grow_fund", null,
                    usermb);
                var request = new PlayerRequestBuyActivityGrowFund
                {
                    activityID = activityID
                };
                HotfixNetWorkManager.BuyActivityGrowFundAsync(request,
                    (NetHead header, CallbackBuyActivityGrowFund reply) =>
                    {
                        if (header.Errno == 0)
                        {
                            QuaviNor.ServiceNetworkManager.Instance.SendPayStep(PayStep.PAY_STEP_2, "grow_fund",
                                null, usermb);
                            // The callback stores the reply's activity data under the activityID
                            // captured above and saves the returned item counts before closing.
                            reply.PurchaseIfNeed(
                                reply.product, (reply2) =>
                                {
                                    QuaviNor.ServiceNetworkManager.Instance.SendPayStep(PayStep.PAY_STEP_5,
                                        "grow_fund", null, usermb);
                                    GameLogic.PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
                                    saveData.activityInfo[activityID] = reply2.activityData;
                                    saveData.SaveAllItemValue(reply2.leftItems);
                                    StartCoroutine(DelayClose());
                                });
                        }
                        else
                        {
                            QuaviNor.ServiceNetworkManager.Instance.SendPayStep(PayStep.PAY_STEP_1000, "grow_fund",
                                null, usermb);
                        }
                    });
            }
        }

        private IEnumerator DelayClose()
        {
            // Yielding 0 waits one frame, so the window goes back only after the purchase callback
            // has returned.
            yield return 0;
            Owner.window.OnBtnBack();
        }
    } 
}
