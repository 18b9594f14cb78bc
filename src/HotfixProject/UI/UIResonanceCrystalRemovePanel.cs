/*
 * Asks the player to confirm taking the void artifact out of a resonance crystal slot. On Start
 * the panel binds its widgets and hides itself. Show(slotID) stores the slot, activates the panel
 * and draws that slot's saved artifact plus a lock countdown. Confirm sends a takeoff request for
 * the stored slot. When the reply's Errno is 0, afterConfirm runs and the panel hides again. Show
 * relies on BindUI having run, since selfGameObj and targetSlot are only assigned there.
 */
using System.Collections;
using System.Collections.Generic;
using EvdeRex.Phobos;
using QuaviNor;
using QuaviNor.UI;
using GameLogic;
using HotfixProject.Component;
using HotfixProject.Table;
using ILRuntimeMain;
using purchase;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{

    class UIResonanceCrystalRemovePanel :ComponentBase
    {
        int slotID;
        UIResonanceCrystalSlot targetSlot;
        TextMeshProUGUI timeText;
        Button quitBtn;
        Button confirmBtn;
        public delegate void AfterConfirm();
        public AfterConfirm afterConfirm;

        GameObject selfGameObj;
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
        
            // Binding comes before hiding because OnClickQuit uses selfGameObj, which BindUI
            // assigns.
            BindUI();
            OnClickQuit();

        }

        IEnumerator LateStart()
        {
            yield return 0;

            BindUI();

            OnClickQuit();
        }

        private void BindUI()
        {
            GameObject targetObj= Owner.AssetReference.GetGameObj("CoreSlot1");
            Debug.Log("CoreSlot:"+targetObj);
            targetSlot = targetObj.GetComponent<UIResonanceCrystalSlot>();

            timeText = Owner.AssetReference.GetTMP("TimeText");

            quitBtn = Owner.AssetReference.GetButton("QuitButtn");
            quitBtn.onClick.AddListener(OnClickQuit);

            confirmBtn = Owner.AssetReference.GetButton("ConfirmBtn");

            confirmBtn.onClick.AddListener(OnClickConfirm);

            selfGameObj =Owner.AssetReference.GetGameObj("SelfGameObj");
        }

        public void RefreshUI()
        {
            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            // slotID indexes the saved slot list directly and must be within its range. The slot
            // widget is forced into the Artifact state with that slot's artifact.
            targetSlot.Show(ResonanceCrystalSlotState.Artifact, saveData.resonanceCrystal.slots[slotID].voidArtifactId.GetVoidArtifactValueByID());

           
            // The lock time is the seconds value of lock-time row 1, wrapped in a TimeSpan so it
            // can be shown in countdown format.
            timeText.text = MethodExtensionGlobal.ToCDFormat(System.TimeSpan.FromSeconds(ResonanceLockTimeManager.Instance.GetItem(1).Second));
        }
        public void Show(int slotID)
        {
            this.slotID = slotID;
            selfGameObj.SetActive(true);
            RefreshUI();
        }

        public void OnClickQuit()
        {
            selfGameObj.SetActive(false);
        }
        public void OnClickConfirm()
        {
            HotfixNetWorkManager.ResonanceCrystalTakeoffVoidArtifactAsync(new PlayerRequestResonanceCrystalTakeoffVoidArtifact
            { 
                slot = slotID
            },
            (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    // afterConfirm is called without a null check, so the caller must assign it
                    // before a successful reply arrives.
                    afterConfirm();
                    OnClickQuit();
                }
                else {
                    Debug.Log("失败！" + "服务器通信，确认移除秘宝，刷新谐振数据");
                }
            }
            );
        }



    }
}
