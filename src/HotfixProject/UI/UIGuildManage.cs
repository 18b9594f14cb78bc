/*
 * Guild management panel that lists either pending join applications or current members in one
 * shared scroll view, with two toggles choosing which. Init hooks the owner's Awake and Start:
 * Awake binds every widget and click listener, and Start creates the shared row list and
 * subscribes to the OperMember and UpdateClubData messages. An OperMember message stores the
 * chosen member in curClubMember and shows a button group placed at the clicked row. Each action
 * confirms in a dialog, then sends a request; on success it edits the ClubManager cache,
 * broadcasts UpdateMemberNoNet and rebuilds the rows. Static members give a red-dot count and a
 * three-second polling stream.
 */
using UniRx;
using QuaviNor.UI;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using ILRuntimeMain;
using GameLogic;
using QuaviNor.InventoryPro.Dialogs;

namespace HotfixProject.UI
{
    public class UIGuildManage : PanelBase
    {
        /// <summary>
        /// Object that holds the UIMobileItemGridView; its component is cached in scrollView.
        /// </summary>
        private GameObject gomemScrView;//会员展示界面
        private GameObject BtnApply;//审核界面按钮
        private GameObject BtnMember;//会员界面按钮
        private GameObject BtnGroup;//剔除会员和魏任界面
        /// <summary>
        /// Parent of BtnGroup. WidgetInit hides it, OnOperMember shows it, and each single-member
        /// action hides it again.
        /// </summary>
        private GameObject BtnGroupRoot;
        private GameObject Empty;
        private GameObject tabgroup;
        private TextMeshProUGUI Number;//会员人数文本
        private Button btnSL;//赏赉
        private Button btnFSL;//副赏赉
        private Button btnJC;//罚惩
        private Button btnFire;//剔除
        private Button btnOneK;//一键同意
        private Button btnRefuse;//一键拒绝
        private Toggle togApply;
        private Toggle togMember;
        private QuaviNor.UI.UIMobileItemGridView scrollView;//会员展示界面
        /// <summary>
        /// Rows for whichever tab was rebuilt last; both tabs clear and refill this list. It stays
        /// null until OnStart runs, so no rebuild may run before Start.
        /// </summary>
        private List<UIGuildMainPanelItemData> scrollDatas = null;//会员数据
        /// <summary>
        /// Member picked by the last OperMember message. Every dialog text and single-member
        /// request reads it, including reply callbacks that run later.
        /// </summary>
        private pbs.ClubMember curClubMember;

        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            // Hand the lifecycle steps to the owner. OnAwake must run before any message handler,
            // because the handlers use the toggles and buttons it looks up.
            this.Owner.AwakeCallback = this.OnAwake;
            this.Owner.StartCallback = this.OnStart;
        }
        /// <summary>
        /// 播放动画时调用
        /// </summary>
        private void OnStart()
        {
            // Created here rather than at the field so each Start begins with an empty row list.
            scrollDatas = new List<UIGuildMainPanelItemData>();
            var operMember = ILRuntimeMain.UIMSG.OperMember.ToString();
            ILRuntimeMain.ILRuntimeMessager.AddListener(operMember, OnOperMember);
            ILRuntimeMain.ILRuntimeMessager.AddListener(ILRuntimeMain.UIMSG.UpdateClubData.ToString(),OnUpdateClubData);
        }
        /// <summary>
        /// Refreshes the visible tab after club data changes. When InitedData holds a "Page" entry,
        /// that entry decides the tab: 0 means applications and any other value means members. The
        /// dictionary is then cleared, so later updates take the plain refresh path.
        /// </summary>
        private void OnUpdateClubData(Dictionary<string,object> obj)
        {
            
            object page;
            // The cast assumes InitedData is a Dictionary<string,object> and that "Page" is a
            // boxed int.
            if(this.Owner.InitedData!=null&&((Dictionary<string,object>)this.Owner.InitedData).TryGetValue("Page",out page))
            {
                ((Dictionary<string,object>)this.Owner.InitedData).Clear();
                pbs.ClubMember member =  ClubManager.GetMySelfData();
                // Example: Page = 0 while the member tab is on. Setting togApply.isOn changes its
                // value and fires onValueChanged, so OnApplyToggleClick fetches data and shows the
                // bulk buttons. If the apply tab is already on, nothing would fire, so the rows
                // are rebuilt here directly.
                if ((int)page == 0)
                {
                    if (togApply.isOn)
                    {
                        UpdateApplyMembers(ApplyType.None);
                        btnOneK.gameObject.SetActive(true);//一键同意
                        btnRefuse.gameObject.SetActive(true);//一键拒绝
                    }
                    else
                    {
                        togApply.isOn = true;//能否改变
                    }

                }
                else
                {
                    if (togMember.isOn)
                    {
                        UpdateMembers();
                        btnOneK.gameObject.SetActive(false);//一键同意
                        btnRefuse.gameObject.SetActive(false);//一键拒绝
                    }
                    else
                    {
                        togMember.isOn = true;
                    }
                }
            }
            else
            {
                // Without cached club info there is nothing to list, and the member count is left
                // as it is.
                if (!ClubManager.HasMyClubInfo())
                {

                    return;
                }
                
                if (togApply.isOn)
                {
                    UpdateApplyMembers(ApplyType.None);
                }

                if (togMember.isOn)
                {
                    UpdateMembers();
                }


            }
            //不管是不是我自己请求的数据，行会数据以做了更新
            //1，打开界面时，会更新数据，但不请求data
            //2，审核，成员界面点击，更新数据，请求data的
            //3，让别人更改行会信息的（包括设置成功后红点检查）
            UpdateClubNumber();//更新数据

        }

