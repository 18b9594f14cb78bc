/*
 * Draws one resonance crystal slot in one of four states: Lock, Empty, Artifact or CD. Each state
 * has its own child object, and exactly the matching one is active. Awake binds those objects.
 * Show with a VoidArtifactValue fills the artifact display through coreSlot. Show with a long
 * stores a cooldown end time and renders the time left. While the slot is in CD, every update
 * recomputes the remaining time against server time. When the time runs out, the slot switches
 * itself to Empty, which ends the countdown. Show must not run before Awake has bound the objects.
 */
using QuaviNor;
using QuaviNor.UI;
using HotfixProject.Component;
using ILRuntimeMain;
using QuaviNor.Table;
using purchase;
using TMPro;
using UnityEngine;

namespace HotfixProject.UI
{
    class UIResonanceCrystalSlot : ComponentBase
    {
        //状态表示
        public ResonanceCrystalSlotState slotState;

        VoidArtifactValue artifact;

        GameObject lockGameObj;

        GameObject emptyGameObj;

        GameObject artifactGameObj;

        GameObject cdGameObj;

        TextMeshProUGUI cdTimeText;

        /// <summary>
        /// End of the cooldown, kept in the server UTC form that ServerUTCTimeToLocalTime converts.
        /// It is set only by RefreshCDTime.
        /// </summary>
        long cd;

        PortraitUIMobileUnitDisplay coreSlot;
        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = OnAwake;
            owner.StartCallback = OnStart;
            owner.UpdateCallback = OnUpdate;
        }

        protected void OnAwake()
        {
            BindUI();
        }
        protected void OnStart()
        {


        }
        private void BindUI()
        {
            lockGameObj = Owner.AssetReference.GetGameObj("LockGameObj");
            emptyGameObj = Owner.AssetReference.GetGameObj("EmptyGameObj");
            artifactGameObj = Owner.AssetReference.GetGameObj("ArtifactGameObj");
            cdGameObj = Owner.AssetReference.GetGameObj("CDGameObj");
            cdTimeText = Owner.AssetReference.GetTMP("CDTimeText");

            coreSlot= Owner.AssetReference.GetGameObj("CoreSlot").GetComponent<PortraitUIMobileUnitDisplay>();
        }

        //一共有四个状态
        public void Show(ResonanceCrystalSlotState state, VoidArtifactValue voidArtifactValue = default)
        {
            slotState = state;
            // For any value outside the four states, all four objects end up hidden.
            lockGameObj.SetActive(slotState == ResonanceCrystalSlotState.Lock);
            emptyGameObj.SetActive(slotState == ResonanceCrystalSlotState.Empty);
            artifactGameObj.SetActive(slotState == ResonanceCrystalSlotState.Artifact);
            cdGameObj.SetActive(slotState == ResonanceCrystalSlotState.CD);
            switch (slotState)
            {
                case ResonanceCrystalSlotState.Artifact:
                    // Only the Artifact state uses voidArtifactValue, so the other states can be
                    // shown with the default argument.
                    RefreshUI(voidArtifactValue);
                    break;
                case ResonanceCrystalSlotState.CD:
                    break;
                case ResonanceCrystalSlotState.Empty:
                    break;
                case ResonanceCrystalSlotState.Lock:
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Only the CD case reads cd. Entering CD through the other overload leaves the stored cd
        /// unchanged, and the countdown then uses the last value stored here.
        /// </summary>
        public void Show(ResonanceCrystalSlotState state, long cd)
        {
            slotState = state;
            lockGameObj.SetActive(slotState == ResonanceCrystalSlotState.Lock);
            emptyGameObj.SetActive(slotState == ResonanceCrystalSlotState.Empty);
            artifactGameObj.SetActive(slotState == ResonanceCrystalSlotState.Artifact);
            cdGameObj.SetActive(slotState == ResonanceCrystalSlotState.CD);

            switch (slotState)
            {
                case ResonanceCrystalSlotState.Artifact:
                    break;
                case ResonanceCrystalSlotState.CD:
                    RefreshCDTime(cd);
                    break;
                case ResonanceCrystalSlotState.Empty:
                    break;
                case ResonanceCrystalSlotState.Lock:
                    break;
                default:
                    break;

            }
        }

        protected void OnUpdate(float deltaTime)
        {
            if (slotState == ResonanceCrystalSlotState.CD)
            {
                // The result is a TimeSpan whose tick count goes to ToCDFormat. For example, an
                // end time 90 seconds after the current server time gives 90 seconds of ticks,
                // which is shown. Once it reaches zero or below, Show(Empty) changes slotState, so
                // later updates skip this block.
                var duration = MethodExtensionGlobal.ServerUTCTimeToLocalTime(cd) - ServerTimeManager.Instance.CurrentServerTime;
                if (duration.Ticks > 0)
                    cdTimeText.text = (duration.Ticks).ToCDFormat();
                else
                {
                    Show(ResonanceCrystalSlotState.Empty);
                }
            }
        }


        public void RefreshCDTime(long cd)
        {
            this.cd = cd;
            // Repeats OnUpdate's computation so the text is correct at once instead of one frame
            // later. An end time already in the past sends the slot straight to Empty.
            var duration = MethodExtensionGlobal.ServerUTCTimeToLocalTime(cd) - ServerTimeManager.Instance.CurrentServerTime;
            if (duration.Ticks > 0)
                cdTimeText.text = (duration.Ticks).ToCDFormat();
            else
            {
                Show(ResonanceCrystalSlotState.Empty);
            }
        }

        public void RefreshUI(Item item, int count,bool onlyDisplay = false)
        {
            // Passes the caller's onlyDisplay flag through; the final argument is always null
            // here.
            coreSlot.RefreshUI(item,count,onlyDisplay,null);
        }

        public void RefreshUI(VoidArtifactValue artifact)
        {
            this.artifact = artifact;
            // Keeps the artifact and shows it with count 0 and onlyDisplay set to true.
            coreSlot.RefreshUI(artifact,0, true,null);
        }


    }
}
