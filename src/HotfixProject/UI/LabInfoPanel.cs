/*
 * Detail panel for one lab item. OnEnter(string) looks the item up by ID, subscribes to its
 * download-end events and asks LabItemControl for its current state; the RefreshFinish callback
 * then fills in the name, image, intro and button visibility. A pull-down refresh runs the same
 * check through RefreshTheState. Download and update clicks start a download whose progress events
 * drive the hint bar until OnLoadLabOver or OnLoadLabError runs, and the start button runs
 * LoadLabSceneControl.UploadLab with progress and end callbacks. One shared popup box serves every
 * confirmation and warning, and OnExit slides the panel out, restores the default image and
 * unsubscribes from the item's events.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UIAttribute(HotUIPanelNameEnum.实验详情Panel, typeof(LabInfoPanel), "NormalNode")]
    public class LabInfoPanel : HotUIPanelBase
    {
        #region 控件
        [UIComponentPath("TopBg/返回Btn")]
        private Button returnBtn;
        [UIComponentPath("TopBg/顶部功能按键/下载Btn")]
        private Button downloadBtn;
        [UIComponentPath("TopBg/顶部功能按键/删除Btn")]
        private Button deleteBtn;
        [UIComponentPath("TopBg/顶部功能按键/更新Btn")]
        private Button updateBtn;
        [UIComponentPath("TopBg/顶部功能按键/收藏Btn")]
        private Button collectBtn;
        [UIComponentPath("TopBg/顶部功能按键/收藏Btn/已收藏")]
        private Transform collected;
        [UIComponentPath("TopBg/顶部功能按键/收藏Btn/未收藏")]
        private Transform nocollect;
        /// <summary>
        /// Tracks which of collected or nocollect is shown; it is set from the stored record in
        /// LoadLabState and flipped in ClickCollectBtn.
        /// </summary>
        private bool iscollected;
        [UIComponentPath("详情/实验简介/Name_bg/实验名称")]
        private Text labname;
        [UIComponentPath("详情/缩略图")]
        private RawImage labtexture;
        /// <summary>
        /// The texture the RawImage has in the prefab, captured in Init so OnExit can put it back
        /// before the next lab shows its own logo.
        /// </summary>
        private Texture defaultlabtexture;
        [UIComponentPath("详情/缩略图/下载Hint")]
        private Transform downloadHint;
        [UIComponentPath("详情/缩略图/下载Hint/进度icon")]
        private Image progressIcon;
        [UIComponentPath("详情/缩略图/下载Hint/进度text")]
        private Text progressText;
        [UIComponentPath("详情/缩略图/下载Hint/下载中Btn")]
        private Button downloadingBtn;
        /// <summary>
        /// Same object as downloadingBtn. Its Animator is enabled when a download is started from
        /// this panel and disabled when a running download is found on entry.
        /// </summary>
        [UIComponentPath("详情/缩略图/下载Hint/下载中Btn")]
        private Animator downloadingBtnAnim;
        [UIComponentPath("详情/缩略图/下载Hint/暂停中Btn")]
        private Button pauseBtn;
        [UIComponentPath("详情/HintText")]
        private Text HintText;
        [UIComponentPath("详情/实验简介/Info_bg/实验简介")]
        private Text introText;
        [UIComponentPath("详情/操作区域")]
        private Transform operationArea;
        [UIComponentPath("详情/操作区域/实验报告Btn")]
        private Button reportBtn;
        [UIComponentPath("详情/操作区域/我的成绩Btn")]
        private Button myScoreBtn;
        [UIComponentPath("详情/开始实验区域/开始实验Btn")]
        private Button StartLabBtn;
        /// <summary>
        /// Image of the start button, recolored by SetIsCanStartLabState to show whether starting
        /// is allowed.
        /// </summary>
        [UIComponentPath("详情/开始实验区域/开始实验Btn")]
        private Image StartLabBtnImg;
        [UIComponentPath("加载弹框")]
        private Transform UploadHint;
        [UIComponentPath("加载弹框/弹框/进度百分比")]
        private Text UploadProgress;
        [UIComponentPath("加载弹框/弹框/Lable")]
        private Text UploadHintLable;
        [UIComponentPath("加载弹框/弹框/关闭Btn")]
        private Button CancelUpLoadBtn;
        [UIComponentPath("提示弹框")]
        private Transform popupMsgBoxHint;
        [UIComponentPath("提示弹框/弹框")]
        private Transform popupMsgBox;
        [UIComponentPath("提示弹框/弹框/HintInfo")]
        private Text popupMsgLable;
        [UIComponentPath("提示弹框/弹框/取消Btn")]
        private Button popupMsgCloseBtn;
        [UIComponentPath("提示弹框/弹框/确定Btn")]
        private Button popupMsgOkBtn;
        [UIComponentPath("下拉刷新bg/lable")]
        private Text refreshtext;
        [UIComponentPath("mask")]
        private Transform mask;
        /// <summary>
        /// The empty path binds the panel's own root RectTransform, which OnEnter and OnExit slide
        /// horizontally.
        /// </summary>
        [UIComponentPath("")]
        private RectTransform goRect;
        #endregion

        #region 参数
        /// <summary>
        /// Each item this panel successfully starts downloading is appended here; this class only
        /// ever adds to the list.
        /// </summary>
        public List<LabItem> OnLoadLabitem = new List<LabItem>();
        private Vector2 downloadBtnStartPos;
        private string CurrentLabid;//当前实验ID
        private LabItem CurrentLabItem;
        private UniWebView webView;
        private bool isdownloading;
        private PullDownRefreshTool pullDownRefreshTool;
        /// <summary>
        /// Setting this also blocks pull-down refresh while a download runs and allows it again
        /// afterwards. The null check covers writes made before Init creates the tool.
        /// </summary>
        public bool IsDownloading
        {
            get
            {
                return isdownloading;
            }
            set
            {
                isdownloading = value;
                if (pullDownRefreshTool != null)
                {
                    pullDownRefreshTool.IsCanRefresh = !isdownloading;
                }
            }
        }

        /// <summary>
        /// Gate checked by StartLab; only SetIsCanStartLabState writes it.
        /// </summary>
        private bool isCanStartLab;
        #endregion

        public override void Init()
        {
            base.Init();
            uIPlaneType = HotUIPanelType.ReverseChange;
            defaultlabtexture = labtexture.texture;
            downloadBtnStartPos = downloadBtn.transform.localPosition;
            AddListener();
            // Pulling the panel down calls RefreshTheState, and RefreshFinish later reports back
            // through OnRefreshFinish.
            pullDownRefreshTool = new PullDownRefreshTool(goTransform, goRect, refreshtext, mask, RefreshTheState);
            // Static event handler: on a scene-load error it resets the loading dialog and shows
            // an error popup.
            LoadLabSceneControl.Ac_OnUpLoadError += OnUpLoadError;
            OnTestID();
        }
        public override void OnEnter(string str)
        {
            CurrentLabid = str.ToString();
            // The item is fetched and stored before anything else, because every handler below
            // reads CurrentLabItem.
            CurrentLabItem = LabItemControl.GetLabItem(CurrentLabid);
            LabItemControl.currentLabItemKey = CurrentLabid;
            // Completion handlers are attached on every entry and detached in OnExit, so a
            // download that finishes after the panel has closed does not update this panel's UI.
            CurrentLabItem.OnDownLoadEnd += OnLoadLabOver;
            CurrentLabItem.OnDownLoadEnd += PlayAudioOnDownloadCompletes;
            base.OnEnter(str);
            // DOKill stops any running slide, including an exit slide whose OnComplete would
            // otherwise call base.OnExit after the panel has re-entered.
            goRect.DOKill();
            goRect.DOLocalMoveX(0, 0.2f);
            // Starts the asynchronous state check; the UI is filled in only once RefreshFinish
            // runs.
            OnEnterCheckLabState();
        }
        /// <summary>
        /// Re-entry without an ID only slides the panel back in. It does not look up an item or
        /// check state, and keeps whatever CurrentLabItem holds.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
            goRect.DOKill();
            goRect.DOLocalMoveX(0, 0.2f);
        }
        public override void OnExit()
        {
            goRect.DOKill();
            // Slides right by the panel's own width over 0.2 s and calls base.OnExit only when the
            // slide completes, so the panel stays visible while it moves.
            goRect.DOLocalMoveX(goRect.rect.width, 0.2f).OnComplete(() => { base.OnExit(); });
            labtexture.texture = defaultlabtexture;
            ReStartdownloadHint();
            CurrentLabItem.OnDownLoadEnd -= OnLoadLabOver;
            // Removing a handler that was never added is a no-op for C# events, so these lines run
            // whether or not a download was started.
            CurrentLabItem.OnDownLoadProgressChange -= UpdateLoadProgress;
            CurrentLabItem.OnDownLoadFileLengthChange -= UpdateLoadfilelength;
            CurrentLabItem.OnDownLoadEnd -= PlayAudioOnDownloadCompletes;
        }

        #region 初始化与事件赋模块
        private void AddListener()
        {
            returnBtn.onClick.AddListener(OnClickReturnBtn);
            downloadBtn.onClick.AddListener(ClickdownloadBtn);
            updateBtn.onClick.AddListener(ClickUpdateLabBtn);
            deleteBtn.onClick.AddListener(DeleteLab);
            StartLabBtn.onClick.AddListener(StartLab);
            CancelUpLoadBtn.onClick.AddListener(CancelUpLoad);
            collectBtn.onClick.AddListener(ClickCollectBtn);
            myScoreBtn.onClick.AddListener(GoTOMyScoreWebView);
            popupMsgCloseBtn.onClick.AddListener(ClosePopupMsgBoxHint);
            popupMsgOkBtn.onClick.AddListener(ClosePopupMsgBoxHint);
        }
        private void OnTestID()
        {
            // Test IDs get no operation area (report and score buttons). This is checked once, in
            // Init.
            if (LoginInfoTool.IsTestID())
            {
                operationArea.gameObject.SetActive(false);
            }
        }
        #endregion

        #region 按键点击事件
        private void OnClickReturnBtn()
        {
            SoundControl.instance.PlayAudio("返回");
            HotUIPanelManager.Instance.PopPanel();
        }
        /// <summary>
        /// 关闭下载提示
        /// </summary>
        private void ReStartdownloadHint()
        {
            downloadHint.gameObject.SetActive(false);
            downloadingBtn.gameObject.SetActive(false);
            progressIcon.fillAmount = 0;
            // Resets the hint so the next download starts from an empty bar and 0M/0M.
            progressText.text = "0M/0M";
        }

        /// <summary>
        /// 设置实验简介图片
        /// </summary>
        private void SetLabtexture(Texture t)
        {
            labtexture.texture = t;
        }
        /// <summary>
        /// 开始下载实验按键
        /// </summary>
        private void ClickdownloadBtn()
        {
            // Refuses when LabItemControl already lists two or more loading items, keeping
            // downloads started from this button to at most two at a time.
            if (LabItemControl.instance.loadingLabItems.Count >= 2)
            {
                OpenPopupMsgBoxHint("当前已达到最大下载数量，请等待其他实验下载完成后重试。", null);
                return;
            }
            // The UI switches to the downloading look only if DownloadLab reports that the
            // download was accepted; on false the buttons stay as they were.
            if (DownloadLab())
            {
                IsDownloading = true;
                downloadHint.gameObject.SetActive(true);
                downloadBtn.gameObject.SetActive(false);
                downloadingBtn.gameObject.SetActive(true);
                downloadingBtnAnim.enabled = true;
            }
        }
        /// <summary>
        /// 更新实验
        /// </summary>
        private void ClickUpdateLabBtn()
        {
            // Same path as a fresh download; only the button that gets hidden differs.
            if (DownloadLab())
            {
                IsDownloading = true;
                downloadHint.gameObject.SetActive(true);
                updateBtn.gameObject.SetActive(false);
                downloadingBtn.gameObject.SetActive(true);
                downloadingBtnAnim.enabled = true;
            }
        }
        /// <summary>
        /// 删除实验
        /// </summary>
        private void DeleteLab()
        {
            // The delete actions run only when the user confirms with OK; cancel just closes the
            // popup and drops the callback.
            OpenPopupMsgBoxHint("确认删除当前实验吗？",
                () =>
                {
                    downloadBtn.gameObject.SetActive(true);
                    // The UI is reset to the not-downloaded state before the files and the
                    // Downloaded record are removed.
                    SetIsCanStartLabState(false);
                    deleteBtn.gameObject.SetActive(false);
                    updateBtn.gameObject.SetActive(false);
                    LabItemControl.instance.DeleteLabItemFile(CurrentLabItem);
                    RecordLabDataManager.RemoveRecordLabs(new RecordLabData(CurrentLabItem), RecordLabType.Downloaded);
                });
        }
        /// <summary>
        /// 收藏按键
        /// </summary>
        private void ClickCollectBtn()
        {
            // Flips the local flag first, then updates the two icons and adds or removes the
            // Collect record to match.
            iscollected = !iscollected;
            if (iscollected)
            {
                collected.gameObject.SetActive(true);
                nocollect.gameObject.SetActive(false);
                RecordLabDataManager.AddRecordLabs(new RecordLabData(CurrentLabItem), RecordLabType.Collect);
            }
            else
            {
                collected.gameObject.SetActive(false);
                nocollect.gameObject.SetActive(true);
                RecordLabDataManager.RemoveRecordLabs(CurrentLabItem, RecordLabType.Collect);
            }
        }
        /// <summary>
        /// 成绩网页
        /// </summary>
        private void GoTOMyScoreWebView()
        {
            // The URL is the school domain plus a fixed grade page, with the user ID, the item's
            // scan value as labid and its cName as labname as query parameters.
            UniWebViewTools.OpenWebView(SchoolInfoArray.CurrentSchoolInfo.schoolDomain + "/mooexp/grade/index.html?userid=" + LogininfoArray.CurrentLogininfo.user.id + "&labid=" + CurrentLabItem.scan + "&labname=" + CurrentLabItem.cName);
        }
        #endregion

        #region 加载并显示实验状态
        /// <summary>
        /// 进入时检查实验状态
        /// </summary>
        private void OnEnterCheckLabState()
        {
            // This modal hint stays up until RefreshFinish closes it.
            HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.hintBox, "正在检查实验状态...", false);
            LabItemControl.UpLoadLabState(CurrentLabItem, RefreshFinish);
        }
        /// <summary>
        /// 加载实验
        /// </summary>
        private void LoadLabInfo()
        {
            if (CurrentLabItem != null)
            {
                labname.text = CurrentLabItem.cName;
                // Uses the cached logo when there is one; otherwise LabItemControl loads it and
                // hands it to SetLabtexture.
                if (CurrentLabItem.lab_logo == null)
                {
                    LabItemControl.LoadLabTexture(CurrentLabItem, SetLabtexture);
                }
                else
                {
                    SetLabtexture(CurrentLabItem.lab_logo);
                }
                introText.text = CurrentLabItem.cNote;
                // Test IDs on the iOS platform path skip LoadLabState entirely. The download,
                // update and delete buttons are hidden, starting is allowed, and neither the
                // lab-status popup nor the collect icons are set.
                if (LoginInfoTool.IsTestID() && BDUtils.GetPlatformPath().Equals("iOS"))
                {
                    Debug.LogOnEditor("关闭下载，更新，删除按钮");
                    OnTestIDEnter();
                    return;
                }
                LoadLabState();
            }
            else
            {
                Debug.Log("找不到当前实验");
            }
        }
        
        /// <summary>
        /// 检查实验状态UI状态
        /// </summary>
        private void LoadLabState()
        {
            // Maps the item's download state to which of download, delete and update is visible
            // and whether start is allowed. The loading and uploading states leave the UI
            // untouched.
            switch (CurrentLabItem._LabItemState)
            {
                case LabItem.LabItemState.None:
                    IsDownloading = false;
                    downloadBtn.gameObject.SetActive(true);
                    deleteBtn.gameObject.SetActive(false);
                    updateBtn.gameObject.SetActive(false);
                    SetIsCanStartLabState(false);
                    break;
                case LabItem.LabItemState.Downloading:
                    downloadBtn.gameObject.SetActive(false);
                    deleteBtn.gameObject.SetActive(false);
                    updateBtn.gameObject.SetActive(false);
                    // A download found already running shows the progress hint, but with the
                    // button animation off, unlike one started from ClickdownloadBtn.
                    downloadingBtnAnim.enabled = false;
                    IsDownloading = true;
                    downloadHint.gameObject.SetActive(true);
                    downloadingBtn.gameObject.SetActive(true);
                    // Attaches the progress handlers so a running download keeps updating the bar;
                    // OnExit detaches them.
                    CurrentLabItem.OnDownLoadProgressChange += UpdateLoadProgress;
                    CurrentLabItem.OnDownLoadFileLengthChange += UpdateLoadfilelength;
                    break;
                case LabItem.LabItemState.Downloaded:
                    IsDownloading = false;
                    downloadBtn.gameObject.SetActive(false);
                    updateBtn.gameObject.SetActive(false);
                    deleteBtn.gameObject.SetActive(true);
                    SetIsCanStartLabState(true);
                    break;
                case LabItem.LabItemState.UnUpDate:
                    IsDownloading = false;
                    downloadBtn.gameObject.SetActive(false);
                    deleteBtn.gameObject.SetActive(true);
                    updateBtn.gameObject.SetActive(true);
                    SetIsCanStartLabState(false);
                    break;
                case LabItem.LabItemState.Loading:
                    break;
                case LabItem.LabItemState.loaded:
                    break;
                case LabItem.LabItemState.Uploading:
                    break;
                case LabItem.LabItemState.Uploaded:
                    break;
                default:
                    break;
            }
            // labStatus 1 and 3 only warn. For 2, both popup buttons pop this panel, so dismissing
            // the notice leaves the detail view.
            switch (CurrentLabItem.labStatus)
            {
                case 1:
                    OpenPopupMsgBoxHint("当前实验处于测试状态，操作实验可能会出现问题。", null);
                    break;
                case 2:
                    OpenPopupMsgBoxHint("当前实验未解锁。"
                        , () =>
                        {
                            HotUIPanelManager.Instance.PopPanel();
                        }
                        , () =>
                        {
                            HotUIPanelManager.Instance.PopPanel();
                        });
                    break;
                case 3:
                    OpenPopupMsgBoxHint("当前实验可能存在问题，如操作中出现问题，请将问题反馈给管理员。", null);
                    break;
                default:
                    break;
            }
            // iscollected and the icons are synced with the stored record on every state load, so
            // they reflect the record rather than the last click.
            if (RecordLabDataManager.MatchRecordLabType(CurrentLabItem, RecordLabType.Collect))
            {
                iscollected = true;
                collected.gameObject.SetActive(true);
                nocollect.gameObject.SetActive(false);
            }
            else
            {
                iscollected = false;
                collected.gameObject.SetActive(false);
                nocollect.gameObject.SetActive(true);
            }
        }
        #endregion

        #region 刷新当前界面
        /// <summary>
        /// 刷新实验按键
        /// </summary>
        private void RefreshTheState()
        {
            // Pull-down refresh reuses the entry-time state check with the same RefreshFinish
            // callback.
            LabItemControl.UpLoadLabState(CurrentLabItem, RefreshFinish);
        }
        /// <summary>
        /// 刷新完成
        /// </summary>
        private void RefreshFinish()
        {
            // Ends the pull animation and closes the checking hint, then redraws the panel from
            // the refreshed item.
            pullDownRefreshTool.OnRefreshFinish();
            HotUIPanelManager.Instance.ClosePlane(HotUIPanelNameEnum.提示弹框Panel);
            LoadLabInfo();
        }
        #endregion

        #region 下载实验与更新销毁按键
        /// <summary>
        /// 开始下载实验
        /// </summary>
        private bool DownloadLab()
        {
            // OnLoadLabError is passed as the failure callback. On success this panel subscribes
            // to the item's progress events and records the item in OnLoadLabitem.
            bool returnbool = LabItemControl.instance.DownLoadLabItem(CurrentLabItem, OnLoadLabError);
            if (returnbool)
            {
                CurrentLabItem.OnDownLoadProgressChange += UpdateLoadProgress;
                // The size text is shown only when there is a nonzero amount to download;
                // otherwise its total would read 0.0M.
                if (CurrentLabItem.NeedUpdateAssetsLength!= 0)
                {
                    progressText.gameObject.SetActive(true);
                }
                else
                {
                    progressText.gameObject.SetActive(false);
                }
                CurrentLabItem.OnDownLoadFileLengthChange += UpdateLoadfilelength;
                OnLoadLabitem.Add(CurrentLabItem);
            }
            return returnbool;
        }
        /// <summary>
        /// 更新下载文件图片进度
        /// </summary>
        private void UpdateLoadProgress(float f)
        {
            // Image.fillAmount clamps to 0..1, so f is read as the fraction of the whole download.
            progressIcon.fillAmount = f;
        }
        /// <summary>
        /// 更新下载进度文字
        /// </summary>
        private void UpdateLoadfilelength(float f)
        {
            // Converts bytes to megabytes with one decimal: f = 5242880 and NeedUpdateAssetsLength
            // = 10485760 give 5.0M/10.0M.
            progressText.text = (f / 1024 / 1024).ToString("0.0") + "M/" + (CurrentLabItem.NeedUpdateAssetsLength / 1024 / 1024).ToString("0.0") + "M";
        }

        /// <summary>
        /// 下载实验完成
        /// </summary>
        private void OnLoadLabOver()
        {
            // Clearing the flag re-enables pull-down refresh. The method then shows delete,
            // enables start and records the item as Downloaded.
            IsDownloading = false;
            ReStartdownloadHint();
            deleteBtn.gameObject.SetActive(true);
            SetIsCanStartLabState(true);
            RecordLabDataManager.AddRecordLabs(new RecordLabData(CurrentLabItem), RecordLabType.Downloaded);
        }
        /// <summary>
        /// 下载实验失败
        /// </summary>
        private void OnLoadLabError()
        {
            Debug.Log("下载实验出错");
            OpenPopupMsgBoxHint("实验下载出错，请检查网络并重试！", null);
            ReStartdownloadHint();
            // Restores whichever entry button matches the item's state; for any other state
            // neither the download nor the update button reappears.
            if (CurrentLabItem._LabItemState == LabItem.LabItemState.None)
            {
                downloadBtn.gameObject.SetActive(true);
            }
            else if (CurrentLabItem._LabItemState == LabItem.LabItemState.UnUpDate)
            {
                updateBtn.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// 下载结束播放
        /// </summary>
        private void PlayAudioOnDownloadCompletes()
        {
            SoundControl.instance.PlayAudio("已完成");
        }
        #endregion

        #region 开始实验
        private void SetIsCanStartLabState(bool b)
        {
            isCanStartLab = b;
            // The start button is orange when starting is allowed and grey (204,204,204)
            // otherwise.
            if (isCanStartLab)
            {
                StartLabBtnImg.color = new Color(254 / 255f, 102 / 255f, 5 / 255f);
            }
            else
            {
                StartLabBtnImg.color = new Color(204 / 255f, 204 / 255f, 204 / 255f);
            }
        }
        private void StartLab()
        {
            if(isCanStartLab)
            {
                // The loading dialog is shown before UploadLab so its progress callbacks have a
                // visible target. The History record is added as soon as loading begins, not when
                // it succeeds.
                UploadHint.gameObject.SetActive(true);
                LoadLabSceneControl.UploadLab(CurrentLabItem, ShowUploadLabProgress, OnUploadLabEnd);
                RecordLabDataManager.AddRecordLabs(new RecordLabData(CurrentLabItem), RecordLabType.History);
            }
            else
            {
                OpenPopupMsgBoxHint("实验需更新或下载，请点击右上角图标更新下载实验！", null);
            }
        }
        private void ShowUploadLabProgress(string lable, float progress)
        {
            UploadHintLable.text = lable;
            // Progress arrives as a fraction: 0.456 becomes 45.6, which the "0" format rounds to
            // 46%.
            UploadProgress.text = (progress*100).ToString("0") + "%";
        }
        private void OnUploadLabEnd()
        {
            UploadHint.gameObject.SetActive(false);
            // Restores the dialog's default label and 0% so the next start begins from a clean
            // state.
            UploadHintLable.text = "正在加载...";
            UploadProgress.text = "0%";
        }
        private void CancelUpLoad()
        {
            // Tells the scene loader to stop, then resets the dialog the same way an error does.
            LoadLabSceneControl.CancelUpLoad();
            OnCancelUpLoad();
        }
        private void OnCancelUpLoad()
        {
            UploadHint.gameObject.SetActive(false);
            UploadHintLable.text = "正在加载...";
            UploadProgress.text = "0%";
        }

        private void OnUpLoadError()
        {
            OnCancelUpLoad();
            OpenPopupMsgBoxHint("加载实验资源出错，请重试；或删除实验重新下载。", null);
        }
        #endregion

        #region 提示框
        /// <summary>
        /// 打开提示框
        /// </summary>
        /// <param name="msg"></param>
        private void OpenPopupMsgBoxHint(string msg, UnityEngine.Events.UnityAction ac_ClickOk, UnityEngine.Events.UnityAction ac_ClickClose = null)
        {
            popupMsgLable.text = msg;
            // The box opens at half scale and grows to full size over 0.3 s.
            popupMsgBox.localScale = UnityEngine.Vector3.one * 0.5f;
            popupMsgBoxHint.gameObject.SetActive(true);
            popupMsgBox.DOScale(UnityEngine.Vector3.one, 0.3f);
            // Callbacks are one-shot. ClosePopupMsgBoxHint stays bound to both buttons from
            // AddListener, while ac_ClickOk and ac_ClickClose are added here and removed by
            // whichever button is clicked, so they do not fire again on a later popup. With both
            // null, the popup just shows the message and closes on either button.
            if (ac_ClickOk != null)
            {
                popupMsgOkBtn.onClick.AddListener(ac_ClickOk);
                popupMsgCloseBtn.onClick.AddListener(() => popupMsgOkBtn.onClick.RemoveListener(ac_ClickOk));
                popupMsgOkBtn.onClick.AddListener(() =>
                {
                    popupMsgOkBtn.onClick.RemoveListener(ac_ClickOk);
                    if (ac_ClickClose != null)
                    {
                        popupMsgCloseBtn.onClick.RemoveListener(ac_ClickClose);
                    }
                });
            }
            if (ac_ClickClose != null)
            {
                popupMsgCloseBtn.onClick.AddListener(ac_ClickClose);
                // Clicking close removes its own callback and the OK callback as well.
                popupMsgCloseBtn.onClick.AddListener(() =>
                {
                    popupMsgCloseBtn.onClick.RemoveListener(ac_ClickClose);
                    if (ac_ClickOk != null)
                    {
                        popupMsgOkBtn.onClick.RemoveListener(ac_ClickOk);
                    }
                });
            }
        }
        /// <summary>
        /// 关闭提示框
        /// </summary>
        private void ClosePopupMsgBoxHint()
        {
            // Only hides the box; any callbacks for the click run from their own listeners.
            popupMsgBoxHint.gameObject.SetActive(false);
        }
        #endregion

        #region 游客开关
        private void OnTestIDEnter()
        {
            // Test-ID mode hides all file buttons and allows starting without checking the
            // download state.
            downloadBtn.gameObject.SetActive(false);
            updateBtn.gameObject.SetActive(false);
            deleteBtn.gameObject.SetActive(false);
            SetIsCanStartLabState(true);
        }
        #endregion
    }
}