        /// <summary>
        /// Reads two entries from the message: the chosen pbs.ClubMember under the OperMember key,
        /// and the clicked Button under that key plus "Trans". Either may be missing, and each is
        /// handled on its own.
        /// </summary>
        private void OnOperMember(Dictionary<string,object> obj)
        {
            string tag = ILRuntimeMain.UIMSG.OperMember.ToString();
            object outobj;
            if(obj.TryGetValue(tag,out outobj ))
            {
                curClubMember = outobj as pbs.ClubMember;
                BtnGroupRoot.SetActive(true);
                BtnGroup.SetActive(true);
                var mybase = ClubManager.GetMySelfData();
                // The three post buttons depend on both posts. Only a CPMaster viewer sees btnSL.
                // For that viewer, btnFSL shows when the target is not CPViceMaster and btnJC
                // shows when it is, so exactly one of the two appears. btnFire keeps whatever
                // state it already had.
                btnSL.gameObject.SetActive(mybase.Post == pbs.ClubPost.CPMaster);//正社长显示
                btnFSL.gameObject.SetActive(curClubMember.Post != pbs.ClubPost.CPViceMaster&&mybase.Post == pbs.ClubPost.CPMaster);//玩家不是副社长，副社长显示
                btnJC.gameObject.SetActive(curClubMember.Post == pbs.ClubPost.CPViceMaster&&mybase.Post == pbs.ClubPost.CPMaster);//玩家是副社长,不是社长，正社长显示


            }
            string tag1 = tag + "Trans";
            object obj1;
            if(obj.TryGetValue(tag1,out obj1))
            {
                var trans = obj1 as Button;
                RectTransform gourectTransform = BtnGroupRoot.GetComponent<RectTransform>();
                Vector2 localpos;
                // Converts the clicked button's world position into BtnGroupRoot's local space.
                // BtnGroup is then placed there, 32 units lower.
                TranUtil.Transformation_WordToUI(gourectTransform, trans.transform.position, out localpos);
                float width = -32;//?为啥，RectTransform还返回的0
                BtnGroup.transform.localPosition = new Vector3(localpos.x, localpos.y + width, 0);
            }
        }
        protected void OnAwake()
        {
            WidgetInit();

        }

