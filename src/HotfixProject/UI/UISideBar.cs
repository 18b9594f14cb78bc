/*
 * Runs the hall side bar. Init publishes the static instance and looks up optional nodes. It then
 * subscribes to four messenger events and to invite and friend events, wires the buttons, and
 * requests unread mail to drive the mail hint. OnDestroy removes exactly those subscriptions. Most
 * button handlers report a named click through SendButtonClick, then open a panel. The
 * "showTopAndSide" message fades the bar in or out. The new-player message may pop up the
 * new-player gift, limited per day and in total by counters kept in PlayerPrefs.
 */
using ILRuntimeMain;
using System;
using System.Collections.Generic;
using System.Text;
using QuaviNor;
using QuaviNor.General;
using QuaviNor.UI;
using HotfixProject.Component;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UISideBar : ComponentBase
    {
        CanvasGroup canvasGroup;
        /// <summary>
        /// Changed only by OnAcceptShow, when the message carries a bool "show".
        /// </summary>
        public bool IsVisible { get; private set; }

        /// <summary>
        /// Points at the most recently initialized side bar.
        /// </summary>
        public static UISideBar instance;

        /// <summary>
        /// Stays null when the asset has no "bagTarget" node.
        /// </summary>
        public Transform bagTarget;

        Button newPlayer;
        Button firstChargeBtn;
        Button sevenDayBtn;
        Button bindAccountBtn;
        Button shopBtn;
        Button realNameBtn;
        Button luckyTurnBtn;
        Button redHeartBtn;
        Button advBtn;
        Button missionBtn;
        Button mailBtn;
        Button bagBtn;
        Button inviteBtn;
        Button chatBtn;

        /// <summary>
        /// Looked up in MailRedDot. Code here only ever switches it on.
        /// </summary>
        public GameObject mailHint;
        PortraitUIMobileUpLevelMapUpDownBtn leftList;
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            // Registered so that OnDestroy can remove the subscriptions made below.
            Owner.DestroyCallback = OnDestroy;
            instance = this;
            GameObject tmpObj = Owner.AssetReference.GetGameObj("bagTarget");
            if (tmpObj) this.bagTarget = tmpObj.transform;
            tmpObj = Owner.AssetReference.GetGameObj("canvasGroup");
            if (tmpObj) this.canvasGroup = tmpObj.GetComponent<CanvasGroup>();
            tmpObj = Owner.AssetReference.GetGameObj("leftList");
            if(tmpObj) this.leftList = tmpObj.GetComponent<PortraitUIMobileUpLevelMapUpDownBtn>();

            // Each listener here is removed in OnDestroy with the same key and handler. A key or
            // handler changed on one side must change on the other, or the listener stays
            // attached.
            ILRuntimeMessager.AddListener("showTopAndSide", OnAcceptShow);
            ILRuntimeMessager.AddListener("onReceiveBindAccount", OnRefreshBindAccount);
            ILRuntimeMessager.AddListener("onReceiveRealNameAward", OnReceiveRealName);
            ILRuntimeMessager.AddListener(DoubleUIMsg.UpdateNewPlayerGiftGroup.ToString(), OnAcceptNewPlayer);

            AddButtonFunctions();
            // The invite and friend subscriptions are added here; OnDestroy removes both.
            MatchmakingInviteManager.Instance.ReceiveInvite += ShowAcceptButton;
            XGOFriendsManager.Instance.RegisterUpdateFriendEvent(ShowNewFriendHint);

            MailRedDot();
        }

        void AddButtonFunctions()
        {
            newPlayer = Owner.AssetReference.GetButton("newPlayer");
            // A button is wired only when its node exists, so missing buttons are skipped
            // silently.
            if (newPlayer) newPlayer.onClick.AddListener(() =>
            {
                ServiceNetworkManager.Instance.SendButtonClick("NewPlayerClick");
                ILRuntimeMain.ILRuntimeUtil.OpenPanel("MP_NewPlayer_Gift", null);
            });

            firstChargeBtn = Owner.AssetReference.GetButton("firstChargeBtn");
            if (firstChargeBtn) firstChargeBtn.onClick.AddListener(() =>
            {
                // Marks all three first-recharge red-dot nodes as clicked before the panel opens.
                RedDotManager.MarkNodeClicked("root.firstrecharge", false);
                RedDotManager.MarkNodeClicked("root.firstrecharge.award", false);
                RedDotManager.MarkNodeClicked("root.firstrecharge.login", false);

                ServiceNetworkManager.Instance.SendButtonClick("FirstRecharge");
                ManagerBase<PortailtHallUIManager>.instance.ShowFirstRecharge();
            });

            // The asset key is "7DayBtn", not the field name.
            sevenDayBtn = Owner.AssetReference.GetButton("7DayBtn");
            if (sevenDayBtn) sevenDayBtn.onClick.AddListener(() =>
            {
                ServiceNetworkManager.Instance.SendButtonClick("SevenDayLogin");
                ManagerBase<PortailtHallUIManager>.instance.ShowSevenDay();
            });

            bindAccountBtn = Owner.AssetReference.GetButton("bindAccountBtn");
            if (bindAccountBtn) bindAccountBtn.onClick.AddListener(() =>
            {

                RedDotManager.MarkNodeClicked("root.bindaccount", false);
                ManagerBase<PortailtHallUIManager>.instance.ShowBindAccountPanel();
            });

            shopBtn = Owner.AssetReference.GetButton("shopBtn");
            if (shopBtn) shopBtn.onClick.AddListener(() =>
            {
                ServiceNetworkManager.Instance.SendButtonClick("Shop");

                ManagerBase<PortailtHallUIManager>.instance.ShowShopPanel();
            });

            realNameBtn = Owner.AssetReference.GetButton("realNameBtn");
            if (realNameBtn) realNameBtn.onClick.AddListener(() =>
            {
                ManagerBase<PortailtHallUIManager>.instance.ShowVerifiedPanel(
                    VerifiedPanelShowType.NotRewarded
                );
            });

            // The asset key is "luckyTurntableBtn", which differs from the field name.
            luckyTurnBtn = Owner.AssetReference.GetButton("luckyTurntableBtn");
            if (luckyTurnBtn) luckyTurnBtn.onClick.AddListener(() =>
            {
                ServiceNetworkManager.Instance.SendButtonClick("TurnTable");

                ManagerBase<PortailtHallUIManager>.instance.ShowTurntable();
            });

            redHeartBtn = Owner.AssetReference.GetButton("redHeartBtn");
            if (redHeartBtn) redHeartBtn.onClick.AddListener(() =>
            {
                ServiceNetworkManager.Instance.SendButtonClick("Exchange_RedHeart");

                ILRuntimeMain.ILRuntimeUtil.OpenPanel("MP_Activity_RedHeart_Panel", null);
            });

            advBtn = Owner.AssetReference.GetButton("advBtn");
            if (advBtn) advBtn.onClick.AddListener(() =>
            {
                ManagerBase<PortailtHallUIManager>.instance.ShowAdventureLevelPanel();
            });

            missionBtn = Owner.AssetReference.GetButton("missionBtn");
            if (missionBtn) missionBtn.onClick.AddListener(() =>
            {
                ServiceNetworkManager.Instance.SendButtonClick("Mission");
                RedDotManager.MarkNodeClicked("root.mission", false);
                ManagerBase<PortailtHallUIManager>.instance.ShowMission();
            });

            mailBtn = Owner.AssetReference.GetButton("mailBtn");
            if (mailBtn) mailBtn.onClick.AddListener(() =>
            {
                ServiceNetworkManager.Instance.SendButtonClick("Mail");
                ManagerBase<PortailtHallUIManager>.instance.ShowMail();
            });

            bagBtn = Owner.AssetReference.GetButton("bagBtn");
            if (bagBtn) bagBtn.onClick.AddListener(() =>
            {
                ServiceNetworkManager.Instance.SendButtonClick("Bag");
                ManagerBase<PortailtHallUIManager>.instance.ShowBag();
            });
        }

        /// <summary>
        /// Opens the new-player gift panel when all of these hold: function 2 is unlocked, the gift
        /// is not bought, the tutorial is not running, the total showings are below
        /// newPlayerMaxShowCount, and the day value is later than the last showing. The showing
        /// count and day are stored in PlayerPrefs under keys that start with the user ID.
        /// </summary>
        private void CheckNewPlayerGift()
        {
            //已领取过新手礼包
            var gameData = GameLogic.GameManager.Instance.savedData;
            // Counts as bought only when the category entry exists, has a buyCount map, and entry
            // 0 is above zero. A missing category or map counts as not bought.
            var hasBought =
                gameData.shopInfos.TryGetValue(GameLogic.GameConfig.NewGiftCategory, out var shopInfo) &&
                shopInfo.buyCount != null && shopInfo.buyCount.TryGetValue(0, out var num) && num > 0;
            
            // The shared builder is cleared before each key, so the two keys do not run together.
            // Each key is the user ID followed by a fixed suffix.
            builder.Clear();
            var countKey = builder.Append(QuaviNor.PlatformManager.Instance.GetUserId()).Append("newPlayerCount").ToString();
            
            builder.Clear();
            var timeKey = builder.Append(QuaviNor.PlatformManager.Instance.GetUserId()).Append("newPlayerShowTime").ToString();
            
            // The default -1 is below any real day value, so the first check on a device passes.
            var lastDayOfYear = PlayerPrefs.GetInt(timeKey, -1);
            // The year is kept with the day of year, so a day in January still comes after a day
            // in the December before it.
            var now = ServerTimeManager.Instance.CurrentServerTime;
            // DayOfYear never exceeds 366, which is less than 1000, so the value rises with each
            // new day.
            var dayOfYear = now.Year * 1000 + now.DayOfYear;
            var curShowCount = PlayerPrefs.GetInt(countKey, 0);
            // Returning before anything is written means locked players do not use up showings.
            if (!gameData.unlockFunctions.Contains(2))
                return;
            if (curShowCount < CommonConfigData.Instance.newPlayerMaxShowCount && !hasBought
                                                                               &&dayOfYear>lastDayOfYear &&
                                                                               !ManagerBase<PortraitMainMenuTutorialManager>.instance
                                                                                   .InTutorial.Value)
            {
                ILRuntimeMain.ILRuntimeUtil.OpenPanel("MP_NewPlayer_Gift", null);
                
                // Both values are written only after the panel opens. Because dayOfYear must now
                // exceed the stored day, the gift shows at most once per day value.
                PlayerPrefs.SetInt(countKey,curShowCount+1);
                PlayerPrefs.SetInt(timeKey,dayOfYear);
            }
        }
        private void MailRedDot()
        {
            // Without this node, no mail request is sent.
            mailHint = Owner.AssetReference.GetGameObj("mailHintNode");

            //获取每页数据
            if (mailHint)
                ManagerBase<XGOMobileManager>.instance.MailService.GetMailPageAsync(1, 1, pbs.MailState.Unread, (cb) =>
                {
                    if (cb.Code == 0)
                    {
                        // mailHint is checked again because the reply can arrive after the node
                        // has been destroyed.
                        if (cb.Data != null && cb.Data.Mails != null && cb.Data.Mails.Length != 0 && mailHint)
                        {
                            bool mark = false;
                            foreach (var mail in cb.Data.Mails)
                            {
                                //未读邮件
                                if (mail.State == pbs.MailState.Unread ||
                                    !MethodExtensionGlobal.CanDeleteThis(mail))
                                {
                                    mark = true;
                                    break;
                                }
                            }

                            if (mark)
                            {
                                mailHint.SetActive(true);
                            }
                        }
                    }

                    Debug.Log("-------------GetMailPageAsync done " + cb.Code);
                });
        }
        private void OnRefreshBindAccount(Dictionary<string,object> para)
        {
            // Does nothing when leftList was not found in Init.
            if (leftList) leftList.TryChangeNodeGroup(bindAccountBtn.gameObject,null,false);
        }

        private void OnReceiveRealName(Dictionary<string, object> para)
        {
            if (leftList) leftList.TryChangeNodeGroup(realNameBtn.gameObject,null,false);
        }

        protected void OnDestroy()
        {
            XGOFriendsManager.Instance.UnRegisterUpdateFriendEvent(ShowNewFriendHint);
            MatchmakingInviteManager.Instance.ReceiveInvite -= ShowAcceptButton;
            ILRuntimeMessager.RemoveListener("showTopAndSide", OnAcceptShow);
            ILRuntimeMessager.RemoveListener("onReceiveBindAccount", OnRefreshBindAccount);
            ILRuntimeMessager.RemoveListener("onReceiveRealNameAward", OnReceiveRealName);
            ILRuntimeMessager.RemoveListener(DoubleUIMsg.UpdateNewPlayerGiftGroup.ToString(), OnAcceptNewPlayer);
        }

        private void OnAcceptShow(Dictionary<string, object> para)
        {
            // A message without a bool "show" leaves visibility unchanged, but DoOnWindowChange
            // still runs. Alpha 0 with raycasts blocked off hides the bar and makes it unclickable
            // while it stays active.
            if (para.TryGetValue("show", out var value) && value is bool visibility)
            {
                canvasGroup.alpha = visibility ? 1 : 0;
                canvasGroup.blocksRaycasts = visibility;
                IsVisible = visibility;
                
            }
            DoOnWindowChange();
        }

        private void OnAcceptNewPlayer(Dictionary<string,object> para)
        {
            CheckNewPlayerGift();
        }
        private void DoOnWindowChange()
        {

        }
        /// <summary>
        /// Reused by CheckNewPlayerGift to build its PlayerPrefs keys; 16 is only the initial
        /// capacity.
        /// </summary>
        private StringBuilder builder = new StringBuilder(16);

        void ShowNewFriendHint(pbs.OnFriendEvent x)
        {
            // Only friend requests raise a hint; other friend events are ignored.
            if (x.FriendEvent == pbs.FriendEventType.Request)
            {
                UIManager.Instance.commonHint.ShowHint(LocalizationManager.GetTranslation("Notice_Get_New_Friend_Apply"));
            }
        }

        void ShowAcceptButton()
        {
            UIManager.Instance.commonHint.ShowHint(LocalizationManager.GetTranslation("Notice_Get_Battle_Together_Apply"));
            // The invite button is revealed only if it exists.
            if (inviteBtn) inviteBtn.gameObject.SetActive(true);
        }
    }
}
