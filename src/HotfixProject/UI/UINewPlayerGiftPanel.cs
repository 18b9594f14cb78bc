/*
 * Shows the new-player gift pack and lets the player buy it. Each time the panel is shown,
 * RefreshUI reads the saved shop info for the gift category and stops if the first item was
 * already bought. Otherwise it looks up the category, shelf and shop item in the tables, fills a
 * reusable list of unit displays and sets the price text. It caches the indices and ids it used.
 * The buy button passes them to the shop package popup and, on confirmation, to the server request
 * in PurchaseLogic, so the panel must have been shown before a purchase starts.
 */
using System.Collections.Generic;
using QuaviNor.Table;
using UnityEngine;
using QuaviNor;
using QuaviNor.UI;
using GameLogic;
using GameManager = GameLogic.GameManager;
using UnityEngine.UI;
using TMPro;
using EvdeRex.Phobos;
using QuaviNor.General;
using purchase;

namespace HotfixProject.UI
{
    public class UINewPlayerGiftPanel : PanelBase
    {
        PortraitUIMobileUnitDisplay template;
        Transform spawnRoot;
        TextMeshProUGUI display;
        Button buyButton;
        List<PortraitUIMobileUnitDisplay> spawned = new List<PortraitUIMobileUnitDisplay>();
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            GameObject templateGo = Owner.AssetReference.GetGameObj("template");
            // Each referenced object is looked up separately, and a missing one leaves its field
            // unset.
            if (templateGo)
                template = templateGo.GetComponent<PortraitUIMobileUnitDisplay>();
            templateGo = Owner.AssetReference.GetGameObj("spawnRoot");
            if (templateGo)
                spawnRoot = templateGo.transform;
            buyButton = Owner.AssetReference.GetButton("buyButton");
            display = Owner.AssetReference.GetTMP("display");
            if (buyButton)
                buyButton.onClick.AddListener(Purchase);
        }
        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            RefreshUI();
        }
        void RefreshUI()
        {
            var data = GameManager.Instance.savedData;
            // Hides every earlier display first, so an early return leaves nothing shown.
            foreach (var item in spawned)
            {
                item.gameObject.SetActive(false);
            }
            if (data.shopInfos.TryGetValue(GameConfig.NewGiftCategory, out var shopInfo))
            {
                // If item 0 was bought at least once, the refresh ends with nothing shown.
                if (GetBuyCount(shopInfo, 0) > 0) return;
                cacheShelfIndex = shopInfo.shelfIndex;
                cacheShopitemIndex = 0;
                // Reads the category at level 1, the same level PurchaseLogic sends.
                cacheCategory = ShopCategoryManager.Instance.GetItem(GameConfig.NewGiftCategory, 1);
                if (cacheCategory != null)
                {
                    int shelfId = cacheCategory.Shelves[shopInfo.shelfIndex];
                    var shelf = ShopShelfManager.Instance.GetItem(shelfId);
                    if (shelf != null)
                    {
                        int count = 0;
                        cacheShopItemID = shelf.ShopItem[cacheShopitemIndex];
                        cacheItem = ShopItemManager.Instance.GetItem(cacheShopItemID);
                        for (int i = 0; i < cacheItem.Items.Count; i++)
                        {
                            int itemId = cacheItem.Items[i];
                            Item item = ItemManager.Instance.GetItem(itemId);
                            if (item != null)
                            {
                                var tmplt = template.GetOne(ref count, spawned, spawnRoot);
                                tmplt.RefreshUI(item, cacheItem.ItemsNum[i]);
                                // Highlight may be shorter than Items; an index past its end gets
                                // no highlight.
                                if (cacheItem.Highlight.Count > i && cacheItem.Highlight[i])
                                    tmplt.SetHighLight();
                            }
                        }
                        display.text = cacheItem.Price.GetCurrencyDisPlay();
                    }
                }
            }
        }
        /// <summary>
        /// Returns how many times the shop item at index was bought, or 0 when there is no buy
        /// record or no entry for that index.
        /// </summary>
        public int GetBuyCount(purchase.ShopInfo info, int index)
        {
            int buyCount = 0;
            if (info.buyCount != null &&
                info.buyCount.TryGetValue(index, out int count))
                buyCount = count;
            return buyCount;
        }
        void Purchase()
        {
            ManagerBase<PortailtHallUIManager>.instance.ShowShopItemPackage(cacheCategory, cacheShopitemIndex, cacheItem, 0, 1, () =>
            {
                PurchaseLogic();
            },true);
        }
        /// <summary>
        /// Set by RefreshUI and read by Purchase and PurchaseLogic; they describe the shop item
        /// shown last.
        /// </summary>
        int cacheShelfIndex;
        int cacheShopitemIndex;
        int cacheShopItemID;
        ShopCategory cacheCategory;
        ShopItem cacheItem;
        void PurchaseLogic()
        {
            // Pay-step reports mark the busy, callback, finish and exception stages, each tagged
            // with the shop item id.
            ServiceNetworkManager.Instance.SendPayStep(PayStep.shop_busy, $"shop_item.{cacheShopItemID}");
            HotfixNetWorkManager.BuyShopItemAsync(new PlayerRequestBuyShopItem()
            {
                shopID = GameConfig.NewGiftCategory,
                level = 1,
                shelfIndex = cacheShelfIndex,
                shopItemIndex = cacheShopitemIndex,
                shopItemID = cacheShopItemID
            }, (header, reply) =>
            {
                // Errno 0 means the server accepted the request. The reply's product then goes to
                // PurchaseIfNeed, whose callback reports the finish step, calls Back(false) and
                // passes the second reply to OnBuySucceed.
                if (header.Errno == 0)
                {
                    ServiceNetworkManager.Instance.SendPayStep(PayStep.shop_callback, $"shop_item.{cacheShopItemID}");
                    reply.PurchaseIfNeed(reply.product, reply2 =>
                    {
                        ServiceNetworkManager.Instance.SendPayStep(PayStep.shop_finish, $"shop_item.{cacheShopItemID}");
                        ManagerBase<PortailtHallUIManager>.instance.Back(false);
                        PortraitUIMobileShopSlot.OnBuySucceed(reply2);
                    });
                }
                else
                {
                    ServiceNetworkManager.Instance.SendPayStep(PayStep.shop_exception, $"shop_item.{cacheShopItemID}");
                }
            });
        }
    }
}
