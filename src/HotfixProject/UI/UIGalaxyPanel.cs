/*
 * Hub panel with buttons for the star tower, multiplayer and bounty, each wired only if its button
 * exists. Showing it clears the "root.stargate" red dot and checks for unlocks to display, and
 * refreshing it may also release a waiting tutorial.
 */
using ILRuntimeMain;
using purchase;
using UnityEngine.UI;
using QuaviNor.General;
using QuaviNor.UI;
using GameLogic;
using UnityEngine;

namespace HotfixProject.UI
{
    public class UIGalaxyPanel : PanelBase
    {
        private Button starTowerBtn;
        private Button multiplayerBtn;
        private Button bountyBtn;
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            starTowerBtn = Owner.AssetReference.GetButton("starTower");
            if(starTowerBtn) starTowerBtn.onClick.AddListener(() => PortailtHallUIManager.instance.ShowTowerPanel());

            multiplayerBtn = Owner.AssetReference.GetButton("multiPlayer");
            // Multiplayer calls UISpaceStationPanel.ShowCommingHint rather than opening a panel.
            if(multiplayerBtn) multiplayerBtn.onClick.AddListener(UISpaceStationPanel.ShowCommingHint);

            bountyBtn = Owner.AssetReference.GetButton("bounty");
            if(bountyBtn)bountyBtn.onClick.AddListener(() =>
            {
                PortailtHallUIManager.instance.ShowBountyPanel();
            });
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            RedDotManager.MarkNodeClicked("root.stargate", false, false);
            PortailtHallUIManager.CheckAndShowSomeThingUnlock();
        }

        protected override void OnWindowRefresh()
        {
            base.OnWindowRefresh();
            PortailtHallUIManager.CheckAndShowSomeThingUnlock();
            // The tutorial wait flag is cleared only when no sub page is open and no new unlock is
            // left to show, so a tutorial cannot trigger over those; a log line records when it is
            // cleared.
            if (PortrailUIMobileLevelMapPage.TutorialShowNeedWait&& !PortrailUIMobileLevelMapPage.BlockTutorialShow)
            {
                
                if (PortailtHallUIManager.instance.SubPageCount <= 0)
                {
                    if (!GameManager.Instance.savedData.AnyNewUnlock2Show())
                    {
                        PortrailUIMobileLevelMapPage.TutorialShowNeedWait = false;
                        UnityEngine.Debug.Log("教程等待界面关了，如果有教程可以进行触发了");
                    }
                }
            }
        }
    }
}