        /// <summary>
        /// Looks up every widget by its asset-reference key and wires the click and toggle
        /// listeners. Each key must exist in the prefab's reference list.
        /// </summary>
        private void WidgetInit()
        {
            
            btnSL = Owner.AssetReference.GetButton("btnSL");//社长赏赉
            btnFSL = Owner.AssetReference.GetButton("btnFSL");//副社长赏赉
            btnFire = Owner.AssetReference.GetButton("btnFire");
            btnJC = Owner.AssetReference.GetButton("btnJcwr");
            btnJC.onClick.AddListener(OnClickBtnJcwr);
            btnSL.onClick.AddListener(OnClickBtnSL);
            btnFSL.onClick.AddListener(OnClickBtnFSL);
            btnFire.onClick.AddListener(OnClickBtnFire);
            btnOneK = Owner.AssetReference.GetButton("btnOneK");
            btnRefuse = Owner.AssetReference.GetButton("btnRefuse");
            btnOneK.onClick.AddListener(OnClickBtnOneKey);
            btnRefuse.onClick.AddListener(OnClickBtnRefuse);
            
            Number = Owner.AssetReference.GetTMP("Number");
            Empty = Owner.AssetReference.GetGameObj("empty");
            tabgroup = Owner.AssetReference.GetGameObj("tabgroup");
            BtnGroup = Owner.AssetReference.GetGameObj("btn_group");
            BtnGroupRoot = Owner.AssetReference.GetGameObj("btn_grouproot");
            // The action group starts hidden until a member row is chosen.
            BtnGroupRoot.SetActive(false);
            

            BtnApply = Owner.AssetReference.GetGameObj("btn_apply");//审核界面
            BtnMember = Owner.AssetReference.GetGameObj("btn_member");//会员页面
            togApply = BtnApply.GetComponent<Toggle>();
            // Each toggle handler captures its own Toggle. It runs on user clicks and also when
            // code sets isOn to a new value.
            togApply.onValueChanged.AddListener((bool value) =>
            {
                OnApplyToggleClick(togApply, value);
            });
            togMember = BtnMember.GetComponent<Toggle>();
            togMember.onValueChanged.AddListener((bool value) =>
            {
                OnMemberToggleClick(togMember, value);
            });



            gomemScrView= Owner.AssetReference.GetGameObj("scrollView");
            scrollView = gomemScrView.GetComponent<UIMobileItemGridView>();
        }

