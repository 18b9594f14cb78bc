/*
 * A reusable grid cell for one club member or one join applicant, filled from
 * UIGuildMainPanelItemData in one of three modes: Main, Manage_Apply and Manage_Mag. Widget
 * references are resolved once on awake. Each content update first strips every listener from the
 * cell's four buttons, because a cell is refilled with different rows, and then adds back only the
 * handlers the current mode needs. Accept and reject send a handle-join request for the single
 * applicant, hide the button pair at once, and on a successful reply ask ClubManager to update the
 * club data. The operation button broadcasts the member and the button itself under the
 * UIMSG.OperMember message.
 */
using pbs;
using purchase;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using QuaviNor.UI;
using GameLogic;
using ILRuntimeMain;

    namespace HotfixProject.UI
    {
        public class UIGuildMainPanelItem : UIGridViewCellBase
        {
            TextMeshProUGUI BattleNum;      //战力
            Text onlineDt;      //离线时间
            GameObject avatar;
            GameObject playername;
            GameObject advLevel;
            GameObject job_Group;
            GameObject btn_group;
            GameObject onlineImg;      //在线image
            GameObject onlineTxt;      //Text image
            GameObject Img1;
            GameObject Img2;

            /// <summary>
            /// Button on the cell's own root object; in every mode it opens the row's member
            /// detail.
            /// </summary>
            private Button MySelf;

            private Button btn_yes;
            private Button btn_no;
            private Button btn_oper;
            PortraitUIMobileAvatarAndFrame Avatar;
            PortraitUIMobilePlayerName PlayerName;
            PortraitUIMobileAdventureIcon AdventureIcon;
            public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
            {
                base.Init(owner);
                owner.AwakeCallback = OnAwake;
            }

            /// <summary>
            /// A flag of true accepts the applicant. False, the default that the reject button
            /// relies on, declines.
            /// </summary>
            void OnClickBtnYesOrNo(ClubApply clubApply, bool flag = false)
            {
                PlayerRequestHandleJoinClub req = new PlayerRequestHandleJoinClub();
                // The request takes a list of player ids; this cell always sends exactly one.
                req.playerId = new List<string>();
                req.playerId.Add(clubApply.Userid);
                req.result = flag;
                HotfixNetWorkManager.HandleJoinClubAsync(req, (header, reply) =>
                {
                    if (header.Errno == 0)
                    {
                        // isFull is checked first. When it is set, failPlayerId is not examined.
                        if (reply.isFull)
                        {
                            Util.ShowTransHint("ErrHint_FleetFull");
                        }
                        else
                        {
                            if (reply.failPlayerId != null && reply.failPlayerId.Count > 0)
                            {
                                var num = reply.failPlayerId.Count;
                                // A single failed id is passed into the hint text; two or more get
                                // the generic multi hint.
                                if (num == 1)
                                    Util.ShowTransHintExt("ErrHint_AlreadyInOtherClubSingle", reply.failPlayerId[0]);
                                else
                                    Util.ShowTransHint("ErrHint_AlreadyInOtherClubMulti");
                            }
                        }
                        // Requested after every successful reply, including the full-club and
                        // partial-failure cases. Error replies skip it.
                        ClubManager.UpdateMyClubData(null, true);
                        
                    }
                    else
                    {
                        ILRuntimeMain.ILLog.Error(header.Error);
                        UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    }
                });

                // Hidden right after sending, before any reply. On an error the pair stays hidden
                // until OnUpdateContent refills this cell.
                btn_group.SetActive(false);

            }


            protected override void OnUpdateContent(ICellItemData baseCellData)
            {
                // Data is cast per mode below: ClubMember for Main and Manage_Mag, and ClubApply
                // for Manage_Apply.
                UIGuildMainPanelItemData cellData = baseCellData as UIGuildMainPanelItemData;

                BattleNum.text = cellData.BattleNum;
                Avatar.RefreshUI(cellData.Icon, cellData.Border);
                PlayerName.RefreshUI(cellData.PlayerName, cellData.VipMon,cellData.Vip);
                onlineTxt.SetActive(cellData.IsOnline);
                onlineImg.SetActive(cellData.IsOnline);
                
                // The offline-time label is visible only for offline rows; its text is set inside
                // each mode, from LastOffLineTime read with the indexer.
                onlineDt.gameObject.SetActive(!cellData.IsOnline);

                // Cells are reused for different rows, so closures bound to the previous row's
                // member must be removed before new ones are added; otherwise one tap would act on
                // several members.
                MySelf.onClick.RemoveAllListeners();
                btn_yes.onClick.RemoveAllListeners();
                btn_no.onClick.RemoveAllListeners();
                btn_oper.onClick.RemoveAllListeners();

                // A Tpye outside these three cases leaves all four buttons without listeners, and
                // the role and button groups keep their previous visibility.
                switch (cellData.Tpye)
                {
                    case ItemInUI.Main:

                        {
                            job_Group.SetActive(true);
                            btn_group.SetActive(false);
                            var clubMem = cellData.Data as ClubMember;
                            // Img1 marks the president and Img2 the vice; other posts show
                            // neither.
                            Img1.SetActive(clubMem.Post == ClubPost.President);
                            Img2.SetActive(clubMem.Post == ClubPost.Vice);
                            AdventureIcon.Refresh(clubMem.Attrib.Level);
                            if (!cellData.IsOnline)
                            {
                                onlineDt.text = Util.GetLastOnLineTime(clubMem.Attrib.Ext["LastOffLineTime"]);
                            }
                            btn_oper.gameObject.SetActive(false);
                            MySelf.onClick.AddListener(() =>
                            {
                                ClubManager.ShowMemberDetail(clubMem.Attrib);
                            });
                            break;
                        }
                    case ItemInUI.Manage_Apply:
                        {
                            var clubApply = cellData.Data as ClubApply;
                            if (!cellData.IsOnline)
                            {
                                onlineDt.text = Util.GetLastOnLineTime(clubApply.Attrib.Ext["LastOffLineTime"]);
                            }

                            AdventureIcon.Refresh(clubApply.Attrib.Level);

                            // Applicant rows hide the post markers and use only the accept and
                            // reject pair.
                            job_Group.SetActive(false);

                            // The pair is shown only while applyType is None. Its listeners are
                            // attached either way, but a hidden button cannot be pressed.
                            btn_group.SetActive(cellData.applyType == ApplyType.None);
                            btn_oper.gameObject.SetActive(false);

                            btn_yes.onClick.AddListener(() =>
                            {
                                OnClickBtnYesOrNo(clubApply, true);
                            });

                            btn_no.onClick.AddListener(() =>
                            {
                                OnClickBtnYesOrNo(clubApply);
                            });
                            MySelf.onClick.AddListener(() =>
                            {
                                ClubManager.ShowMemberDetail(clubApply.Attrib);
                            });
                            break;
                        }
                    case ItemInUI.Manage_Mag:
                        {
                            // Management mode shows the same post markers and levels as Main, and
                            // adds the per-member operation button.
                            var clubMem = cellData.Data as ClubMember;
                            Img1.SetActive(clubMem.Post == ClubPost.President);
                            Img2.SetActive(clubMem.Post == ClubPost.Vice);
                            AdventureIcon.Refresh(clubMem.Attrib.Level);
                            if (!cellData.IsOnline)
                            {
                                onlineDt.text = Util.GetLastOnLineTime(clubMem.Attrib.Ext["LastOffLineTime"]);
                            }
                            btn_group.SetActive(false);
                            job_Group.SetActive(true);
                            var clubMySelf = ClubManager.GetMySelfData();
                            // The local player's own row never gets the operation button;
                            // string.Compare returns 0 when the two user ids are equal.
                            if (string.Compare(clubMySelf.Userid, clubMem.Userid) == 0)
                            {
                                btn_oper.gameObject.SetActive(false);
                            }
                            else
                            {
                                // Among the other rows, only the president's hides the button. The
                                // listener below is still attached when the button is hidden.
                                var IsBtnFlag = clubMem.Post == ClubPost.President ? true : false;
                                btn_oper.gameObject.SetActive(!IsBtnFlag);
                                btn_oper.onClick.AddListener(() =>
                                {
                                    // The payload key is UIMSG.OperMember's string form for the
                                    // member, and the same string plus "Trans" for this cell's
                                    // btn_oper. Listeners must use the same two keys.
                                    Dictionary<string, object> dataDic = new Dictionary<string, object>();
                                    string strMsgType = UIMSG.OperMember.ToString();
                                    dataDic.Add(strMsgType, clubMem);
                                    strMsgType = strMsgType + "Trans";
                                    dataDic.Add(strMsgType, this.btn_oper);
                                    ILRuntimeMessager.Broadcast(UIMSG.OperMember.ToString(), dataDic, false);
                                });
                            }
                            MySelf.onClick.AddListener(() =>
                            {
                                ClubManager.ShowMemberDetail(clubMem.Attrib);
                            });
                            break;
                        }
                }

            }

            void OnAwake()
            {
                // The power label is the TMP looked up as "AdvLevel", while the adventure icon
                // comes from the separate object "advLevel".
                BattleNum = Owner.AssetReference.GetTMP("AdvLevel");      //战力
                avatar = Owner.AssetReference.GetGameObj("avatar");                    //头像
                playername = Owner.AssetReference.GetGameObj("playername");            //玩家名字
                advLevel = Owner.AssetReference.GetGameObj("advLevel");

                Avatar = avatar.GetComponent<PortraitUIMobileAvatarAndFrame>();
                PlayerName = playername.GetComponent<PortraitUIMobilePlayerName>();
                AdventureIcon = advLevel.GetComponent<PortraitUIMobileAdventureIcon>();

                Img1 = Owner.AssetReference.GetGameObj("Img1");
                Img2 = Owner.AssetReference.GetGameObj("Img2");
                job_Group = Owner.AssetReference.GetGameObj("job_Group");
                btn_group = Owner.AssetReference.GetGameObj("btn_group");
                onlineImg = Owner.AssetReference.GetGameObj("onlineImg");                          //在线状态
                onlineTxt = Owner.AssetReference.GetGameObj("onlineTxt");
                onlineDt = Owner.AssetReference.GetText("onlineDt");                 //离线时间
                btn_oper = Owner.AssetReference.GetButton("btn_oper");               //高级op
                btn_yes = Owner.AssetReference.GetButton("btn_yes");                 //yes
                btn_no = Owner.AssetReference.GetButton("btn_no");                   //no
                // The clickable root is the cell's own GameObject rather than a named child.
                MySelf = Owner.AssetReference.gameObject.GetComponent<Button>();

            }

            public void SetActive(bool flag)
            {
                // activeInHierarchy also reflects the parents. Under an inactive parent, a request
                // for false is skipped, and a request for true still calls SetActive(true) even if
                // the object is already self-active.
                var isActive = flag == Owner.AssetReference.gameObject.activeInHierarchy;

                if (!isActive)
                    Owner.AssetReference.gameObject.SetActive(flag);
            }
        }
    }
