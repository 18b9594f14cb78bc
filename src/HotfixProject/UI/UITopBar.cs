/*
 * Runs the top bar. Init publishes the instance through a static field, caches optional children
 * from the host's asset references, wires the stamina, currency and settings buttons, refreshes
 * the stamina label and listens for "showTopAndSide". That message shows or hides the bar through
 * its CanvasGroup, and when shown it also refreshes the verified bar, the ad-stamina hint and the
 * label. OnDestroy, set as the host's destroy callback, removes the listener.
 */
using QuaviNor.UI;
using HotfixProject.Component;
using ILRuntimeMain;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using QuaviNor;
using GameLogic;
using pbs;
using System;
using System.Collections.Generic;
using apps_core;
using QuaviNor.General;

namespace HotfixProject.UI
{
    public class UITopBar : ComponentBase
    {
        PortraitUIMobilePlayerNameAndAvtar nameAndAvtar;
        TextMeshProUGUI staminaLabel;
        CanvasGroup canvasGroup;
        public Transform casTarget;
        public Transform diamondTarget;
        public Transform staminaTarget;
        public Transform expTarget;
        public PortraitUIMobileVerifiedBar verifiedBar;
        /// <summary>
        /// Points at the most recently initialized bar; a later Init replaces it, and nothing here
        /// clears it on destroy.
        /// </summary>
        public static UITopBar instance;
        GameObject staminaHint;

        /// <summary>
        /// Changes only when a "showTopAndSide" message arrives, so it is false until the first
        /// one.
        /// </summary>
        public bool IsVisible
        {
            get;
            private set;
        }
        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            instance = this;
            // Set here so that ComponentManager.Clear or the host's destroy path removes the
            // message listener added below.
            Owner.DestroyCallback = OnDestroy;
            GameObject npName = Owner.AssetReference.GetGameObj("nameAndAvatar");
            if (npName)
            {
                nameAndAvtar = npName.GetComponent<PortraitUIMobilePlayerNameAndAvtar>();
            }
            var realName = Owner.AssetReference.GetGameObj("realNameBar");
            if (realName)
                verifiedBar = realName.GetComponent<PortraitUIMobileVerifiedBar>();

            if (nameAndAvtar)
                nameAndAvtar.UpdateNameAndAvtar();
            AddButtonFunctions();
            staminaLabel = Owner.AssetReference.GetTMP("staminaLabel");
            var cg = Owner.AssetReference.GetGameObj("canvasGroup");
            if (cg)
                canvasGroup = cg.GetComponent<CanvasGroup>();
            var cas = Owner.AssetReference.GetGameObj("cassetteTarget");
            if (cas)
                casTarget = cas.transform;
            var dia = Owner.AssetReference.GetGameObj("diamondTarget");
            if (dia)
                diamondTarget = dia.transform;
            var st = Owner.AssetReference.GetGameObj("staminaTarget");
            if (st)
                staminaTarget = st.transform;
            var exp = Owner.AssetReference.GetGameObj("expTarget");
            if (exp)
                expTarget = exp.transform;
            staminaHint = Owner.AssetReference.GetGameObj("staminaHintNode");

            ILRuntimeMessager.AddListener("showTopAndSide", OnAcceptShow);

            RefreshUI();
        }

        void AddButtonFunctions()
        {
            Button staminaButton = Owner.AssetReference.GetButton("staminaButton");
            if (staminaButton)
            {
                staminaButton.onClick.AddListener(() => { ManagerBase<PortailtHallUIManager>.instance.ShowStaminna(true); });
            }
            var casButton = Owner.AssetReference.GetButton("casButton");
            if (casButton)
            {
                casButton.onClick.AddListener(() =>
                { ManagerBase<PortailtHallUIManager>.instance.LevelMapShowShopPanel(ShopJumpType.CASSETTE); });
            }
            var diamondButton = Owner.AssetReference.GetButton("diamondButton");
            if (diamondButton)
            {
                diamondButton.onClick.AddListener(() =>
                { ManagerBase<PortailtHallUIManager>.instance.LevelMapShowShopPanel(ShopJumpType.DIAMOND); });
            }

            var settingButton = Owner.AssetReference.GetButton("settingButton");
            if (settingButton)
                settingButton.onClick.AddListener(() =>
                {
                    // Settings open through the hall manager outside a game and through the
                    // in-game manager during one.
                    if (!QuaviNor.GameManager.Instance.IsInGame())
                    {
                        ManagerBase<PortailtHallUIManager>.instance.ShowSetting();
                    }
                    else
                    {
                        ManagerBase<InGameUIManager>.instance.ShowSetting(true);
                    }
                });
        }
        void DoOnShow()
        {
            // The verified bar refreshes only on official builds or on the single channel name
            // checked here.
            if (PlatformManager.Instance.isOfficial() || PlatformManager.Instance.GetChannelName().Equals("huawei"))
            {
                var save = ILRuntimeUtil.GetSaveData();
                if (verifiedBar)
                {
                    verifiedBar.RefreshByTime(save.localRealNameAuthData.Value);
                }
            }

            if (staminaHint)
            {
                var gainCount = StaminaManager.Instance.StaminaAwardByAd;
                // The hint shows only while ad stamina gains remain and NextADLeftTime isn't above
                // zero. With ADGainMaxTime 5 and StaminaAwardByAd 3 the remainder is 2, so a
                // NextADLeftTime of 0 shows the hint and a NextADLeftTime of 30 hides it.
                staminaHint.SetActive(StaminaManager.Instance.StaminaConfig.ADGainMaxTime - gainCount > 0 &&
                                      !(StaminaManager.Instance.NextADLeftTime > 0));
            }

            RefreshUI();
        }
        void OnAcceptShow(Dictionary<string, object> para)
        {
            // A payload without a bool "show" entry is ignored.
            if (para.TryGetValue("show", out var objVal) && objVal is bool boolVal)
            {
                // Requires the canvasGroup found in Init. Alpha 0 hides the bar, and setting
                // blocksRaycasts to false lets touches pass through while it is hidden.
                canvasGroup.alpha = boolVal ? 1 : 0;
                canvasGroup.blocksRaycasts = boolVal;
                IsVisible = boolVal;
                if (boolVal)
                    DoOnShow();
            }
        }

        /// <summary>
        /// 销毁回调
        /// </summary>
        protected void OnDestroy()
        {
            ILRuntimeMessager.RemoveListener("showTopAndSide", OnAcceptShow);
        }

        void RefreshUI()
        {
            if (staminaLabel)
                staminaLabel.text = string.Format("{0}/{1}", StaminaManager.Instance.Stamina,
                StaminaManager.Instance.MaxStamina);
        }

        
    }
}
