/*
 * Lets the player pay diamonds to clear a resonance crystal slot's cooldown. Start binds the
 * controls and hides the panel. Show then records the slot ID, opens the panel and fills in the
 * diamond cost, the balance and the slot countdown. Confirm sends a clear-cooldown request for
 * that slot. On success it saves the returned items, calls the caller's afterConfirm and hides the
 * panel.
 */
using QuaviNor;
using QuaviNor.UI;
using GameLogic;
using HotfixProject.Component;
using HotfixProject.Table;
using I2.Loc;
using ILRuntimeMain;
using purchase;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CitrusNet = EvdeRex;

namespace HotfixProject.UI
{
    /// <summary>
    /// 悬晶插槽冷却时间跳过面板
    /// </summary>
    class UIResonanceCrystalCDSkipPanel : ComponentBase
    {
        

        // --- UI相关 --- 
        private Button quitBtn;
        private Button confirmBtn;
        private TextMeshProUGUI diamondCountText;
        private Text diamondCostDescText;
        private GameObject selfGameObj;      // 用于整体开关面板

        // --- 其他变量 ---
        public delegate void AfterConfirm();                 // 费用消耗后执行函数的委托
        /// <summary>
        /// Invoked after a successful clear with no null check, so the caller sets it before the
        /// player can confirm.
        /// </summary>
        public AfterConfirm afterConfirm;
        private int slotID;                          // 插槽ID

        private UIResonanceCrystalSlot slot;         // 插槽卡片

        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);

            Debug.Log("init");
            owner.AwakeCallback = OnAwake;
            owner.StartCallback = OnStart;
        }

        protected void OnAwake()
        {
            
        }

        protected void OnStart()
        {
            BindUI();
            // Binding happens in Start rather than Awake, so Show must not be called before Start
            // has run. The panel then starts hidden.
            OnClickQuit();
        }

        private void BindUI()
        {
            quitBtn = Owner.AssetReference.GetButton("QuitButtn");
            quitBtn.onClick.AddListener(OnClickQuit);

            confirmBtn = Owner.AssetReference.GetButton("ConfirmBtn");
            confirmBtn.onClick.AddListener(OnClickConfirm);

            selfGameObj = Owner.AssetReference.GetGameObj("SelfGameObj");

            diamondCountText = Owner.AssetReference.GetTMP("DiamondCountText");
            diamondCostDescText = Owner.AssetReference.GetText("DiamondCostDescText");
            slot = Owner.AssetReference.GetGameObj("Slot").GetComponent<UIResonanceCrystalSlot>();
        }

        /// <summary>
        /// 打开跳过面板，数据刷新
        /// </summary>
        /// <param name="slotID"></param>
        public void Show(int slotID)
        {
            this.slotID = slotID;
            selfGameObj.SetActive(true);
            RefreshUI();
        }

        /// <summary>
        /// 刷新面板数值
        /// </summary>
        public void RefreshUI()
        {
            // 钻石消耗
            diamondCostDescText.text = string.Format(LocalizationManager.GetTranslation("resonancecrystal_cd"), ResonanceParmManager.Instance.GetItem(1).Amount);
            // Both values come from row 1 of the resonance parameter table. With an amount of 50
            // the text reads 50/ followed by the formatted diamond balance.
            diamondCountText.text = string.Format("{0}/{1}", ResonanceParmManager.Instance.GetItem(1).Amount, GameLogic.GameManager.Instance.savedData.diamond.Value.ToCurrencyFormat());

            // 插槽状态刷新
            GameLogic.PlayerSaveData playerSaveData = ILRuntimeUtil.GetSaveData();
            // An unknown slot ID logs an error and leaves the slot card as it was, while the cost
            // texts above are still refreshed.
            if (playerSaveData.resonanceCrystal.slots.ContainsKey(slotID))
            {
                long cooldown = playerSaveData.resonanceCrystal.slots[slotID].cooldown;
                // The card is put in its cooldown state with the stored cooldown value.
                slot.Show(ResonanceCrystalSlotState.CD, cooldown);
            }
            else
            {
                Debug.LogError("希望跳过的插槽不存在");
            }
        }


        // --- UI 响应函数 -------

        public void OnClickQuit()
        {
             selfGameObj.SetActive(false);
        }

        public void OnClickConfirm()
        {
            PlayerRequestResonanceCrystalClearSlotCd reqData = new PlayerRequestResonanceCrystalClearSlotCd();
            reqData.slot = slotID;
            HotfixNetWorkManager.ResonanceCrystalClearSlotCdAsync(reqData, delegate (CitrusNet.Phobos.NetHead header, CallbackResonanceCrystalClearSlotCd reply) {
                if (header.Errno == 0)
                {
                    GameLogic.PlayerSaveData playerSaveData = ILRuntimeUtil.GetSaveData();
                    // The reply's remaining item counts are saved before afterConfirm runs, so the
                    // callback sees the updated save.
                    playerSaveData.SaveAllItemValue(reply.leftItems);
                    afterConfirm.Invoke();
                    OnClickQuit();
                }
                else
                {
                    // On a server error the panel stays open and nothing is saved.
                    Debug.Log("失败！服务器通信，确认消费跳过时间，刷新谐振数据");
                }
            });
        }
    } 
}
