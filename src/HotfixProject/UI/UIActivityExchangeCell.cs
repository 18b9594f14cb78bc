/*
 * Renders one row of an activity exchange list. OnAwake caches the cell's widgets and the two
 * price colours. OnUpdateContent then takes a UIActivityExchangeCellData and the player's saved
 * item count, and fills in the price, remaining count, currency icon and award icons. The cell
 * keeps the last data it was given, so OnExchangeClick can reread the balance, show a hint when
 * the exchange is blocked, or otherwise open the exchange dialog with a callback. That callback
 * sends the exchange request and, on success, stores the received items and the returned activity
 * data in the save data.
 */
using System;
using System.Collections.Generic;
using EvdeRex.Phobos;
using GameLogic;
using QuaviNor.Table;
using QuaviNor.UI;
using ILRuntimeMain;
using purchase;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace HotfixProject.UI
{
    public class UIActivityExchangeCell : UIGridViewCellBase
    {
        private TextMeshProUGUI moneyCost;
        private Image moneyImg;
        private TextMeshProUGUI exchangeTimes;
        private PortraitUIMobileGrayButton exchangeBtn;
        private PortraitUIMobileUnitDisplay displayObj;

        private Color greenColor;
        private Color redColor;

        /// <summary>
        /// Pool of award widgets. It starts with the template displayObj and grows in
        /// OnUpdateContent but never shrinks, so surplus entries are hidden rather than destroyed.
        /// </summary>
        private List<PortraitUIMobileUnitDisplay> displays;

        private UIActivityExchangeCellData cellData;
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            // Widget lookups are deferred to the awake callback, so every field stays null until
            // then.
            owner.AwakeCallback = OnAwake;
        }
        protected void OnAwake()
        {
            moneyCost = Owner.AssetReference.GetTMP("moneyCost");
            moneyImg = Owner.AssetReference.GetImage("moneyImg");
            exchangeTimes = Owner.AssetReference.GetTMP("exchangeTimes");
            displayObj = Owner.AssetReference.GetGameObj("displayObj").GetComponent<PortraitUIMobileUnitDisplay>();
            exchangeBtn = Owner.AssetReference.GetGameObj("exchangeBtn").GetComponent<PortraitUIMobileGrayButton>();
            // Colour params must be six hex digits with no leading '#', because Hex6ToColor parses
            // fixed two-character slices.
            var greenStr = Owner.AssetReference.GetParam("greenColor");
            
            greenColor = Hex6ToColor(greenStr);
            var redStr = Owner.AssetReference.GetParam("redColor");
            redColor = Hex6ToColor(redStr);

            displays = new List<PortraitUIMobileUnitDisplay>();
            if (displayObj != null)
            {
                displays.Add(displayObj);
            }
        }

        /// <summary>
        /// Reads the first six characters as RRGGBB, so "FF8000" gives (1, 0.502, 0) with alpha 1.
        /// A string shorter than six characters makes Substring throw ArgumentOutOfRangeException,
        /// and non-hex digits make byte.Parse throw FormatException.
        /// </summary>
        public Color Hex6ToColor(string hex)
        {
            byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
    
            // Normalize to 0.0 - 1.0 range
            float normalizedR = r / 255.0f;
            float normalizedG = g / 255.0f;
            float normalizedB = b / 255.0f;
    
            return new Color(normalizedR, normalizedG, normalizedB);
        }
        
        protected override void OnUpdateContent(ICellItemData baseCellData)
        {
            // Kept in a field because OnExchangeClick reads it later; data of another type leaves
            // it null.
            cellData = baseCellData as UIActivityExchangeCellData;
            
            var money = ILRuntimeUtil.GetSaveData().GetItemNum(cellData.moneyId);
            var itemInfo = ItemManager.Instance.GetItem(cellData.moneyId);
            moneyCost.text = cellData.moneyCost.ToString();
            
            // Red when the balance cannot pay for one exchange, e.g. holding 40 against a cost of
            // 50.
            moneyCost.color = money < cellData.moneyCost ? redColor : greenColor;

            // A negative exchangeTimes means no limit; zero and above are shown as the remaining
            // count.
            string timesStr = cellData.exchangeTimes >= 0 ? string.Format(LocalizationManager.GetTranslation("UI_Activity_Exchange_Times"), cellData.exchangeTimes) : LocalizationManager.GetTranslation("UI_Activity_Exchange_Unlimit");
            exchangeTimes.text = timesStr;
            
            if (itemInfo != null)
            {
                moneyImg.sprite = itemInfo.GetSprite();
            }
            
            // Runs to the larger of award count and pool size. With 3 awards and a pool of 1,
            // passes 1 and 2 each clone displayObj under the same parent. With 1 award and a pool
            // of 3, entries 1 and 2 are hidden.
            for (int i = 0; i < Math.Max(cellData.exchangeAwards.Count, displays.Count); ++ i)
            {
                PortraitUIMobileUnitDisplay display;
                // At most one entry is added per pass, so i reaches displays.Count only by
                // equality and never exceeds it.
                if (i == displays.Count)
                {
                    var instance = GameObject.Instantiate(displayObj.gameObject, displayObj.transform.parent);
                    var comp = instance.GetComponent<PortraitUIMobileUnitDisplay>();
                    displays.Add(comp);
                }

                display = displays[i];
                display.gameObject.SetActive(i < cellData.exchangeAwards.Count);
                if (i < cellData.exchangeAwards.Count)
                {
                    ItemNumPair info = cellData.exchangeAwards[i];
                    display.RefreshUI(info.ID, info.Num, false);
                }
            }
            
            // Cleared first because cells are reused for different rows, and handlers would
            // otherwise stack up.
            exchangeBtn.button.onClick.RemoveAllListeners();
            exchangeBtn.button.onClick.AddListener(OnExchangeClick);
            // Gray when no exchanges remain or the balance is short; the click handler still
            // checks both conditions itself.
            exchangeBtn.SetGray(cellData.exchangeTimes == 0 || money < cellData.moneyCost);
        }

        private void OnExchangeClick()
        {
            // The balance is read again at click time, since it may have changed after the cell
            // was drawn.
            var money = ILRuntimeUtil.GetSaveData().GetItemNum(cellData.moneyId);
            if (cellData.exchangeTimes == 0)
            {
                UIManager.Instance.commonHint.ShowHint(LocalizationManager.GetTranslation("Network_Error_E_PlayerRequestReachMaxCount"));
                return;
            }
            
            if (money < cellData.moneyCost)
            {
                UIManager.Instance.commonHint.ShowHint(LocalizationManager.GetTranslation("Notice_Error_No_Enough_ItemMoney"));
                return;
            }
            
            var param = new Dictionary<string, object>();
            // Only the first award is passed to the dialog, which reads every value as an int.
            param["itemId"] = cellData.exchangeAwards[0].ID;
            param["num"] = (int)cellData.exchangeAwards[0].Num;
            param["costId"] = cellData.moneyId;
            param["costNumPerItem"] = (int)cellData.moneyCost;
            // A negative limit is passed through as is; the dialog treats -1 as no limit.
            param["limit"] = cellData.exchangeTimes;

            // The dialog invokes this with the chosen quantity after closing itself.
            Action<int> callback = (num) =>
            {
                var msg = new PlayerRequestActivityExchangeGetAward
                {
                    activityID = cellData.activityId,
                    id = cellData.slotId,
                    num = num,
                };
                HotfixNetWorkManager.ActivityExchangeGetAwardAsync(msg, (header, reply) =>
                {
                    // Only on Errno 0 are the items granted and the stored activity data replaced
                    // with the server's copy; on any other errno nothing changes here.
                    if (header.Errno == 0)
                    {
                        PlayerSaveData playInfo = ILRuntimeUtil.GetSaveData();
                        playInfo.SaveGetItems(reply.getItems, true, true);
                        playInfo.activityInfo[cellData.activityId] = reply.activityData;
                    }
                });
            };
            param["callback"] = callback;
            
            ILRuntimeUtil.OpenPanel("MP_Activity_RedHeart_Exchange_Dialog", param);
        }
    }
}
