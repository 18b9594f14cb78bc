/*
 * Shows one exam paper's details in a panel that slides in and out sideways, and lists the paper's
 * labs in a list that reuses its rows. OnEnter takes the paper id as its first argument and fills
 * the header from AppExamControl's ExamItem. It then shows the labs the item already holds, or
 * starts a coroutine that fetches them and ends in OnExamLabsLoadEnd. The list renderer is given
 * index numbers. Each ListView_LabItem wraps one reused row and reads LabItemDataSource, a list
 * object it shares with the panel, so the panel refills that list in place and never replaces it.
 * OnExit slides the panel away and calls the base exit only when the tween ends.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.考试详情Panel, typeof(ExamInfoPanel), "NormalNode")]
    public class ExamInfoPanel : HotUIPanelBase
    {
        private ExamItem CurrentExamItem { get; set; }

        [UIComponentPath("顶部背景/Title")]
        private Text title;  //当前试卷标题
        [UIComponentPath("顶部背景/简介bg/简介内容bg/Text")]
        private Text intro;    //当前试卷简介
        [UIComponentPath("顶部背景/简介bg/实验数量/Text")]
        private Text labnumber;   //当前试卷的实验数量
        [UIComponentPath("顶部背景/简介bg/最大考试次数/Text")]
        private Text maxTestNumber;
        [UIComponentPath("顶部背景/考试状态")]
        private Image examStateImg;
        [UIComponentPath("顶部背景/考试状态/Text")]
        private Text examState;
        [UIComponentPath("顶部背景/返回Btn")]
        private Button returnBtn;   //返回按钮
        [UIComponentPath("下方Rect/暂无实验")]
        private Transform NoLabNode;
        [UIComponentPath("下方Rect/实验集合/Content")]
        private DynamicInfinityListRenderer listRenderer;
        [UIComponentPath("下方Rect/查看成绩Btn")]
        private Button myScoreBtn;
        [UIComponentPath("")]
        private RectTransform goRect;                 // 组件自己的 RectTransform
        private DynamicInfinityItem[] Looplist;
        private List<LabItem> LabItemDataSource;
        private List<ListView_LabItem> listView_LabItems;

        /// <summary>
        /// Starts empty, so the first real id always differs from it. Re-entering with the same id
        /// keeps the header and list as they were.
        /// </summary>
        private string CurrentExamId = "";
        /// <summary>
        /// Static, so every instance of the panel shares this flag. OnClickReturnBtn sets it and
        /// OnPause reads it.
        /// </summary>
        private static bool IsPause;

        private Color
            color_underway = new Color(0.3882353f, 0.7490196f, 0.09803922f),// 班级试卷Item：进行中
            color_notStarted = new Color(0.21176471f, 0.34509805f, 0.70980394f),// 班级试卷Item：未开始
            color_finished = new Color(1f, 0.41568628f, 0.047058824f);

        public override void Init()
        {
            base.Init();
            new HandControl(goTransform, OnClickReturnBtn);

            // Both lists must exist before InitRendererList, because each ListView_LabItem keeps a
            // reference to LabItemDataSource when it is built.
            LabItemDataSource = new List<LabItem>();
            listView_LabItems = new List<ListView_LabItem>();
            AllBthAddListener();
            InitRendererList();
        }

        public override void OnEnter(params object[] objs)
        {
            base.OnEnter(objs);
            // Stops any slide still running, such as an exit tween, so it does not fight the slide
            // back to x = 0 over 0.2 s.
            goRect.DOKill();
            goRect.DOLocalMoveX(0, 0.2f);
            // Turns the return button back on after OnClickReturnBtn turned it off.
            returnBtn.interactable = true;
            if (objs.Length < 1)
                return;

            //1.获取考试的卷子内容
            string _paperId = objs[0].ToString();
            if (string.IsNullOrEmpty(_paperId))
                return;

            // This runs before the same-id check, so it happens on every entry with a non-empty
            // id, even when the UI is kept.
            AppExamControl.IntoExamInfo(_paperId);

            //2.判读当前是否是，上一个卷子，是，跳过
            if (CurrentExamId == _paperId)
                return;

            //3.记录当前卷子
            CurrentExamId = _paperId;
            CurrentExamItem = AppExamControl.GetExamItem(CurrentExamId);
            if (CurrentExamItem != null)
            {
                //4.设置考试信息
                SetExamInfoUI(CurrentExamItem);

                //4.判断试卷是否有实验信息，没有请求获取
                if (CurrentExamItem.labs == null || CurrentExamItem.labs.Count == 0)
                {
                    // OnExamLabsLoadEnd reads CurrentExamItem.labs rather than taking a parameter,
                    // so it sees whatever the item holds when the callback runs. NoLabNode stays
                    // as it was until then.
                    IEnumeratorTool.StartCoroutine(AppExamControl.IGetExamLabs(CurrentExamId, OnExamLabsLoadEnd));
                }
                else
                {
                    NoLabNode.gameObject.SetActive(false);
                    UpdateLabUIDataInfo(CurrentExamItem.labs);
                }
            }
        }

        /// <summary>
        /// 设置考試信息
        /// </summary>
        private void SetExamInfoUI(ExamItem examItem)
        {
            if (examItem == null)
                return;
            //1.设置标题
            title.text = examItem.c_name;
            intro.text = examItem.c_summary;
            labnumber.text = "实验数量:" + examItem.lab_Num;
            maxTestNumber.text = "最大考试次数:" + examItem.experMaxTimes;
            // Any status other than "1", "2" or "3" leaves the text and colour from the previous
            // paper.
            switch (examItem.status)
            {
                case "1":
                    //未开始
                    examState.text = "未开始";
                    examStateImg.color = color_notStarted;
                    break;
                case "2":
                    //进行中
                    examState.text = "进行中";
                    examStateImg.color = color_underway;
                    break;
                case "3":
                    //已结束
                    examState.text = "已结束";
                    examStateImg.color = color_finished;
                    break;
            }
        }

        public override void OnPause()
        {
            // Passes the pause on to the base class only while the static flag is true.
            if (IsPause)
                base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnExit()
        {
            goRect.DOKill();
            // Slides the panel right by its own width, for example to local x = 1080 when the rect
            // is 1080 wide. base.OnExit is held back until the slide completes.
            goRect.DOLocalMoveX(goRect.rect.width, 0.2f).OnComplete(() =>
            {
                base.OnExit(); 
            });
            // Runs at once, without waiting for the slide to finish.
            AppExamControl.QuitExamInfo();
        }

        public override void OnDestory()
        {

        }

        /// <summary>
        /// 试卷试验集合加载完毕
        /// </summary>
        private void OnExamLabsLoadEnd()
        {
            Debug.Log("试卷实验加载完毕");
            // When the fetch yields no labs, an empty list is still pushed, so rows left from the
            // last paper are cleared before the empty-state node appears.
            if (CurrentExamItem.labs != null && CurrentExamItem.labs.Count > 0)
            {
                NoLabNode.gameObject.SetActive(false);
                UpdateLabUIDataInfo(CurrentExamItem.labs);
            }
            else
            {
                UpdateLabUIDataInfo(new List<LabItem>());
                NoLabNode.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 初始化无限列表
        /// </summary>
        private void InitRendererList()
        {
            // The renderer builds its row objects once. Each row gets one ListView_LabItem for the
            // whole life of the panel.
            Looplist = listRenderer.InitRendererList();
            for (int i = 0; i < Looplist.Length; i++)
            {
                listView_LabItems.Add(new ListView_LabItem(Looplist[i] , LabItemDataSource));
            }
        }

        /// <summary>
        /// 更新无限列表信息
        /// </summary>
        private void UpdateLabUIDataInfo(List<LabItem> labItems)
        {
            try
            {
                if (labItems == null)
                    return;
                UpdateLabItemDataSource(labItems);
                // Scrolls back to the top and hides the list while the new data is set. The list
                // is shown again only if there is at least one lab.
                listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                listRenderer.gameObject.SetActive(false);
                // 生成数据
                List<int> dataProvider = new List<int>();
                // The data provider holds only positions. For three labs it is [0, 1, 2], and the
                // rows use these as indices into LabItemDataSource.
                for (int i = 0; i < LabItemDataSource.Count; i++)
                {
                    dataProvider.Add(i);
                }
                listRenderer.SetDataProvider(dataProvider);
                listRenderer.gameObject.SetActive(LabItemDataSource.Count > 0);
            }
            catch (Exception e)
            {
                // Only the message is logged. The list may be left hidden if the exception came
                // after it was turned off.
                Debug.Log($"UI更新出错：{e.Message}");
            }
        }

        /// <summary>
        /// 更新实验列表数据
        /// </summary>
        private void UpdateLabItemDataSource(List<LabItem> labItems)
        {
            if (labItems == null)
                return;
            // The list is cleared and filled again rather than replaced, because every row holds
            // this same list object.
            LabItemDataSource.Clear();
            foreach (var lab in labItems)
            {
                LabItemDataSource.Add(lab);
            }
        }

        /// <summary>
        /// 关联按钮方法
        /// </summary>
        private void AllBthAddListener()
        {
            returnBtn.onClick.AddListener(OnClickReturnBtn);
            myScoreBtn.onClick.AddListener(OnClickMyScoreBtn);
        }

        /// <summary>
        /// 返回按钮点击
        /// </summary>
        private void OnClickReturnBtn()
        {
            IsPause = true;
            // The button is turned off after popping so further clicks do nothing until OnEnter
            // turns it back on.
            HotUIPanelManager.Instance.PopPanel();
            returnBtn.interactable = false;
            SoundControl.instance.PlayAudio("返回");
        }

        /// <summary>
        /// 点击查看我的成绩按钮
        /// </summary>
        private void OnClickMyScoreBtn()
        {
            Debug.Log("点击查看考试成绩");
            // The score page is built from the current school's domain, the logged-in user's id
            // and the paper id.
            UniWebViewTools.OpenWebView(SchoolInfoArray.CurrentSchoolInfo.schoolDomain +
           $"/mooexp/labexam-score/index.html?userid={LogininfoArray.CurrentLogininfo.user.id}&labexamid={CurrentExamId}");
        }
    }

    /// <summary>
    /// Binds one reused list row to whichever lab index the renderer gives it.
    /// </summary>
    public class ListView_LabItem
    {
        private RectTransform labRecordItem;
        private List<LabItem> ListViewDataSource;
        private RawImage lab_bg_image;
        private Text lab_name_text;
        private Button thisLabBtn;
        private Transform otherStateTran;

        private int labItemIndex;

        /// <summary>
        /// Child lookups are done once here. The row starts hidden and the renderer calls
        /// UpdateLabRecordItemData through OnUpdateDataHandler.
        /// </summary>
        public ListView_LabItem(DynamicInfinityItem infinityItem , List<LabItem> dataSource)
        {
            ListViewDataSource = dataSource;
            labRecordItem = infinityItem.rectTransform();
            thisLabBtn = labRecordItem.GetComponent<Button>();
            lab_bg_image = labRecordItem.Find("缩略图").GetComponent<RawImage>();
            lab_name_text = labRecordItem.Find("Lable").GetComponent<Text>();
            otherStateTran = labRecordItem.Find("其他状态");
            infinityItem.OnUpdateDataHandler = UpdateLabRecordItemData;
            labRecordItem.gameObject.SetActive(false);
        }

        public void UpdateLabRecordItemData(int _labItemIndex)
        {
            // Indices outside the shared list leave the row showing its earlier content.
            if (_labItemIndex < 0
                || _labItemIndex >= ListViewDataSource.Count)
                return;

            // The row's name stores the lab's scan value. The click handler and the texture
            // callback both read it later.
            labRecordItem.name = ListViewDataSource[_labItemIndex].scan;
            lab_name_text.text = ListViewDataSource[_labItemIndex].cName;
            // Rows are recycled, so the badges of the lab the row showed before are switched off first.
            otherStateTran.Find("测试状态").gameObject.SetActive(false);
            otherStateTran.Find("未解锁状态").gameObject.SetActive(false);
            otherStateTran.Find("警告状态").gameObject.SetActive(false);

            // Status 0 hides the whole container. Any value above 3 leaves every badge off but
            // does not change whether the container is shown.
            switch (ListViewDataSource[_labItemIndex].labStatus)
            {
                case 0:
                    otherStateTran.gameObject.SetActive(false);
                    break;
                case 1:
                    otherStateTran.gameObject.SetActive(true);
                    otherStateTran.Find("测试状态").gameObject.SetActive(true);
                    break;
                case 2:
                    otherStateTran.gameObject.SetActive(true);
                    otherStateTran.Find("未解锁状态").gameObject.SetActive(true);
                    break;
                case 3:
                    otherStateTran.gameObject.SetActive(true);
                    otherStateTran.Find("警告状态").gameObject.SetActive(true);
                    break;
            }

            // Clearing first keeps one listener per row. Without it, a row bound n times would
            // push the panel n times on each click.
            thisLabBtn.onClick.RemoveAllListeners();
            thisLabBtn.onClick.AddListener(() =>
            {
                SoundControl.instance.PlayAudio("点击");
                // The name is read at click time, so it is the lab the row shows when clicked.
                HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel, labRecordItem.name);
            });

            // The texture arrives through a callback and is only assigned if this row still shows
            // the same lab when the callback runs.
            string requestLabId = ListViewDataSource[_labItemIndex].scan;
            LabItemControl.LoadLabTexture(ListViewDataSource[_labItemIndex], (Texture t) =>
           {
               // If the row has been bound to another lab before the texture arrives, the texture
               // is dropped, so a late load cannot overwrite the newer lab's image.
               if (labRecordItem.name == requestLabId)
               {
                   lab_bg_image.texture = t;
               }
           });
        }
    }
}