        //社长---> 社员
        private void OnConfirmPostNormal()
        {

            purchase.PlayerRequestChangePost send = new purchase.PlayerRequestChangePost();
            send.playerId = curClubMember.Userid;
            send.post = 0;

            HotfixNetWorkManager.ChangePostAsync(send, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    ILRuntimeMain.ILLog.Info(reply.id.ToString());
                    ClubManager.ChangeMemberPost(curClubMember.Userid, pbs.ClubPost.CPNormal);
                    // Tells other listeners to redraw from the cache without a network fetch, then
                    // rebuilds this panel's member rows.
                    ILRuntimeMain.ILRuntimeMessager.Broadcast(ILRuntimeMain. UIMSG.UpdateMemberNoNet.ToString(), null);
                    UpdateMembers();
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILRuntimeMain.ILLog.Error(header.Error);
                }
            });
            BtnGroupRoot.SetActive(false);
        }
        //取消称号
        private void OnClickBtnJcwr()
        {
            UIManager.Instance.confirmationDialog.ShowDialog(null, null,
          Util.GetI2TranslationExt("ConfirmHint_PostRemove",curClubMember.Attrib.Name), (dialog) =>
          {
              OnConfirmPostNormal();
          }, (dialog) =>
          {

          });
        }

        //拒绝所有
        private void OnClickBtnRefuse()
        {
            pbs.ClubData clubData = ClubManager.GetCacheClubInfo();//行会所有成员数据
            if (clubData.ApplyList == null || clubData.ApplyList.Length == 0)
            {
                Util.ShowTransHint("ErrHint_NotEnoughApply");

            }
            else
            {

                purchase.PlayerRequestHandleJoinClub send = new purchase.PlayerRequestHandleJoinClub();
                send.playerId = new List<string>();
                int count = clubData.ApplyList.Length;
                for (int i = 0; i < count; i++)
                {
                    send.playerId.Add(clubData.ApplyList[i].Userid);
                }
                send.result = false;

                HotfixNetWorkManager.HandleJoinClubAsync(send, (header, replay) =>
                {
                    if (header.Errno == 0)
                    {
                        ILRuntimeMain.ILLog.Info("Apply success");
                        // Empties the rows at once so rejected applicants vanish before the full
                        // refresh requested next completes.
                        ClearAllApplyMembers();
                        ClubManager.UpdateMyClubData(null, true);//全部请求，并更新数据
                    }
                    else
                    {
                        UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                        ILRuntimeMain.ILLog.Error(header.Error);
                    }
                });
            }
        }


        //一键同意
        private void OnClickBtnOneKey()
        {
            pbs.ClubData clubData = ClubManager.GetCacheClubInfo();//行会所有成员数据
            if (clubData.ApplyList == null || clubData.ApplyList.Length == 0)
            {
                Util.ShowTransHint("ErrHint_NotEnoughApply");

            }
            else
            {
                purchase.PlayerRequestHandleJoinClub send = new purchase.PlayerRequestHandleJoinClub();
                send.playerId = new List<string>();
                int count = clubData.ApplyList.Length;
                for (int i = 0; i < count; i++)
                {
                    send.playerId.Add(clubData.ApplyList[i].Userid);
                }
                send.result = true;

                HotfixNetWorkManager.HandleJoinClubAsync(send, (header, reply) =>
                {
                    if (header.Errno == 0)
                    {

                        if (reply.isFull)
                        {
                            Util.ShowTransHint("ErrHint_FleetFull");
                        }
                        else
                        {
                            if (reply.failPlayerId != null && reply.failPlayerId.Count > 0)
                            {
                                int count1 = reply.failPlayerId.Count;
                                if (count1 == 1)
                                    Util.ShowTransHintExt("ErrHint_AlreadyInOtherClubSingle", reply.failPlayerId[0]);
                                else
                                    Util.ShowTransHint("ErrHint_AlreadyInOtherClubMulti");
                            }
                        }
                        // Runs on every successful reply, including the full-club case, so the
                        // application rows are always cleared and reloaded from the server.
                        ClearAllApplyMembers();
                        ClubManager.UpdateMyClubData(null, true);//全部请求，并更新数据

                    }
                    else
                    {
                        UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                        ILRuntimeMain.ILLog.Error(header.Error);
                    }
                });
            }
        }



        
        //点击对话框确定剔除成员
        private void OnClickConfirmKick()
        {

            purchase.PlayerRequestFireMember send = new purchase.PlayerRequestFireMember();
            send.playerId = curClubMember.Userid;
            HotfixNetWorkManager.FireMemberAsync(send, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    ILRuntimeMain.ILLog.Info(reply.id.ToString());
                    ClubManager.RemoveMember(curClubMember.Userid);
                    ILRuntimeMain.ILRuntimeMessager.Broadcast(ILRuntimeMain. UIMSG.UpdateMemberNoNet.ToString(), null);//根本数据更新界面
                    UpdateMembers();
                    UpdateClubNumber();
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILRuntimeMain.ILLog.Error(header.Error);
                }
            });
            BtnGroupRoot.SetActive(false);
        }
        //剔除会员
        private void OnClickBtnFire()
        {

            UIManager.Instance.confirmationDialog.ShowDialog(null, null,
           Util.GetI2TranslationExt("ConfirmHint_FireMember", curClubMember.Attrib.Name), (dialog) =>
           {
               OnClickConfirmKick();
           }, (dialog) =>
           {

           });
        }


        //缺一个社员---》副社长
        private void OnConfirmPostFSL()
        {
            if (!ClubManager.CheckFSLNumber())
            {

                Util.ShowTransHint("ErrHint_NotEnoughPost");
            }
            else
            {
                purchase.PlayerRequestChangePost send = new purchase.PlayerRequestChangePost();
                send.playerId = curClubMember.Userid;
                send.post = 2;

                HotfixNetWorkManager.ChangePostAsync(send, (header, reply) =>
                 {
                     if (header.Errno == 0)
                     {
                         ILRuntimeMain.ILLog.Info(reply.id);
                         ClubManager.ChangeMemberPost(curClubMember.Userid, pbs.ClubPost.CPViceMaster);
                         ILRuntimeMain. ILRuntimeMessager.Broadcast(ILRuntimeMain.UIMSG.UpdateMemberNoNet.ToString(), null);//更换成品
                         UpdateMembers();
                     }
                     else
                     {
                         UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                         ILRuntimeMain.ILLog.Error(header.Error);
                     }
                 });
                BtnGroupRoot.SetActive(false);
            }
        }

        //副社长按钮

        private void OnClickBtnFSL()
        {
          
             UIManager.Instance.confirmationDialog.ShowDialog(null, null,
            Util.GetI2TranslationExt("ConfirmHint_ConfirmVP", curClubMember.Attrib.Name), (dialog) =>
            {
                OnConfirmPostFSL();
            }, (dialog) =>
            {

            });
       
        }

       //缺一个社员---》社长
        private void OnConfirmPostSL()
        {


            purchase.PlayerRequestChangePost send = new purchase.PlayerRequestChangePost();
            send.playerId = curClubMember.Userid;
            send.post = 3;

            HotfixNetWorkManager.ChangePostAsync(send, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    ILRuntimeMain.ILLog.Info(reply.id);
                    //更改被赏赉玩家
                    pbs.ClubMember base_Info = ClubManager.GetMySelfData();
                    ClubManager.ChangeMemberPost(curClubMember.Userid, pbs.ClubPost.CPMaster);
                    //更改自己 
                    ClubManager.ChangeMemberPost(base_Info.Userid, pbs.ClubPost.CPNormal);


                    ILRuntimeMain.ILRuntimeMessager.Broadcast(ILRuntimeMain. UIMSG.UpdateMemberNoNet.ToString(), null);//更换成品
                    UpdateMembers();
                    // Closes the window after the handover, because the viewer no longer holds the
                    // post that this panel's actions require.
                    Owner.window.OnBtnBack();
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILRuntimeMain.ILLog.Error(header.Error);
                }
            });
            BtnGroupRoot.SetActive(false);
        }


        //社长按钮

        private void OnClickBtnSL()
        {
          
           UIManager.Instance.confirmationDialog.ShowDialog(null, null,
          Util.GetI2TranslationExt("ConfirmHint_ConfirmP", curClubMember.Attrib.Name), (dialog) =>
          {
              OnConfirmPostSL();
          }, (dialog) =>
          {

          });
      
        }

        //点击申请界面
        public void OnApplyToggleClick(Toggle toggle, bool value)
        {
            if (value)
            {
                ClubManager.UpdateMyClubData((bool flag) =>
                   {
                       if (!flag)
                       {
                           return;
                       }
                       else
                           UpdateApplyMembers(ApplyType.None);

                   }, false);//请求是我的数据并更新成员
            }

            btnOneK.gameObject.SetActive(value);//一键同意
            btnRefuse.gameObject.SetActive(value);//一键拒绝
        }

        //点击会员界面
        public void OnMemberToggleClick(Toggle toggle, bool value)
        {
            if (value)
            {
                ClubManager.UpdateMyClubData((bool flag) =>
                {
                    if (!flag)
                    {
                        return;
                    }
                    else
                        UpdateMembers();
                }, false);//请求是我的数据并更新成员
            }
        }

        /// <summary>
        /// Builds one row per cached member and sorts the rows with ClubManager.GetMemberSortOrder.
        /// With no club info, the view is cleared and nothing else runs.
        /// </summary>
        private void UpdateMembers()
        {
            if (scrollDatas.Count > 0) scrollDatas.Clear();

            if (!ClubManager.HasMyClubInfo())
            {
                scrollView.UpdateContents(scrollDatas.ToArray(), false);
                return;
            }
            pbs.ClubData clubData = ClubManager.GetCacheClubInfo();//行会所有成员数据
            pbs.ClubMember base_Info = ClubManager.GetMySelfData();
            int count = clubData.MemberList.Length;

            // Example: with 0 members the empty placeholder shows and the loop adds nothing, so
            // the view is cleared.
            if (count == 0) Empty.SetActive(true);
            else Empty.SetActive(false);

            for (int i = 0; i < count; i++)
            {
                UIGuildMainPanelItemData mainPanelItemData = new UIGuildMainPanelItemData();
                mainPanelItemData.Data = clubData.MemberList[i];
                mainPanelItemData.PlayerName = clubData.MemberList[i].Attrib.Name;

                mainPanelItemData.BattleNum = clubData.MemberList[i].Attrib.Ext["FightValue"];//评分
                // A VIP flag is set only when its Ext value compares equal to "true" with
                // String.Compare, which is case-sensitive.
                mainPanelItemData.VipMon = String.Compare(clubData.MemberList[i].Attrib.Ext["MonthVIP"], "true") == 0;
                mainPanelItemData.Vip =String.Compare(clubData.MemberList[i].Attrib.Ext["LifelongVIP"], "true") == 0;
                mainPanelItemData.Tpye = ItemInUI.Manage_Mag;
                // Head holds JSON whose "Icon" and "Frame" fields become the avatar icon and
                // border numbers.
                var json = LitJson.JSON.Parse(clubData.MemberList[i].Attrib.Head);//临时解析处理
                mainPanelItemData.IsOnline = clubData.MemberList[i].Attrib.Online;
                mainPanelItemData.Icon = json["Icon"].AsInt;
                mainPanelItemData.Border = json["Frame"].AsInt;
                // id is the index in MemberList before sorting, so after the sort it no longer
                // matches the row's position on screen.
                mainPanelItemData.id = i;
                scrollDatas.Add(mainPanelItemData);

            }

            scrollDatas.Sort((UIGuildMainPanelItemData x, UIGuildMainPanelItemData y) =>
            {
                return ClubManager.GetMemberSortOrder(x, y);
            });

            scrollView.UpdateContents(scrollDatas.ToArray(), false);
        }

        /// <summary>
        /// 清除申请数据
        /// </summary>
        void ClearAllApplyMembers()
        {

            if (scrollDatas.Count > 0) scrollDatas.Clear();//申请界面相关数据
            scrollView.UpdateContents(scrollDatas.ToArray(), false);//更新申请界面

        }

        /// <summary>
        /// Builds one row per cached applicant, in server order and without sorting, and tags each
        /// row with applyType. The placeholder shows only when ApplyList is null.
        /// </summary>
        private void UpdateApplyMembers(ApplyType applyType)
        {
            if (scrollDatas.Count > 0) scrollDatas.Clear();
            if (!ClubManager.HasMyClubInfo())
            {
                scrollView.UpdateContents(scrollDatas.ToArray(), false);
                return;
            }
            pbs.ClubData clubData = ClubManager.GetCacheClubInfo();

            int count = 0;
            if(clubData.ApplyList!=null)
            {
                count = clubData.ApplyList.Length;
                Empty.SetActive(false);
            }
            else
                Empty.SetActive(true);
            for (int i = 0; i < count; i++)
            {
                UIGuildMainPanelItemData mainPanelItemData = new UIGuildMainPanelItemData();
                mainPanelItemData.Data = clubData.ApplyList[i];
                mainPanelItemData.PlayerName = clubData.ApplyList[i].Attrib.Name;

                mainPanelItemData.BattleNum = clubData.ApplyList[i].Attrib.Ext["FightValue"];//评分
                mainPanelItemData.VipMon = String.Compare(clubData.ApplyList[i].Attrib.Ext["MonthVIP"], "true") == 0;
                mainPanelItemData.Vip = String.Compare(clubData.ApplyList[i].Attrib.Ext["LifelongVIP"], "true") == 0;
                mainPanelItemData.Tpye = ItemInUI.Manage_Apply;
                mainPanelItemData.applyType = applyType;
                var json = LitJson.JSON.Parse(clubData.ApplyList[i].Attrib.Head);//临时解析处理
                mainPanelItemData.IsOnline = clubData.ApplyList[i].Attrib.Online;
                mainPanelItemData.Icon = json["Icon"].AsInt;
                mainPanelItemData.Border = json["Frame"].AsInt;
                mainPanelItemData.id = i;
                scrollDatas.Add(mainPanelItemData);
            }

            scrollView.UpdateContents(scrollDatas.ToArray(), false);
        }


        /// <summary>
        /// Sets the count text as members over the cap for the club's level. The level comes from
        /// the "level" meta entry and indexes the ClubLevelInfo table. Example: 12 members at a
        /// level whose ClubMemberMax is 30 gives "12/30". With no cached club, the text is blanked.
        /// </summary>
        private void UpdateClubNumber()
        {
            pbs.ClubData clubData = ClubManager.GetCacheClubInfo();
            if (clubData != null)
            {
                int level = (int)Util.GetMetaData(clubData.Meta, "level").VInt64;
                Table.ClubLevelInfo clubLevelInfo = Table.ClubLevelInfoManager.Instance.GetItem(level);
                int count = clubData.MemberList.Length;
                Number.text = count.ToString() + "/" + clubLevelInfo.ClubMemberMax.ToString();
            }
            else
            {
                Number.text = "";
            }
        }

          private void ResetToDefault()
                       {
                           Number.text = "";//会员数量
                       }
       

        private void OnClickBtnClose()
        {
           

            // Leaves the panel through the window's back handling.
            Owner.window.OnBtnBack();
        }
        /// <summary>
        /// 界面发送show时触发
        /// </summary>
        protected override void OnWindowShow()
        {
           
       
            // Marks the application red-dot node as clicked whenever the panel is shown.
            RedDotManager.MarkNodeClicked(HotfixManager.Path_Club_Apply, false, false);
            // Requests fresh club data (passing true); the callback does no UI work with the
            // result itself.
            ClubManager.UpdateMyClubData((bool flag) =>
            {
                if (!flag)
                {
                    return;
                }

            }, true);//请求是我的数据并更新成员
        }
        /// <summary>
        /// Returns 1 only when the player is in a club, holds a post ordered at or above
        /// CPViceMaster, and at least one application is pending; otherwise it returns 0. Example:
        /// five pending applications still give 1.
        /// </summary>
        public static int GetRedDotNum()
        {
            var hasClub = ClubManager.HasMyClubInfo();
            if (hasClub)
            {
                pbs.ClubMember base_Info = ClubManager.GetMySelfData();
                if (base_Info.Post >= pbs.ClubPost.CPViceMaster)
                {
                    pbs.ClubData clubData = ClubManager.GetCacheClubInfo();
                    if (clubData.ApplyList != null && clubData.ApplyList.Length != 0)
                        return 1;

                }

            }
            return 0;

        }
        public static IObservable<Unit> GetNotification()
        {
            // Observable.Interval emits its first tick one period after subscription and then
            // every three seconds, each tick turned into Unit.
            return Observable.Interval(TimeSpan.FromSeconds(3)).AsUnitObservable();
        }
    }

}
