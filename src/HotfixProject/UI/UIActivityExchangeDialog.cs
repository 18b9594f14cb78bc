/*
 * Quantity picker for an exchange. OnWindowShow reads itemId, num, costId, costNumPerItem and
 * limit from the init data as ints, plus an optional Action<int> callback. RefreshUI then sets up
 * the slider, the +/- buttons, the count text and the cost display. The slider value is the
 * quantity, bounded by what the balance can pay for and by the limit. Pressing exchange closes the
 * dialog and passes the current quantity to the callback; without a callback the button does
 * nothing.
 */
using System;
using QuaviNor;
using QuaviNor.General;
using QuaviNor.UI;
using ILRuntimeMain;
using purchase;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace HotfixProject.UI
{
    public class UIActivityExchangeDialog : PanelBase
    {
        public PortraitUIMobileUnitDisplay unitDisplay;
        public PortraitUIMobileSimpleAsset costAsset;
        public PortraitUIMobileGrayButton exchangeBtn;
        
        public Slider itemNumberSlider;
        public Button itemReduceButton;
        public Button itemAddButton;
        
        public TextMeshProUGUI exchangeCountText;
        
        private int exchangeNumber;
        private int maxExchangeNumber;
        private Action<int> callback;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
        }
        protected void OnAwake()
        {
            unitDisplay = Owner.AssetReference.GetGameObj("unitDisplay").GetComponent<PortraitUIMobileUnitDisplay>();
            costAsset = Owner.AssetReference.GetGameObj("costAsset").GetComponent<PortraitUIMobileSimpleAsset>();
            exchangeBtn = Owner.AssetReference.GetGameObj("exchangeBtn").GetComponent<PortraitUIMobileGrayButton>();
            
            itemReduceButton = Owner.AssetReference.GetButton("itemReduceButton");
            itemAddButton = Owner.AssetReference.GetButton("itemAddButton");
            itemNumberSlider = Owner.AssetReference.GetGameObj("itemNumberSlider").GetComponent<Slider>();
            exchangeCountText = Owner.AssetReference.GetTMP("exchangeCountText");
        }
        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            // Each value is unboxed directly to int, so a boxed long or any other type here throws
            // InvalidCastException.
            int itemId = (int)Owner.InitedData["itemId"];
            int num = (int)Owner.InitedData["num"];
            int costId = (int)Owner.InitedData["costId"];
            int costNumPerItem = (int)Owner.InitedData["costNumPerItem"];
            int limit = (int)Owner.InitedData["limit"];
            Action<int> callback = null;
            if (Owner.InitedData.ContainsKey("callback"))
            {
                callback = (Action<int>)Owner.InitedData["callback"];
            }
            RefreshUI(itemId, num, costId, costNumPerItem, limit, callback);
        }

        void RefreshUI(int itemId, int num, int costId, int costNumPerItem, int limit, Action<int> callback)
        {
            var saveData = ILRuntimeUtil.GetSaveData();
            var money = saveData.GetItemNum(costId);
            unitDisplay.RefreshUI(itemId, num, true);
            this.callback = callback;
            // -1 stands for no limit, so only the balance bounds the quantity.
            if (limit == -1)
            {
                limit = int.MaxValue;
            }
            // Example: balance 230, price 50, limit 3 gives min(4, 3) = 3, since the division
            // truncates. A costNumPerItem of 0 throws DivideByZeroException.
            maxExchangeNumber = Math.Min((int)(money / costNumPerItem), limit);
            // The quantity starts at the largest affordable amount.
            exchangeNumber = maxExchangeNumber;
            // Old listeners are dropped before the value is set, so that assignment does not run a
            // handler left over from an earlier opening.
            itemNumberSlider.onValueChanged.RemoveAllListeners();
            itemNumberSlider.minValue = 0;
            itemNumberSlider.maxValue = maxExchangeNumber;
            itemNumberSlider.value = exchangeNumber;
            exchangeBtn.SetGray(maxExchangeNumber < 1);
            // A value of zero snaps back to 1, which re-enters this handler with 1. The quantity
            // therefore stays at least 1 whenever the maximum allows it, and text and cost update
            // only for non-zero values.
            itemNumberSlider.onValueChanged.AddListener((value) =>
            {
                if (value == 0)
                {
                    itemNumberSlider.value = 1;
                }
                else
                {
                    exchangeNumber = (int) value;

                    exchangeCountText.text = $"{exchangeNumber}/{maxExchangeNumber}";
                    costAsset.RefreshUI(costId, exchangeNumber * costNumPerItem);
                    exchangeBtn.SetGray(value < 1);
                }
            });
            // Set here once because the slider value was assigned before this listener was
            // attached.
            exchangeCountText.text = $"{exchangeNumber}/{maxExchangeNumber}";
            costAsset.RefreshUI(costId, exchangeNumber * costNumPerItem);

            itemAddButton.onClick.RemoveAllListeners();
            itemAddButton.onClick.AddListener(()=>
            {
                // The buttons step by one within 1..maxExchangeNumber, and the slider handler then
                // updates the text and cost.
                if (itemNumberSlider.value < maxExchangeNumber)
                    itemNumberSlider.value++;
            });
            itemReduceButton.onClick.RemoveAllListeners();
            itemReduceButton.onClick.AddListener(()=>
            {
                if (itemNumberSlider.value > 1)
                    itemNumberSlider.value--;
            });
            
            exchangeBtn.button.onClick.RemoveAllListeners();
            exchangeBtn.button.onClick.AddListener(DoExchange);
        }

        private void DoExchange()
        {
            var num = exchangeNumber;
            if (callback != null)
            {
                // Closes the dialog first, so the callback runs after the window is dismissed.
                Owner.window.OnBtnBack();
                callback.Invoke(num);
            }
        }
    }
}
