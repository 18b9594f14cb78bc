/*
 * Drives a panel that lists saved lab records of two kinds, chosen with the 实验 and 学习 toggles,
 * with search, multi-select deletion and slide and scale animations. Records for the checked kind
 * are loaded from RecordLabDataManager into the static records list. Their positions are handed to
 * a DynamicInfinityListRenderer, whose pooled items are each wrapped in a LabRecordItem that reads
 * that same list to draw itself. Edit mode shows per-item selectors and a bottom menu, and each
 * selection is stored as a delete flag on a RecordLabData object. OnSelectEnd recomputes the
 * delete button and the select-all state from those flags. Confirming a deletion removes the
 * chosen records through the manager, posts the change and reloads the list.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.最近实验Panel, typeof(RecordLastPanel), "NormalNode")]
    public class RecordLastPanel : HotUIPanelBase
    {

        #region 编辑数据
        [UIComponentPath("TopBg/返回Btn")]
        private Button returnbtn;
        [UIComponentPath("TopBg/编辑Btn")]
        private Button editbth;
        [UIComponentPath("TopBg/完成Bth")]
        private Button edit_end_bth;
        [UIComponentPath("详情")]
        private RectTransform Bottom_bg;
        [UIComponentPath("详情/实验类型/实验")]
        private Toggle LabType_Lab;
        [UIComponentPath("详情/实验类型/实验/Label")]
        private Text LabType_Lab_text;
        /// <summary>
        /// Colors are given as 0–255 channels and divided by 255, so 110 becomes about 0.43, a mid
        /// gray for the label of the unchecked toggle; the checked label uses black.
        /// </summary>
        private Color LabType_Lab_color_state_none = new Color(110, 110, 110, 255) / 255;
        private Color LabType_Lab_color_state_paly = new Color(0, 0, 0);
        /// <summary>
        /// Font sizes for the unchecked and checked toggle labels; both toggles share these sizes
        /// and the colors above.
        /// </summary>
        private int LabType_Lab_size_state_none = 48;
        private int LabType_Lab_size_state_paly = 58;

        [UIComponentPath("详情/实验类型/学习")]
        private Toggle LabType_Study;
        [UIComponentPath("详情/实验类型/学习/Label")]
        private Text LabType_Study_text;
        [UIComponentPath("详情/bg/Search/InputField")]
        private InputField selectInput;
        [UIComponentPath("详情/暂无实验")]
        private RectTransform labRecordNone;
        [UIComponentPath("底部菜单")]
        private RectTransform bottoMenu;
        [UIComponentPath("底部菜单/全选")]
        private Button OnAllSelectBth;
        [UIComponentPath("底部菜单/全选/Label")]
        private Text deleteAllSelect_text;
        [UIComponentPath("底部菜单/Button")]
        private Button deletebth;
        [UIComponentPath("底部菜单/Button/Text")]
        private Text deletebth_text;
        /// <summary>
        /// Delete label colors for the enabled and disabled states, also divided by 255, so 176
        /// becomes about 0.69 for the disabled gray.
        /// </summary>
        private Color deletebth_text_color_state_play = new Color(255, 106, 12, 255) / 255;
        private Color deletebth_text_color_state_none = new Color(176, 176, 176, 255) / 255;

        [UIComponentPath("TopBg/标题")]
        private Text title_text;
        [UIComponentPath("详情/bg/ListContainer/List")]
        private DynamicInfinityListRenderer listRenderer;
        [UIComponentPath("")]
        private RectTransform mainRect;
        [UIComponentPath("Mask")]
        private RectTransform mask;
        [UIComponentPath("Mask/Bg/确定")]
        private Button OnMaskSureBth;

        [UIComponentPath("提示")]
        private RectTransform Tishi;
        [UIComponentPath("提示/Text")]
        private Text Tishi_text;

        /// <summary>
        /// True while records holds a search result rather than the full list for the checked kind;
        /// the next search then reloads the full list before it filters.
        /// </summary>
        private bool Onselect;
        /// <summary>
        /// Select-all state: true means the select-all control shows its checked visual and its
        /// deselect-all text.
        /// </summary>
        private bool ison;
        /// <summary>
        /// Shared by all items: the texture that the first constructed item had, used to reset a
        /// recycled item's background while its own texture loads.
        /// </summary>
        private static Texture default_bg;
        private List<LabRecordItem> labRecordItems = new List<LabRecordItem>();
        /// <summary>
        /// Static and read directly by LabRecordItem, so items index into whatever list this field
        /// holds when they bind; every replacement here is followed by SetDataProvider with a fresh
        /// index list.
        /// </summary>
        private static List<RecordLabData> records = new List<RecordLabData>();
        #endregion
        public override void Init()
        {
            // Runs once: it wraps the renderer's pooled items, wires every listener and hides the
            // edit menu; listeners are added only here, so another Init call would add them twice.
            base.Init();
            this.uIPlaneType = HotUIPanelType.ReverseChange;
            // HandControl receives the panel transform and the same return handler that returnbtn
            // uses.
            new HandControl(goTransform, OnClickReturnBtn);
            labRecordItems.Clear();
            AllBthAddListener();
            InitRendererList();
            bottoMenu.gameObject.SetActive(false);
        }

        public override void OnEnter(params object[] objs)
        {
            // The arguments are ignored; entry always opens on the 实验 kind.
            OnEnter();
        }

        public override void OnEnter()
        {
            // Setting isOn can fire onValueChanged, so OnSelectLabType and the click sound may run
            // before the explicit refresh below, and InitUI then resets the edit and search state.
            LabType_Lab.isOn = true;
            LabType_Study.isOn = false;
            edit_end_bth.gameObject.SetActive(false);
            UpdateLabTypeToogleUI();
            InitUI();
            OnEnterTween();
            base.OnEnter();
        }

        /// <summary>
        /// Set to true by the return button and to false when an item opens the detail panel;
        /// OnPause forwards to the base only when it is true.
        /// </summary>
        private static bool IsPause;
        public override void OnPause()
        {
            if (IsPause)
            {
                base.OnPause();
            }
        }
        public override void OnResume()
        {
            base.OnResume();
            // Coming back clears any search, so the reload below shows the full list of the
            // checked kind rather than an old filtered subset.
            if (!selectInput.text.Equals(string.Empty))
            {
                labNameLast = string.Empty;
                selectInput.text = string.Empty;
            }
            // isSelect false forces a full reload of the checked kind, which picks up records that
            // changed while the panel was paused.
            UpdateLabTypeToogleUI(false, true);
        }

        public override void OnExit()
        {
            // Only the slide-out tween runs, and it deactivates mainRect when it completes.
            OnExitTween();
        }
        public override void OnDestory()
        {
        }

        /// <summary>
        /// Pooled views returned by the renderer; one LabRecordItem wraps each of them, in the same
        /// order.
        /// </summary>
        private DynamicInfinityItem[] Looplist;
        /// <summary>
        /// 初始化实验列表
        /// </summary>
        private void InitRendererList()
        {
            Looplist = listRenderer.InitRendererList();
            for (int i = 0; i < Looplist.Length; i++)
            {
                // Each wrapper gets OnSelectEnd, so tapping a selector refreshes the delete button
                // and the select-all controls.
                labRecordItems.Add(new LabRecordItem(Looplist[i], OnSelectEnd));
            }
        }
        /// <summary>
        /// 初始化UI
        /// </summary>
        private void InitUI()
        {
            // Resets the per-entry state: item selectors, ison, Onselect, the search text, the
            // tip, the confirmation mask and the edit menu; returnbtn is enabled again because the
            // return click disabled it.
            foreach (LabRecordItem item in labRecordItems)
            {
                item.EditObjReset();
            }
            returnbtn.interactable = true;
            Tishi.gameObject.SetActive(false);
            mask.gameObject.SetActive(false);
            Onselect = false;
            ison = false;
            UpdateAllSelect();
            labNameLast = string.Empty;
            selectInput.text = string.Empty;
            bottoMenu.gameObject.SetActive(false);
            edit_end_bth.gameObject.SetActive(false);
        }

        private void updateRecordLabUI(bool IsOnResume = false)
        {
            // The activeSelf of edit_end_bth serves as the edit-mode flag; if edit mode is on and
            // no records are left, edit mode ends and the menu slides out.
            if (edit_end_bth.gameObject.activeSelf && records.Count == 0)
            {
                edit_end_bth.gameObject.SetActive(false);
                // Moves the menu its own height below its rest position, for example to y -160 for
                // a menu 160 high, and deactivates it once the 0.25 s tween ends.
                bottoMenu.DOAnchorPosY(-bottoMenu.sizeDelta.y, 0.25f).
                    SetEase(Ease.Linear).OnComplete(() =>
                    {
                        bottoMenu.gameObject.SetActive(false);
                    });
            }
            if (!edit_end_bth.gameObject.activeSelf)
            {
                // Outside edit mode the edit button shows only when there are records; the list
                // and the empty notice below are never shown together.
                editbth.gameObject.SetActive(records.Count > 0);
            }
            listRenderer.gameObject.SetActive(records.Count > 0);
            labRecordNone.gameObject.SetActive(records.Count == 0);
        }

        #region 按钮添加事件
        /// <summary>
        /// 按钮添加委托
        /// </summary>
        private void AllBthAddListener()
        {
            // UnityEvent listeners run in the order they were added, so each control's logic runs
            // before the sound listeners appended later in this method.
            returnbtn.onClick.AddListener(OnClickReturnBtn);
            editbth.onClick.AddListener(OnClickEditBth);
            edit_end_bth.onClick.AddListener(OnClickEditEndBth);
            LabType_Lab.onValueChanged.AddListener(OnSelectLabType);
            LabType_Study.onValueChanged.AddListener(OnSelectLabType);
            OnAllSelectBth.onClick.AddListener(OnClickDeleteAllSelect);
            // Runs after OnClickDeleteAllSelect on the same click and refreshes the label again
            // from the new ison.
            OnAllSelectBth.onClick.AddListener(UpdateAllSelect);
            deletebth.onClick.AddListener(OnClickDeleteBth);
            OnMaskSureBth.onClick.AddListener(OnClikMaskSureBth);
            selectInput.onEndEdit.AddListener(OnselectInputEnd);
            returnbtn.onClick.AddListener(OnReturnPlayAudio);
            editbth.onClick.AddListener(OnClikPlayAudio);
            edit_end_bth.onClick.AddListener(OnClikPlayAudio);
            // The lambda parameter named ison shadows the field; only the toggle's new value is
            // tested, so the sound plays only for the toggle that turns on.
            LabType_Lab.onValueChanged.AddListener((ison) =>
            {
                if (ison)
                {
                    OnClikPlayAudio();
                }
            });
            LabType_Study.onValueChanged.AddListener((ison) =>
            {
                if (ison)
                {
                    OnClikPlayAudio();
                }
            });
            OnAllSelectBth.onClick.AddListener( OnClikPlayAudio);
            deletebth.onClick.AddListener( OnClikPlayAudio);
            // The entered text is ignored; every end of an edit on the search field plays the
            // click sound, including an empty one.
            selectInput.onEndEdit.AddListener((ison) => OnClikPlayAudio());
        }
        #endregion

        #region 实验记录
        /// <summary>
        /// 按钮点击播放
        /// </summary>
        private void OnClikPlayAudio()
        {
            SoundControl.instance.PlayAudio("点击");
        }
        /// <summary>
        /// 返回按钮点击播放
        /// </summary>
        private void OnReturnPlayAudio()
        {
            SoundControl.instance.PlayAudio("返回");
        }
        /// <summary>
        /// 返回按钮点击
        /// </summary>
        private void OnClickReturnBtn()
        {
            // Clears the delete flags of both kinds so that no selection survives leaving the
            // panel, then pops the panel; disabling returnbtn blocks a second pop until InitUI
            // enables it on the next entry.
            IsPause = true;
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.练习);
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.实验);
            HotUIPanelManager.Instance.PopPanel();
            returnbtn.interactable = false;
        }
        /// <summary>
        /// 编辑
        /// </summary>
        private void OnClickEditBth()
        {
            foreach (LabRecordItem item in labRecordItems)
            {
                item.SetEditObj(true);
            }
            // Edit mode starts with nothing selected: ison is false and the delete button stays
            // disabled until OnSelectEnd finds a flagged record.
            ison = false;
            deletebth.interactable = false;
            deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
            UpdateAllSelect();
            bottoMenu.gameObject.SetActive(true);
            // Places the menu its own height below its rest position and slides it up to y 0 in
            // 0.25 s.
            bottoMenu.rectTransform().anchoredPosition = new Vector2(0, -bottoMenu.sizeDelta.y);
            bottoMenu.DOAnchorPosY(0, 0.25f).SetEase(Ease.Linear);
            editbth.gameObject.SetActive(false);
            edit_end_bth.gameObject.SetActive(true);
        }

        /// <summary>
        /// 编辑完成
        /// </summary>
        private void OnClickEditEndBth()
        {
            foreach (LabRecordItem item in labRecordItems)
            {
                // SetEditObj(false) also clears each item's selection and the flag of its bound
                // record; the loop over records then clears the flags of records that no pooled
                // item is showing.
                item.SetEditObj(false);
            }
            foreach (RecordLabData data in records)
            {
                data.OnDeleteRecordLab(false);
            }
            bottoMenu.DOAnchorPosY(-bottoMenu.sizeDelta.y, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
            {
                bottoMenu.gameObject.SetActive(false);
            });
            editbth.gameObject.SetActive(true);
            edit_end_bth.gameObject.SetActive(false);
        }
        #endregion

        #region 实验类型选择
        /// <summary>
        /// 实验类型
        /// </summary>
        private void OnSelectLabType(bool IsOn)
        {
            // Toggle-off events are ignored, so only the toggle that turns on refreshes, with
            // isSelect true.
            if (!IsOn)
            {
                return;
            }
            UpdateLabTypeToogleUI(true);
        }

        /// <summary>
        /// The kind whose records were loaded last; it is used to detect a reselection of the same
        /// kind and is passed to RemoveRecordLabs when records are deleted.
        /// </summary>
        private RecordLabType labTypeLast;
        /// <summary>
        /// 切换实验成功
        /// </summary>
        private void UpdateLabTypeToogleUI(bool isSelect = false, bool IsOnResume = false)
        {
            // When select-all is on, it is switched off and the delete flags of both kinds are
            // cleared before the switch.
            if (ison)
            {
                ison = false;
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.练习);
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.实验);
                UpdateAllSelect();
            }
            // The checked toggle's label gets the larger black style and its kind is loaded; the
            // unchecked label gets the smaller gray style.
            if (LabType_Lab.isOn)
            {
                LabType_Lab_text.color = LabType_Lab_color_state_paly;
                LabType_Lab_text.fontSize = LabType_Lab_size_state_paly;
                UpdateLabUIDataInfo(RecordLabType.实验, isSelect, IsOnResume);
            }
            else
            {
                LabType_Lab_text.color = LabType_Lab_color_state_none;
                LabType_Lab_text.fontSize = LabType_Lab_size_state_none;
            }

            if (LabType_Study.isOn)
            {
                LabType_Study_text.color = LabType_Lab_color_state_paly;
                LabType_Study_text.fontSize = LabType_Lab_size_state_paly;
                UpdateLabUIDataInfo(RecordLabType.练习, isSelect, IsOnResume);
            }
            else
            {
                LabType_Study_text.color = LabType_Lab_color_state_none;
                LabType_Study_text.fontSize = LabType_Lab_size_state_none;
            }
        }
        #endregion

        #region 编辑中
        /// <summary>
        /// 全选
        /// </summary>
        private void OnClickDeleteAllSelect()
        {
            try
            {
                // Flips select-all. The items update the records they are bound to, and the
                // records loop covers entries that no pooled item is bound to; the delete button
                // is enabled exactly when select-all is now on.
                ison = !ison;
                foreach (LabRecordItem item in labRecordItems)
                {
                    item.OnSelect(ison);
                }
                deletebth.interactable = ison;
                deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;

                foreach (RecordLabData data in records)
                {
                    data.OnDeleteRecordLab(ison);
                }
                UpdateAllSelect();
            }
            catch (System.Exception ex)
            {
                // Failures are only logged; any state already changed above stays as it is.
                PRIBEVANDebug.Log($"编辑错误{ex.Message}");
            }

        }
        /// <summary>
        /// 更新全选
        /// </summary>
        private void UpdateAllSelect()
        {
            // Children "0" and "1" of the button are the unchecked and checked visuals, and
            // exactly one of them is active, matching ison.
            deleteAllSelect_text.text = ison ? "全不选" : "全选";
            OnAllSelectBth.transform.Find("0").gameObject.SetActive(!ison);
            OnAllSelectBth.transform.Find("1").gameObject.SetActive(ison);
        }
        /// <summary>
        /// 删除实验记录
        /// </summary>
        public void OnClickDeleteBth()
        {
            // Opens the confirmation mask with its Bg growing from zero to full scale over 0.3 s;
            // nothing is removed until the confirm button is pressed.
            mask.gameObject.SetActive(true);
            mask.Find("Bg").localScale = Vector3.zero;
            mask.Find("Bg").DOScale(Vector3.one, 0.3f).SetEase(Ease.Linear);
        }
        /// <summary>
        /// 弹窗确定
        /// </summary>
        private void OnClikMaskSureBth()
        {
            try
            {
                // The mask shrinks in 0.1 s and is deactivated in the completion callback, while
                // the deletion below runs at once.
                mask.Find("Bg").DOScale(Vector3.zero, 0.1f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    mask.gameObject.SetActive(false);
                });
                foreach (LabRecordItem item in labRecordItems)
                {
                    // Hides each pooled item that is selected before the list is rebuilt.
                    item.DeleLabRecordItemData();
                }
                List<RecordLabData> removeRecords = new List<RecordLabData>();
                bool LabDataDele = false;
                // Records for which GetRecordLabData returns true are collected first, so the scan
                // over records finishes before any RemoveRecordLabs call.
                for (int i = 0; i < records.Count; i++)
                {
                    if (records[i].GetRecordLabData())
                    {
                        LabDataDele = true;
                        removeRecords.Add(records[i]);
                    }
                }
                bool dele = false;
                foreach (var item in removeRecords)
                {
                    // Removal uses labTypeLast, the kind currently loaded; dele is true if at
                    // least one call reports success, and only then is PostJosn called and the
                    // success tip shown.
                    if (RecordLabDataManager.RemoveRecordLabs(item, labTypeLast, false))
                    {
                        dele = true;
                    }
                }
                foreach (LabRecordItem item in labRecordItems)
                {
                    // EditReset clears only each item's own selection and visuals, not the record
                    // flags.
                    item.EditReset();
                }
                // Recomputes the delete button and the select-all state from the flags left in
                // records.
                OnSelectEnd();
                if (dele)
                {
                    RecordLabDataManager.PostJosn();
                    ShowTishi("删除成功");
                }
                bottoMenu.gameObject.SetActive(false);
                edit_end_bth.gameObject.SetActive(false);
                // LabDataDele is set when any record was a candidate, even if no removal
                // succeeded, and it triggers a reload of the checked kind.
                if (LabDataDele)
                {
                    UpdateLabTypeToogleUI();
                }
            }
            catch (System.Exception ex)
            {
                // Any exception shows the failure tip and is logged; steps that already ran are
                // not undone.
                ShowTishi("删除失败");
                PRIBEVANDebug.Log($"删除记录错误{ex.Message}");
            }
        }
        /// <summary>
        /// 显示提示
        /// </summary>
        /// <param name="messgae"></param>
        private void ShowTishi(string messgae)
        {
            // The tip grows from zero in 0.25 s, holds for 0.5 s through a tween to the scale it
            // already has, shrinks in 0.25 s and is then hidden, about one second in all.
            Tishi.gameObject.SetActive(true);
            Tishi_text.text = messgae;
            Tishi.localScale = Vector3.zero;
            Tishi.DOScale(Vector3.one, 0.25f).OnComplete(() =>
            {
                Tishi.DOScale(Vector3.one, 0.5f).OnComplete(() =>
                {
                    Tishi.DOScale(Vector3.zero, 0.25f).OnComplete(() =>
                    {
                        Tishi.gameObject.SetActive(false);
                    });
                });
            });
        }
        #endregion

        #region 搜索
        /// <summary>
        /// 记录上次搜索
        /// </summary>
        private string labNameLast;
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="labName"></param>
        private void OnselectInputEnd(string labName)
        {
            try
            {
                // A search while edit mode is open first leaves edit mode at once: the selection
                // and all record flags are cleared, and the menu and the edit-end button are
                // hidden without animation.
                if (bottoMenu.gameObject.activeSelf)
                {
                    if (ison)
                    {
                        ison = false;
                        foreach (LabRecordItem item in labRecordItems)
                        {
                            item.OnSelect(ison);
                        }
                        deletebth.interactable = ison;
                        deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
                    }
                    foreach (RecordLabData data in records)
                    {
                        data.OnDeleteRecordLab(false);
                    }
                    UpdateAllSelect();
                    bottoMenu.gameObject.SetActive(false);
                    edit_end_bth.gameObject.SetActive(false);
                }
                if (labName.Length > 0)
                {
                    // Repeating the previous query does nothing; this comparison relies on
                    // labNameLast being non-null, which InitUI and OnResume ensure.
                    if (labNameLast.Equals(labName))
                    {
                        return;
                    }
                    labNameLast = labName;
                    // After an earlier search, records holds only its matches, so the full list of
                    // the checked kind is loaded again and the new query filters all records
                    // rather than the previous result.
                    if (Onselect)
                    {
                        // 0 when the 实验 toggle is on, 1 otherwise.
                        int labDataType = LabType_Lab.isOn ? 0 : 1;
                        if (RecordLabDataManager.GetDataIsNull(labDataType))
                        {
                            records = RecordLabDataManager.GetRecordLabDatas(labDataType);
                        }
                        else
                        {
                            records = new List<RecordLabData>();
                        }
                    }

                    // Regex.Escape makes the query a literal pattern, so this is a case-sensitive
                    // substring test: "a.b" matches names that contain a.b but not "axb".
                    var regex = new Regex(Regex.Escape(labName));

                    var enumerator = records.GetEnumerator();
                    List<RecordLabData> findInfoList = new List<RecordLabData>();
                    while (enumerator.MoveNext())
                    {
                        if (regex.Match(enumerator.Current.LabName).Success)
                        {
                            findInfoList.Add(enumerator.Current);
                        }
                    }
                    // From here records is the filtered list, and Onselect marks that for the next
                    // query.
                    Onselect = true;
                    records = findInfoList;
                    // Scrolls to the top, hides every pooled item and shows the empty notice;
                    // SetDataProvider then binds one index per match, and updateRecordLabUI swaps
                    // the notice for the list when there are matches.
                    listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                    listRenderer.gameObject.SetActive(false);
                    labRecordNone.gameObject.SetActive(true);
                    foreach (LabRecordItem item in labRecordItems)
                    {
                        item.CloseRecordItemData();
                    }
                    List<int> indexList = new List<int>();
                    for (int i = 0; i < records.Count; i++)
                    {
                        indexList.Add(i);
                    }
                    listRenderer.SetDataProvider(indexList);
                    updateRecordLabUI();
                }
                else
                {
                    // An empty query restores the full list of the checked kind; isSelect is
                    // false, so this is a full reload.
                    labNameLast = string.Empty;
                    if (LabType_Lab.isOn)
                    {

                        UpdateLabUIDataInfo(RecordLabType.实验);
                    }
                    else if (LabType_Study.isOn)
                    {
                        UpdateLabUIDataInfo(RecordLabType.练习);
                    }
                }
            }
            catch (System.Exception ex)
            {
                PRIBEVANDebug.Log($"搜索错误：{ex.Message}");
            }
        }
        #endregion



        /// <summary>
        /// 刷新UI
        /// </summary>
        /// <param name="labType"></param>
        /// <param name="isSelect"></param>
        /// <param name="IsOnResume"></param>
        private void UpdateLabUIDataInfo(RecordLabType labType, bool isSelect = false, bool IsOnResume = false)
        {
            try
            {
                // With isSelect true, every item's edit state is reset first. Reselecting the kind
                // already loaded only leaves edit mode and slides the menu out, keeping records as
                // they are; switching kinds hides the menu at once and falls through to the
                // reload.
                if (isSelect)
                {

                    foreach (LabRecordItem item in labRecordItems)
                    {
                        item.EditObjReset();
                    }
                    if (labType == labTypeLast)
                    {
                        editbth.gameObject.SetActive(records.Count > 0);
                        edit_end_bth.gameObject.SetActive(false);
                        bottoMenu.DOAnchorPosY(-bottoMenu.sizeDelta.y, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            bottoMenu.gameObject.SetActive(false);
                        });
                        return;
                    }
                    else
                    {
                        edit_end_bth.gameObject.SetActive(false);
                        bottoMenu.gameObject.SetActive(false);
                    }
                }
                // Full reload: clears the search mark, remembers the kind, scrolls to the top,
                // hides all items and shows the empty notice until data is bound.
                Onselect = false;
                labTypeLast = labType;
                listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                listRenderer.gameObject.SetActive(false);
                labRecordNone.gameObject.SetActive(true);
                foreach (LabRecordItem item in labRecordItems)
                {
                    item.CloseRecordItemData();
                }
                // When GetDataIsNull returns true the list comes from GetRecordLabDatas; otherwise
                // records becomes a new empty list, which leaves the list hidden and the empty
                // notice shown.
                if (RecordLabDataManager.GetDataIsNull((int)labType))
                {
                    records = RecordLabDataManager.GetRecordLabDatas((int)labType);
                }
                else
                {
                    records = new List<RecordLabData>();
                }
                // The renderer receives the positions 0 to Count-1, for example [0,1,2] for three
                // records; UpdateLabRecordItemData maps each position to a record in reverse
                // order.
                List<int> indexList = new List<int>();
                for (int i = 0; i < records.Count; i++)
                {
                    indexList.Add(i);
                }
                listRenderer.SetDataProvider(indexList);
                updateRecordLabUI(IsOnResume);
            }
            catch (System.Exception ex)
            {
                PRIBEVANDebug.Log($"UI更新出错：{ex.Message}");
            }
        }
        /// <summary>
        /// UI入场动画
        /// </summary>
        private void OnEnterTween()
        {
            // Resets mainRect to the origin and the return icon to opaque white, both of which
            // OnExitTween changes; Bottom_bg starts half its width to the right, for example at x
            // 540 when it is 1080 wide, and slides to x 0 in 0.3 s.
            mainRect.GetComponent<Image>().enabled = false;
            mainRect.localPosition = Vector3.zero;
            returnbtn.transform.Find("icon").GetComponent<Image>().color = Color.white;
            Bottom_bg.localPosition = new Vector3(Bottom_bg.rect.width * 0.5f, Bottom_bg.localPosition.y, 0);
            Bottom_bg.DOLocalMoveX(0, 0.3f).SetEase(Ease.Linear);
        }
        /// <summary>
        /// UI出场动画
        /// </summary>
        private void OnExitTween()
        {
            // returnbtn moves to mainRect's parent so it stays in place while mainRect slides out
            // by its own width and the icon fades to transparent in 0.3 s; on completion mainRect
            // is deactivated and the button goes back under TopBg at anchored position (35, 20).
            returnbtn.rectTransform().SetParent(mainRect.parent);
            returnbtn.transform.Find("icon").GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.3f);
            mainRect.DOLocalMoveX(mainRect.rect.width, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
              {
                  mainRect.gameObject.SetActive(false);
                  returnbtn.rectTransform().SetParent(mainRect.Find("TopBg"));
                  returnbtn.rectTransform().anchoredPosition = new Vector2(35, 20);
              });
        }

        /// <summary>
        /// 选中个数
        /// </summary>
        private void OnSelectEnd()
        {
            // Scans every record in records, including those that no item shows: the delete button
            // is enabled if any record is flagged, and select-all is on only if every record is
            // flagged; flags [true,false,true] give an enabled button with select-all off.
            bool isAllSelect = true;
            deletebth.interactable = false;
            foreach (RecordLabData data in records)
            {
                if (!data.deleLabIs)
                {
                    isAllSelect = false;
                }
                else if (!deletebth.interactable)
                {
                    deletebth.interactable = true;
                }
            }
            deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
            ison = isAllSelect;
            UpdateAllSelect();
        }
        #region 清除所有数据
        /// <summary>
        /// 清空所有数据
        /// </summary>
        public void ClearAllDatas()
        {
            // Destroys the pooled item objects and clears their wrappers from labRecordItems.
            foreach (LabRecordItem data in labRecordItems)
            {
                GameObject.Destroy(data.labRecordItem.gameObject);
            }
            labRecordItems.Clear();
        }
        #endregion

        /// <summary>
        ///  展示列表渲染
        /// </summary>
        private class LabRecordItem
        {
            #region 变量区
            /// <summary>
            /// 实验记录
            /// </summary>
            public RectTransform labRecordItem;

            #endregion
            /// <summary>
            /// 是否选中
            /// </summary>
            private bool isOn;
            /// <summary>
            /// 编辑对象
            /// </summary>
            private GameObject edit_obj;
            /// <summary>
            /// 实验背景
            /// </summary>
            private RawImage lab_bg_image;
            /// <summary>
            /// 实验名称
            /// </summary>
            private Text lab_name_text;
            /// <summary>
            /// 实验类型
            /// </summary>
            private Text lab_type_text;
            /// <summary>
            /// 实验时间
            /// </summary>
            private Text lab_time_text;
            /// <summary>
            /// 实验记录数据索引
            /// </summary>
            private int labItemIndex;

            /// <summary>
            /// Button on the item root; its listener is replaced on every bind.
            /// </summary>
            private Button OnRecordLabBth;

            /// <summary>
            /// The panel's OnSelectEnd, called after a tap changes this item's selection.
            /// </summary>
            private Action OnSelectEnd;
            public LabRecordItem(DynamicInfinityItem dynamicInfinityItem, Action OnSelectEnd)
            {
                this.OnSelectEnd = OnSelectEnd;
                // Caches the child lookups by path, hides the selector and the item, and registers
                // UpdateLabRecordItemData as the renderer's update handler.
                labRecordItem = dynamicInfinityItem.rectTransform();
                OnRecordLabBth = labRecordItem.GetComponent<Button>();
                edit_obj = labRecordItem.Find("编辑按钮").gameObject;
                isOn = false;
                edit_obj.SetActive(false);
                lab_bg_image = labRecordItem.Find("实验信息/实验背景/bg").GetComponent<RawImage>();
                // default_bg is static, so only the first item constructed sets it, and it stays
                // set for every later item.
                if (default_bg == null)
                {
                    default_bg = lab_bg_image.texture;
                }
                lab_name_text = labRecordItem.Find("实验信息/实验名称").GetComponent<Text>();
                lab_type_text = labRecordItem.Find("实验信息/实验分类/Text").GetComponent<Text>();
                lab_time_text = labRecordItem.Find("实验信息/实验时间/Text").GetComponent<Text>();
                dynamicInfinityItem.OnUpdateDataHandler = UpdateLabRecordItemData;
                labRecordItem.gameObject.SetActive(false);
            }
            public void UpdateLabRecordItemData(int labItemIndex)
            {
                // Maps the renderer position to records in reverse: with 5 records, position 0
                // shows records[4] and position 4 shows records[0].
                this.labItemIndex = records.Count - labItemIndex - 1;
                // If the lab id has no LabItemControl entry, binding stops here and the item keeps
                // its previous texts and click handler.
                if (LabItemControl.GetLabItem(records[this.labItemIndex].LabId) == null)
                {
                    return;
                }
                // The selection is read back from the record's flag, so a recycled item shows the
                // right selector.
                isOn = records[this.labItemIndex].deleLabIs;
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                // The item's name is set to the lab id, and both the click handler and the texture
                // callback read it back.
                labRecordItem.name = records[this.labItemIndex].LabId;
                lab_name_text.text = records[this.labItemIndex].LabName;
                // The category label is 30 units wide per character of cjd, so 4 characters give
                // 120, and its height is kept.
                lab_type_text.rectTransform.sizeDelta = new Vector2(30 * LabItemControl.GetLabItem(records[this.labItemIndex].LabId).cjd.Length, lab_type_text.rectTransform.sizeDelta.y);
                lab_type_text.text = LabItemControl.GetLabItem(records[this.labItemIndex].LabId).cjd;
                lab_time_text.text = records[this.labItemIndex].startTime;
                // Listeners are cleared before one is added, so a recycled item never keeps
                // handlers from earlier binds.
                OnRecordLabBth.onClick.RemoveAllListeners();
                OnRecordLabBth.onClick.AddListener(() =>
                {
                    // In edit mode a tap toggles the selection; otherwise IsPause is set to false,
                    // so OnPause will not call base.OnPause, and the detail panel is pushed with
                    // the lab id.
                    if (edit_obj.activeSelf)
                    {
                        OnSelect();
                        return;
                    }
                    IsPause = false;
                    SoundControl.instance.PlayAudio("点击");
                    HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel, labRecordItem.name);
                });
                // The shared default texture is shown until the load below completes.
                if (default_bg != null)
                {
                    lab_bg_image.texture = default_bg;
                }
                string requestLabId = records[this.labItemIndex].LabId;
                LabItemControl.LoadLabTexture(LabItemControl.GetLabItem(requestLabId), (t) =>
                {
                    // The item may be bound to another record before loading finishes; comparing
                    // its current name with the requested id drops textures that arrive for an
                    // earlier record.
                    if (labRecordItem.name == requestLabId)
                    {
                        lab_bg_image.texture = t;
                    }
                });
            }
            /// <summary>
            /// 删除数据
            /// </summary>
            public void DeleLabRecordItemData()
            {
                // Hides the item only when it is selected; the panel removes the record itself.
                if (isOn)
                {
                    labRecordItem.gameObject.SetActive(false);
                }
            }
            /// <summary>
            /// 关闭当前数据
            /// </summary>
            public void CloseRecordItemData()
            {
                // Hides the selector as well as the item, which is done before a list is bound
                // again.
                edit_obj.SetActive(false);
                labRecordItem.gameObject.SetActive(false);
            }
            /// <summary>
            /// 设置是否编辑中
            /// </summary>
            /// <param name="active"></param>
            public void SetEditObj(bool active)
            {
                edit_obj.SetActive(active);
                // Leaving edit mode also clears the selection through OnSelect(false).
                if (!active)
                {
                    OnSelect(active);
                }
            }

            public void OnSelect(bool select)
            {
                isOn = select;
                // The write to the record's delete flag is skipped when labItemIndex is not below
                // records.Count, for example when records is empty.
                if (records.Count > labItemIndex)
                {
                    records[labItemIndex].OnDeleteRecordLab(isOn);
                }
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
            }
            /// <summary>
            /// 切换选中
            /// </summary>
            private void OnSelect()
            {
                // Tap handler: flips the state, writes it to the record, plays the click sound and
                // notifies the panel.
                isOn = !isOn;
                OnSelect(isOn);
                SoundControl.instance.PlayAudio("点击");
                UpdateSelectUI();
            }
            public void UpdateSelectUI()
            {
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                // The panel is notified only for an item that is visible.
                if (labRecordItem.gameObject.activeSelf)
                {
                    OnSelectEnd?.Invoke();
                }
            }
            /// <summary>
            /// 实验编辑状态重置
            /// </summary>
            public void EditReset()
            {


                // Clears only the item's own state and selector visuals; the record's flag is left
                // as it is.
                if (isOn)
                {
                    isOn = false;
                }
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
            }
            /// <summary>
            /// 实验记录编辑重置
            /// </summary>
            public void EditObjReset()
            {
                // Also hides the selector, which ends edit mode for this item.
                EditReset();
                edit_obj.gameObject.SetActive(false);
            }

        }


    }
}
