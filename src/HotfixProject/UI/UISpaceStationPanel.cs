/*
 * Drives the space station panel. Init only hooks the host's awake and destroy callbacks, and the
 * awake callback OnInit wires the buttons to their screens and subscribes to the messages that
 * open the club or crystal views. OnDestroy unsubscribes those same handlers. Showing the panel
 * records a click, marks its red-dot node and switches the bottom bar; each refresh may release a
 * waiting tutorial.
 */
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using ILRuntimeMain;
using pbs;
using apps_core;
using QuaviNor.General;
using GameLogic;
using QuaviNor;
using QuaviNor.UI;

namespace HotfixProject.UI
{
    public class UISpaceStationPanel : PanelBase
    {
        Button clubBtn;
        Button crystalBtn;
        Button makusBtn;
        Button currencyBtn;
        Button gachaBtn;
        Button chipLabBtn;
        Button weaponLab;
        Button commingBtn;
        /// <summary>
        /// Button lookup is deferred until the host fires AwakeCallback.
        /// </summary>
        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = OnInit;
            owner.DestroyCallback = OnDestroy;
        }

        void OnDestroy()
        {
            // Removal must pass the same method groups used in OnInit. Delegates built from a
            // method group compare equal by target and method, so these calls match the added
            // ones.
            ILRuntimeMessager.RemoveListener(DoubleUIMsg.showClubPage.ToString(), OnShowClub);
            ILRuntimeMessager.RemoveListener(DoubleUIMsg.showCrystal.ToString(), OnShowCrystal);
        }
        protected void OnInit()
        {
            Debug.Log("执行空间站界面的Init");
            // The club button is used without a check, while every later button is optional and
            // skipped when its lookup yields nothing.
            clubBtn = Owner.AssetReference.GetButton("club");
            clubBtn.onClick.AddListener(OnClickBtnClub);
            // Lets a message open the club or crystal view through the same code as the buttons.
            ILRuntimeMessager.AddListener(DoubleUIMsg.showClubPage.ToString(), OnShowClub);
            ILRuntimeMessager.AddListener(DoubleUIMsg.showCrystal.ToString(), OnShowCrystal);
            crystalBtn = Owner.AssetReference.GetButton("crystal");
            if (crystalBtn)
            {
                crystalBtn.onClick.AddListener(() => { OnClickShowCrystal(); });
            }
            makusBtn = Owner.AssetReference.GetButton("makus");
            if (makusBtn)
                makusBtn.onClick.AddListener(() =>
                {
                    // Marks the child red-dot node under root.spacestation before opening its
                    // screen.
                    RedDotManager.MarkNodeClicked("root.spacestation.dungeon", false, false);
                    ManagerBase<PortailtHallUIManager>.instance.ShowCommonUpgradePanel(true);
                });

            currencyBtn = Owner.AssetReference.GetButton("currency");
            if (currencyBtn)
                currencyBtn.onClick.AddListener(() =>
                { ManagerBase<PortailtHallUIManager>.instance.ShowCommonShopPanel(); });


            gachaBtn = Owner.AssetReference.GetButton("gacha");
            if (gachaBtn)
            {
                gachaBtn.onClick.AddListener(() => ManagerBase<PortailtHallUIManager>.instance.ShowGachaPanel());
            }

            chipLabBtn = Owner.AssetReference.GetButton("chipLab");
            if (chipLabBtn)
                chipLabBtn.onClick.AddListener(() => ManagerBase<PortailtHallUIManager>.instance.ShowChipHandBook());

            weaponLab = Owner.AssetReference.GetButton("weaponLab");
            if (weaponLab)
                weaponLab.onClick.AddListener(() =>
                {
                    RedDotManager.MarkNodeClicked("root.spacestation.weapon", false, false);
                    ManagerBase<PortailtHallUIManager>.instance.ShowWeaponUpgrade();
                });
            
            commingBtn =Owner.AssetReference.GetButton("commingBtn");
            if (commingBtn)
            {
                commingBtn.onClick.AddListener(ShowCommingHint); 
            }
        }

        void OnClickShowCrystal()
        {
            ILRuntimeUtil.OpenPanel("ResonanceCrystal_Panel", null);
        }
        void OnClickBtnClub()
        {
            // Asynchronous. A result code of 0 opens the main guild page with the returned club
            // and First set to true; any other code opens the recruit page with no data.
            AppsManager.Instance.Service<ClubService>().GetClubAsync(0, result =>
            {
                if (result.Code == 0)
                {
                    var dic = new Dictionary<string, object>();
                    dic.Add("ClubData", result.Data.Club);
                    dic.Add("First", true);
                   ILRuntimeUtil.OpenPanel("guild/", "ui_guild_main", dic);
                }
                else
                {
                    ILRuntimeUtil.OpenPanel("guild/", "ui_guild_recruit", null);
                }
            });
        }

        /// <summary>
        /// The message payload is ignored.
        /// </summary>
        void OnShowClub(Dictionary<string, object> para)
        {
            OnClickBtnClub();
        }

        void OnShowCrystal(Dictionary<string, object> para)
        {
            OnClickShowCrystal();
        }

        protected override void OnWindowShow()
        {
            Debug.Log("ILRuntime打开空间站界面");
            ServiceNetworkManager.Instance.SendButtonClick("Lab");
            RedDotManager.MarkNodeClicked("root.spacestation", false, false);
            base.OnWindowShow();
            ManagerBase<PortailtHallUIManager>.instance.GetWindow<PortraitUIMobileMainBottomBar>().spaceStationBtn
                .SwitchTo();
            PortailtHallUIManager.CheckAndShowSomeThingUnlock();
        }


        protected override void OnWindowRefresh()
        {
            base.OnWindowRefresh();
            PortailtHallUIManager.CheckAndShowSomeThingUnlock();
            // The tutorial wait is released only when tutorials aren't blocked, SubPageCount is 0
            // or less and no new unlock is waiting to show. Otherwise the flag stays set and the
            // next refresh checks again.
            if (PortrailUIMobileLevelMapPage.TutorialShowNeedWait)
            {
                if (!PortrailUIMobileLevelMapPage.BlockTutorialShow &&
                    ManagerBase<PortailtHallUIManager>.instance.SubPageCount <= 0 &&
                    !(GameLogic.GameManager.Instance.savedData.AnyNewUnlock2Show()))
                {
                    PortrailUIMobileLevelMapPage.TutorialShowNeedWait = false;
                    Debug.Log("教程等待界面关了，如果有教程可以进行触发了");
                }
            }
        }

        /// <summary>
        /// Static and parameterless, so it can be passed to AddListener directly.
        /// </summary>
        public static void ShowCommingHint()
        {
            UIManager.Instance.commonHint.ShowErrorHint(I2.Loc.LocalizationManager.GetTranslation("UI_Window_Comming_Soon"));
        }
    }
}
