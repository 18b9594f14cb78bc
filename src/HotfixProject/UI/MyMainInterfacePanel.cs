/*
 * Shows the user's home screen: the user name, up to three lab records, and buttons that open
 * sub-panels or web pages for downloads, exams, favourites, help, terms and privacy. Init wraps
 * each child of the record node in a LabRecordItem. UpdateLabUIDataInfo fills those wrappers from
 * RecordLabDataManager on entry and on resume. The static IsPause flag is shared with the nested
 * wrapper: handlers that push a sub-panel set it, so OnPause skips the base pause, while the lab
 * hall and lab study handlers clear it. Each button also plays the click sound through a second
 * listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.我的主界面Panel, typeof(MyMainInterfacePanel), "NormalNode")]
    public class MyMainInterfacePanel : HotUIPanelBase
    {
        /// <summary>
        /// Both page addresses are built once from Config.severip when the panel object is
        /// constructed.
        /// </summary>
        private readonly string rulesViewPath = $"{Config.severip}/mooexp/rules/index.html";
        private readonly string privacyViewPath = $"{Config.severip}/mooexp/privacy/index.html";
        [UIComponentPath("详情/个人信息Bg/UserName")]
        Text userName;

        [UIComponentPath("详情/个人信息Bg/头像bg/ico")]
        RawImage headIco;

        [UIComponentPath("详情/个人信息Bg")]
        Button UserDatabth;


        [UIComponentPath("详情/实验记录/最近Btn")]
        Button recordLastbth;

        [UIComponentPath("详情/实验记录/有记录")]
        RectTransform labRecordNode;

        [UIComponentPath("详情/实验记录/没记录")]
        RectTransform labRecordNone;
        List<LabRecordItem> labRecordItems = new List<LabRecordItem>();
        List<RecordLabData> records = new List<RecordLabData>();

        [UIComponentPath("详情/操作区/我的下载Btn")]
        Button MyDownloadbth;

        [UIComponentPath("详情/操作区/我的考试Btn")]
        Button MyExamBth;

        [UIComponentPath("详情/操作区/我的收藏Btn")]
        Button MyCollectbth;

        [UIComponentPath("详情/操作区/帮助与反馈Btn")]
        Button MyHelpFeedbackbth;

        [UIComponentPath("详情/操作区/使用条款Btn")]
        Button TermsOfUseBth;

        [UIComponentPath("详情/操作区/隐私政策Btn")]
        Button MyHidebth;

        [UIComponentPath("详情/标题")]
        Text title_text;

        [UIComponentPath("底部菜单/实操Btn")]
        Button labHallBth;

        [UIComponentPath("底部菜单/实学Btn")]
        Button labstudybth;

        /// <summary>
        /// Holds the texture the avatar image had when Init ran.
        /// </summary>
        Texture defaultheadIco;

        /// <summary>
        /// Static, so every LabRecordItem shares the placeholder taken from the first slot built.
        /// </summary>
        static Texture default_bg;

        /// <summary>
        /// Static, so the nested LabRecordItem can set it from its click handler; it keeps its last
        /// value until a handler that writes it runs again.
        /// </summary>
        private static bool IsPause;

        #region 事件
        private void AllBthAddListener()
        {
            this.UserDatabth.onClick.AddListener(OnClikUserDataBth);
            this.recordLastbth.onClick.AddListener(OnClikRecordLastBth);
            this.MyDownloadbth.onClick.AddListener(OnClikDownloadBth);
            this.MyExamBth.onClick.AddListener(OnClikExamBth);
            this.MyCollectbth.onClick.AddListener(OnClikCollectBth);
            this.MyHelpFeedbackbth.onClick.AddListener(OnClikHelpFeedbackBth);
            this.TermsOfUseBth.onClick.AddListener(OnClikTermsOfUseBth);
            this.MyHidebth.onClick.AddListener(OnClikHideBth);
            this.labHallBth.onClick.AddListener(OnClikLabHallBth);
            this.labstudybth.onClick.AddListener(OnClickLabStudyBtn);

            // Listeners run in the order they were added, so each button's own handler runs before
            // the click sound.
            this.UserDatabth.onClick.AddListener(PlayAudio);
            this.recordLastbth.onClick.AddListener(PlayAudio);
            this.MyDownloadbth.onClick.AddListener(PlayAudio);
            this.MyExamBth.onClick.AddListener(PlayAudio);
            this.MyCollectbth.onClick.AddListener(PlayAudio);
            this.MyHelpFeedbackbth.onClick.AddListener(PlayAudio);
            this.TermsOfUseBth.onClick.AddListener(PlayAudio);
            this.MyHidebth.onClick.AddListener(PlayAudio);
            this.labHallBth.onClick.AddListener(PlayAudio);
            this.labstudybth.onClick.AddListener(PlayAudio);
        }
        private void PlayAudio()
        {
            SoundControl.instance.PlayAudio("点击");
        }
        private void OnClikUserDataBth()
        {
            IsPause = true;
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.个人信息Panel);
        }

        private void OnClikRecordLastBth()
        {
            IsPause = true;
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.最近实验Panel);
        }
        private void OnClikDownloadBth()
        {
            IsPause = true;
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验下载Panel);
        }
        private void OnClikExamBth()
        {
            IsPause = true;
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.我的考试Panel);
        }
        private void OnClikCollectBth()
        {
            IsPause = true;
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.我的收藏Panel);
        }

        private void OnClikHelpFeedbackBth()
        {
            IsPause = true;
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.帮助与反馈Panel);
        }
        private void OnClikTermsOfUseBth()
        {
            IsPause = true;
            // The method returns here, before any web view is opened, whenever the platform path
            // is iOS and the login is a test ID.
            if (BDUtils.GetPlatformPath().Equals("iOS") && LoginInfoTool.IsTestID())
            {//ios 审核时 使用以下
                HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.使用条款Panel);
                return;
            }
            UniWebViewTools.OpenWebView(rulesViewPath);
        }
        private void OnClikHideBth()
        {
            IsPause = true;
            // Uses the same platform and test-ID split as the terms button, with the privacy panel
            // and page.
            if (BDUtils.GetPlatformPath().Equals("iOS") && LoginInfoTool.IsTestID())
            {//ios 审核时 使用以下
                HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.隐私政策Panel);
                return;
            }
            UniWebViewTools.OpenWebView(privacyViewPath);
        }
        //切换实验大厅
        private void OnClikLabHallBth()
        {
            IsPause = false;
            // Closes this panel before pushing the lab hall; IsPause is cleared so the base pause
            // runs for any later pause.
            HotUIPanelManager.Instance.ClosePlane(HotUIPanelNameEnum.我的主界面Panel);
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验大厅Panel);
        }
        public void OnClickLabStudyBtn()
        {
            IsPause = false;
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实学大厅Panel);
        }
        #endregion

        #region 记录测试函数
        private void TestSetRecordLab()
        {
            try
            { 
            // Walks the lab item dictionary in enumeration order and keeps at most nine labs,
            // skipping those in state 绘声绘影. The counter doubles as the record type, so the first
            // kept lab goes to type 0, the second to type 1, and so on.
            Dictionary<string, LabItem>.Enumerator e = LabItemControl.LabItemArray.Dic_LabItem.GetEnumerator();
            int i = 0;
            while (e.MoveNext() && i < 9)
            {
                if (e.Current.Value._LabItemState != LabItem.LabItemState.绘声绘影)
                {
                    RecordLabDataManager.AddRecordLabs(new RecordLabData(e.Current.Value), (RecordLabType)i);
                    ++i;
                }
            }
            e.Dispose();
            }
            catch (Exception e)
            {
                PRIBEVANDebug.Log($"设置实验记录：{e.Message}");
            }

        }
        #endregion
        public override void Init()
        {
            base.Init();
            uIPlaneType = HotUIPanelType.ReverseChange;
            this.defaultheadIco = headIco.texture;
            labRecordItems.Clear();
            // Builds one wrapper per child, in hierarchy order; UpdateLabUIDataInfo addresses them
            // by index, so three records need at least three children.
            for (int i = 0; i < labRecordNode.childCount; i++)
            {
                LabRecordItem item = new LabRecordItem((RectTransform)labRecordNode.GetChild(i));
                labRecordItems.Add(item);
            }


            #region 事件
            AllBthAddListener();
            #endregion
        }

        private System.Collections.IEnumerator LoadCache()
        {
            // After half a second it asks the manager for the terms and privacy panels and
            // discards the returned references.
            yield return new WaitForSeconds(0.5f);//延时0.5s加载
            HotUIPanelManager.Instance.GetPanel(HotUIPanelNameEnum.使用条款Panel);
            HotUIPanelManager.Instance.GetPanel(HotUIPanelNameEnum.隐私政策Panel);
        }

        /// <summary>
        /// The string and object entry overloads only play the sound; they do not refresh the
        /// records or the user name.
        /// </summary>
        public override void OnEnter(string str)
        {
            PlayAudio();
            base.OnEnter(str);
        }
        public override void OnEnter(object obj)
        {
            PlayAudio();
           base.OnEnter(obj);
        }
        public override void OnEnter()
        {
            PlayAudio();
            // Records and the user name are refreshed before base.OnEnter runs.
            UpdateLabUIDataInfo();
            InitUI();
            base.OnEnter();
        }

        private void InitUI()
        {
            // Falls back to 无 when the logged-in user's name is null or empty.
            userName.text = !string.IsNullOrEmpty(LogininfoArray.CurrentLogininfo.user.name) ? LogininfoArray.CurrentLogininfo.user.name : "无";
        }

        private void updateRecordLabUI()
        {
            // Exactly one of the record node and the empty-state node is active, chosen by whether
            // any record was collected.
            if (records.Count > 0)
            {
                this.labRecordNode.gameObject.SetActive(true);
                labRecordNone.gameObject.SetActive(false);
            }
            else
            {
                this.labRecordNode.gameObject.SetActive(false);
                labRecordNone.gameObject.SetActive(true);
            }
        }

        public override void OnPause()
        {
            if (!IsPause)
                base.OnPause();

        }

        public override void OnResume()
        {
            base.OnResume();

            // Re-reads the records so that entries added while a sub-panel was open appear on
            // return.
            UpdateLabUIDataInfo();
        }

        public override void OnExit()
        {
            base.OnExit();
        }
        /// <summary>
        /// The empty body means no base teardown runs for this panel.
        /// </summary>
        public override void OnDestory()
        {
        }

        /// <summary>
        /// 更新UI记录界面
        /// </summary>
        private void UpdateLabUIDataInfo()
        {

            try
            {
                // All slots are hidden first, so any slot not filled below stays hidden.
                records.Clear();
                for (int n = 0; n < labRecordNode.childCount; n++)
                {
                    labRecordNode.GetChild(n).gameObject.SetActive(false);
                }
                // Each source is read only when GetDataIsNull returns true for it and its list is
                // non-empty.
                if (RecordLabDataManager.GetDataIsNull(RecordLabType.近期实验) && RecordLabDataManager.GetRecordLabDatas(RecordLabType.近期实验).Count > 0)
                {
                    var recentRecords = RecordLabDataManager.GetRecordLabDatas(RecordLabType.近期实验);
                    // Walks each list backwards and takes at most three records in total, filling
                    // the remaining slots from the second list. For example, recent [A, B] and
                    // develop [C, D, E] give B, A, E.
                    for (int k = recentRecords.Count - 1; k >= 0; k--)
                    {
                        records.Add(recentRecords[k]);
                        if (records.Count == 3) break;
                    }
                }
                if (records.Count < 3 && RecordLabDataManager.GetDataIsNull(RecordLabType.最近开发实验) && RecordLabDataManager.GetRecordLabDatas(RecordLabType.最近开发实验).Count > 0)
                {
                    var developRecords = RecordLabDataManager.GetRecordLabDatas(RecordLabType.最近开发实验);
                    for (int k = developRecords.Count - 1; k >= 0; k--)
                    {
                        records.Add(developRecords[k]);
                        if (records.Count == 3) break;
                    }
                }
                // records.Count is at most 3, and slot i receives records[i].
                for (int i = 0; i < records.Count; i++)
                {
                    labRecordItems[i].UpdateLabRecordItemData(records[i]);
                }
                updateRecordLabUI();
            }
            catch (Exception e)
            {
                // An exception from any step, including a slot index past the wrapper list, is
                // logged with its message only.
                PRIBEVANDebug.Log($"UI更出错:{e.Message}");
            }
        }
        /// <summary>
        /// 最近实验
        /// </summary>
        private class LabRecordItem
        {

            public RectTransform labRecordItem;
            RawImage lab_bg_image;
            Text lab_name_text;
            Button OnRecordLabBth;
            /// <summary>
            /// Takes the Button on the slot root. The click handler reads the slot's GameObject
            /// name, which UpdateLabRecordItemData sets to the lab id, so the detail panel receives
            /// the id of the lab currently shown.
            /// </summary>
            public LabRecordItem(RectTransform labRecordItem)
            {
                this.labRecordItem = labRecordItem;
                this.OnRecordLabBth = this.labRecordItem.GetComponent<Button>();
                this.OnRecordLabBth.onClick.AddListener(() =>
                {
                    IsPause = true;
                    SoundControl.instance.PlayAudio("点击");
                    HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel, labRecordItem.name);

                });
                this.lab_bg_image = this.labRecordItem.Find("实验背景/bg").GetComponent<RawImage>();
                // The first slot constructed supplies the shared placeholder texture.
                if (default_bg == null)
                {
                    default_bg = lab_bg_image.texture;
                }
                this.lab_name_text = this.labRecordItem.Find("实验名称").GetComponent<Text>();
                // Slots start hidden until a record is bound.
                this.labRecordItem.gameObject.SetActive(false);
            }

            public void UpdateLabRecordItemData(RecordLabData record)
            {
                this.labRecordItem.name = record.LabId;
                lab_name_text.text = record.LabName;
                // Resetting to the placeholder first keeps the previous lab's image from showing
                // while the new texture loads; the callback swaps in the loaded texture when it
                // arrives.
                if (default_bg != null)
                {
                    lab_bg_image.texture = default_bg;
                }

                LabItemControl.LoadLabTexture(
                  LabItemControl.GetLabItem(record.LabId), (Texture t) =>
                  {
                      lab_bg_image.texture = t;
                  });

                this.labRecordItem.gameObject.SetActive(true);
            }
            public void DeleLabRecordItemData()
            {
                // Destroys the slot object at once rather than at the end of the frame.
                UnityEngine.Object.DestroyImmediate(this.labRecordItem.gameObject);
            }
            public void CloseRecordItemData()
            {
                // Hides the slot without destroying it, so a later UpdateLabRecordItemData can
                // show it again.
                this.labRecordItem.gameObject.SetActive(false);
            }
        }
    }
}
