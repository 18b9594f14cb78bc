/*
 * Shows saved lab records of two kinds, Lab and Study, in a recycled list, with a name search and
 * an edit mode for selecting and deleting records. Init must run before OnEnter, because it builds
 * one LabRecordItem per pooled list row and attaches every listener. The static records list holds
 * the current type's records or a filtered subset, and both the panel and the nested rows read it.
 * Selection is stored as a flag on each RecordLabData through OnDeleteRecordLab and read back as
 * deleLabIs. OnSelectEnd turns those flags into the select-all and delete-button state, and
 * confirming the mask removes the flagged records through RecordLabDataManager and then reloads
 * the list.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    /// <summary>
    /// Registers this class with the panel system under this enum value and node name.
    /// </summary>
    [UIAttribute(HotUIPanelNameEnum.我的收藏Panel, typeof(CollectPanel), "NormalNode")]
    public class CollectPanel : HotUIPanelBase
    {
        //返回按钮
        [UIComponentPath("TopBg/返回Btn")]
        private Button returnbtn;

        //编辑按钮
        [UIComponentPath("TopBg/编辑Btn")]
        private Button editbth;

        //完成按钮
        [UIComponentPath("TopBg/完成Bth")]
        private Button edit_end_bth;

        //详情
        [UIComponentPath("详情")]
        private RectTransform Bottom_bg;

        [UIComponentPath("详情/实验类型/实验")]
        private Toggle LabType_Lab;

        /// <summary>
        /// Label colour for an unselected type tab; the selected colour on the next line is black.
        /// UpdateLabTypeToogleUI applies both pairs to the Study label as well.
        /// </summary>
        private Color LabType_Lab_color_state_none = new Color(110/255f, 110 / 255f, 110 / 255f, 1);
        private Color LabType_Lab_color_state_paly = new Color(0, 0, 0, 1);

        [UIComponentPath("详情/实验类型/实验/Label")]
        private Text LabType_Lab_text;

        /// <summary>
        /// Font size for an unselected tab label; a selected tab uses 58 instead.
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

        //删除按钮
        [UIComponentPath("底部菜单/Button")]
        private Button deletebth;

        /// <summary>
        /// Text colour for the delete button while it is interactable; the grey on the next line is
        /// used while it is disabled.
        /// </summary>
        private Color deletebth_text_color_state_play = new Color(1, 106 / 255f, 12 / 255f, 1);
        private Color deletebth_text_color_state_none = new Color(176 / 255f, 176 / 255f, 176 / 255f, 1);

        [UIComponentPath("底部菜单/Button/Text")]
        private Text deletebth_text;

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

        //是否选择
        private bool Onselect;

        //全选
        private bool ison;

        /// <summary>
        /// Holds one wrapper per pooled row, so its count is the renderer's pool size, not the
        /// number of records.
        /// </summary>
        private List<LabRecordItem> labRecordItems = new List<LabRecordItem>();
        /// <summary>
        /// Static so the nested LabRecordItem can index it. The list is either the full list for
        /// labTypeLast or, while Onselect is true, a filtered search result.
        /// </summary>
        private static List<RecordLabData> records = new List<RecordLabData>();

        //默认背景
        private static Texture default_bg;

        /// <summary>
        /// 循环列表
        /// </summary>
        private DynamicInfinityItem[] Looplist;

        /// <summary>
        /// 状态隔离
        /// </summary>
        private static bool IsPause;

        /// <summary>
        /// Holds the last non-empty search text; ending an edit with the same text returns early
        /// without filtering again.
        /// </summary>
        private string labNameLast;
        /// <summary>
        /// Holds the record type currently loaded. UpdateLabUIDataInfo compares against it to skip
        /// reloading, and the delete step passes it to RemoveRecordLabs.
        /// </summary>
        private RecordLabType labTypeLast;

        public override void Init()
        {
            base.Init();
            uIPlaneType = HotUIPanelType.ReverseChange;
            new HandControl(goTransform, OnClickReturnBtn);
            // Cleared before InitRendererList adds wrappers, so a repeated Init does not keep
            // wrappers for rows from an earlier pool.
            labRecordItems.Clear();

            AllBthAddListener();
            InitRendererList();

            bottoMenu.gameObject.SetActive(false);
        }

        public override void OnEnter(params object[] objs)
        {
            OnEnter();
        }

        public override void OnEnter()
        {
            // Setting isOn fires onValueChanged only when the value changes, so a real switch to
            // Lab also runs OnSelectLabType. The call on the next-but-one line reloads the data
            // either way.
            LabType_Lab.isOn = true;
            LabType_Study.isOn = false;
            edit_end_bth.gameObject.SetActive(false);
            UpdateLabTypeToogleUI();
            // Runs after the data load so that edit mode, the select-all state and the search text
            // all start cleared whatever the load did.
            InitUI();
            OnEnterTween();
            base.OnEnter();
        }

        public override void OnPause()
        {
            // IsPause is true only after the return button and false after a row opens its detail
            // panel, so covering this panel with that detail panel skips base.OnPause.
            if (IsPause)
            {
                base.OnPause();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // A leftover search filter is cleared so the reload on the next line shows the full
            // list again. Setting the text does not raise onEndEdit.
            if (!selectInput.text.Equals(string.Empty))
            {
                labNameLast = string.Empty;
                selectInput.text = string.Empty;
            }

            // With isSelect false, UpdateLabUIDataInfo always reloads from the manager, so records
            // changed while this panel was covered show up.
            UpdateLabTypeToogleUI(false, true);
        }

        public override void OnExit()
        {
            // Only the slide-out tween runs here; it deactivates mainRect when it completes.
            OnExitTween();
        }

        public override void OnDestory()
        {
        }

        /// <summary>
        /// 初始化无限循环列表
        /// </summary>
        private void InitRendererList()
        {
            // The renderer builds the pooled rows. Each wrapper gets OnSelectEnd so that a tap on
            // a row refreshes the select-all and delete-button state.
            Looplist = listRenderer.InitRendererList();
            for (int i = 0; i < Looplist.Length; i++)
            {
                labRecordItems.Add(new LabRecordItem(Looplist[i], OnSelectEnd));
            }
        }

        private void InitUI()
        {
            foreach (LabRecordItem labRecordItem in labRecordItems)
            {
                // Hides each row's edit controls and clears its selected look; the records' flags
                // are not touched here.
                labRecordItem.EditObjReset();
            }
            // Undoes the block set by OnClickReturnBtn, so the panel can be left again after it is
            // re-entered.
            returnbtn.interactable = true;
            Tishi.gameObject.SetActive(false);
            mask.gameObject.SetActive(false);
            // Onselect false marks records as an unfiltered list, which matches the clearing of
            // the search text below.
            Onselect = false;
            ison = false;
            UpdateAllSelect();
            labNameLast = string.Empty;
            selectInput.text = string.Empty;
            bottoMenu.gameObject.SetActive(false);
            edit_end_bth.gameObject.SetActive(false);
        }

        /// <summary>
        /// 根据情况 开启/关闭 编辑 按钮 按钮
        /// </summary>
        private void updateRecordLabUI(bool IsOnResume = false)
        {
            // When edit mode is open and the list has become empty, edit mode closes and the menu
            // slides down by its own height, then deactivates when the tween completes.
            if (edit_end_bth.gameObject.activeSelf && records.Count == 0)
            {
                edit_end_bth.gameObject.SetActive(false);
                bottoMenu.rectTransform().DOAnchorPosY(-bottoMenu.rectTransform().sizeDelta.y, 0.25f).SetEase(Ease.Linear)
                    .OnComplete(() =>
                    {
                        bottoMenu.gameObject.SetActive(false);
                    });
            }
            // The edit button is changed only outside edit mode and appears only when at least one
            // record exists.
            if (!edit_end_bth.gameObject.activeSelf)
            {
                editbth.gameObject.SetActive(records.Count > 0);
            }
            // The list and the empty placeholder are mutually exclusive, chosen by whether records
            // is empty.
            listRenderer.gameObject.SetActive(records.Count > 0);
            labRecordNone.gameObject.SetActive(records.Count == 0);
        }

        //绑定点击事件
        private void AllBthAddListener()
        {
            returnbtn.onClick.AddListener(OnClickReturnBtn);
            editbth.onClick.AddListener(OnClickEditBth);
            edit_end_bth.onClick.AddListener(OnClickEditEndBth);
            // Both toggles share this handler, and it ignores the off event, so switching tabs
            // triggers a single reload.
            LabType_Lab.onValueChanged.AddListener(OnSelectLabType);
            LabType_Study.onValueChanged.AddListener(OnSelectLabType);
            // Both listeners fire on one click in this order: the state is toggled first, then the
            // indicator is redrawn.
            OnAllSelectBth.onClick.AddListener(OnClickDeleteAllSelect);
            OnAllSelectBth.onClick.AddListener(UpdateAllSelect);
            deletebth.onClick.AddListener(OnClickDeleteBth);
            OnMaskSureBth.onClick.AddListener(OnClikMaskSureBth);
            selectInput.onEndEdit.AddListener(OnselectInputEnd);

            //绑定音效
            returnbtn.onClick.AddListener(OnReturnPlayAudio);
            editbth.onClick.AddListener(OnClikPlayAudio);
            edit_end_bth.onClick.AddListener(OnClikPlayAudio);
            // The click sound plays only for the toggle that turns on, so one tab switch plays it
            // once.
            LabType_Lab.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnClikPlayAudio();
                }
            });
            LabType_Study.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnClikPlayAudio();
                }
            });
            OnAllSelectBth.onClick.AddListener(OnClikPlayAudio);
            deletebth.onClick.AddListener(OnClikPlayAudio);
            // Plays the sound on every end of editing, including when the text is empty.
            selectInput.onEndEdit.AddListener((string ison) =>
            {
                OnClikPlayAudio();
            });
        }

        private void OnClikPlayAudio()
        {
            SoundControl.instance.PlayAudio("点击");
        }

        private void OnReturnPlayAudio()
        {
            SoundControl.instance.PlayAudio("返回");
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        private void OnClickReturnBtn()
        {
            // Makes the next OnPause call reach base.OnPause.
            IsPause = true;
            // Clears the delete flags for both types in the manager, so selections do not survive
            // leaving the panel.
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.Lab);
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.Study);
            HotUIPanelManager.Instance.PopPanel();
            // Blocks a second pop while the exit tween runs; InitUI turns the button back on.
            returnbtn.interactable = false;
        }

        /// <summary>
        /// 编辑按钮
        /// </summary>
        private void OnClickEditBth()
        {
            foreach (LabRecordItem labRecordItem in labRecordItems)
            {
                // Shows the selection control on every pooled row, including rows not currently in
                // use.
                labRecordItem.SetEditObj(true);
            }

            ison = false;
            // Delete starts disabled and is enabled by OnSelectEnd or select-all once something is
            // flagged.
            deletebth.interactable = false;
            deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;

            UpdateAllSelect();
            bottoMenu.gameObject.SetActive(true);
            // Places the menu its own height below its rest position, then slides it to y 0 in
            // 0.25 s. For example, a menu 160 high starts at -160.
            bottoMenu.rectTransform().anchoredPosition = new Vector2(0, -bottoMenu.rectTransform().sizeDelta.y);
            bottoMenu.rectTransform().DOAnchorPosY(0, 0.25f).SetEase(Ease.Linear);
            editbth.gameObject.SetActive(false);
            edit_end_bth.gameObject.SetActive(true);
        }

        /// <summary>
        /// 完成
        /// </summary>
        private void OnClickEditEndBth()
        {
            foreach (LabRecordItem labRecordItem in labRecordItems)
            {
                // Passing false also deselects each row and clears the flag of the record that row
                // shows.
                labRecordItem.SetEditObj(false);
            }
            // Clears the flag on every record, including records that no pooled row is showing at
            // the moment.
            foreach (RecordLabData record in records)
            {
                record.OnDeleteRecordLab(false);
            }
            bottoMenu.rectTransform().DOAnchorPosY(-bottoMenu.rectTransform().sizeDelta.y, 0.25f).SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    bottoMenu.gameObject.SetActive(false);
                });
            editbth.gameObject.SetActive(true);
            edit_end_bth.gameObject.SetActive(false);
        }

        private void OnSelectLabType(bool IsOn)
        {
            if (!IsOn)
            {
                return;
            }

            UpdateLabTypeToogleUI(true);
        }

        private void UpdateLabTypeToogleUI(bool isSelect = false, bool IsOnResume = false)
        {
            // If select-all was on, the manager's flags for both types are cleared before the list
            // changes, so a switch does not carry old selections into a later delete.
            if (ison)
            {
                ison = false;
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.Lab);
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.Study);
                UpdateAllSelect();
            }

            // Each tab is styled separately, and only a tab that is on loads its data; with
            // neither on, records stays as it was.
            if (LabType_Lab.isOn)
            {
                LabType_Lab_text.color = LabType_Lab_color_state_paly;
                LabType_Lab_text.fontSize = LabType_Lab_size_state_paly;
                UpdateLabUIDataInfo(RecordLabType.Lab, isSelect, IsOnResume);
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
                UpdateLabUIDataInfo(RecordLabType.Study, isSelect, IsOnResume);
            }
            else
            {
                LabType_Study_text.color = LabType_Lab_color_state_none;
                LabType_Study_text.fontSize = LabType_Lab_size_state_none;
            }
        }

        /// <summary>
        /// 选择所有实验
        /// </summary>
        private void OnClickDeleteAllSelect()
        {
            try
            {
                // Flips the select-all state, then applies it to every pooled row and to every
                // record, so records with no row on screen are flagged too.
                ison = !ison;

                foreach (LabRecordItem labRecordItem in labRecordItems)
                {
                    labRecordItem.OnSelect(ison);
                }

                // The delete button is usable exactly while everything is selected, until single
                // taps update it through OnSelectEnd.
                deletebth.interactable = ison;
                deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;

                foreach (RecordLabData record in records)
                {
                    record.OnDeleteRecordLab(ison);
                }

                UpdateAllSelect();
            }
            catch (Exception ex)
            {
                // Any exception is only logged; the state changes made before it stay in place.
                PRIBEVANDebug.Log($"编辑错误{ex.Message}");
            }
        }

        private void UpdateAllSelect()
        {
            // Child "0" is the unselected indicator and "1" the selected one; exactly one is
            // active.
            deleteAllSelect_text.text = ison ? "全不选" : "全选";
            OnAllSelectBth.transform.Find("0").gameObject.SetActive(!ison);
            OnAllSelectBth.transform.Find("1").gameObject.SetActive(ison);
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        public void OnClickDeleteBth()
        {
            // Only opens the confirmation; nothing is removed until the mask's confirm button. The
            // dialog grows from scale 0 to 1 in 0.3 s.
            mask.gameObject.SetActive(true);
            mask.Find("Bg").localScale = Vector3.zero;
            mask.Find("Bg").DOScale(Vector3.one, 0.3f).SetEase(Ease.Linear);
        }

        private void OnClikMaskSureBth()
        {
            try
            {
                // The dialog shrinks in 0.1 s and the mask deactivates when that finishes; the
                // deletion below runs immediately, without waiting for it.
                mask.Find("Bg").DOScale(Vector3.zero, 0.1f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    mask.gameObject.SetActive(false);
                });

                foreach (LabRecordItem labRecordItem in labRecordItems)
                {
                    // Selected rows are hidden at once, before the reload replaces the list.
                    labRecordItem.DeleLabRecordItemData();
                }

                List<RecordLabData> lses = new List<RecordLabData>();
                bool deleTag = false;
                // Flagged records are collected first so that records is not being iterated while
                // RemoveRecordLabs runs.
                for (int i = 0; i < records.Count; i++)
                {
                    if (records[i].GetRecordLabData())
                    {
                        deleTag = true;
                        lses.Add(records[i]);
                    }
                }

                bool isDele = false;
                foreach (RecordLabData record in lses)
                {
                    // isDele becomes true if at least one removal reports success; it decides
                    // whether the data is posted and the success tip shown.
                    if (RecordLabDataManager.RemoveRecordLabs(record, labTypeLast, false))
                    {
                        isDele = true;
                    }
                }

                foreach (LabRecordItem labRecordItem in labRecordItems)
                {
                    // Clears each row's selected look without touching any record flags.
                    labRecordItem.EditReset();
                }

                // Recomputes the select-all and delete-button state from the flags that remain on
                // records.
                OnSelectEnd();

                if (isDele)
                {
                    RecordLabDataManager.PostJosn();
                    ShowTishi("删除成功");
                }
                bottoMenu.gameObject.SetActive(false);
                edit_end_bth.gameObject.SetActive(false);
                // Reloads only when something was flagged. isSelect is false here, so the reload
                // always fetches fresh data for the current tab.
                if (deleTag)
                {
                    UpdateLabTypeToogleUI();
                }
            }
            catch (Exception ex)
            {
                // The tip is shown on failure, but the mask and edit-mode changes made before the
                // exception stay as they were.
                ShowTishi("删除失败");
                PRIBEVANDebug.Log($"删除记录错误{ex.Message}");
            }
        }

        private void ShowTishi(string messgae)
        {
            Tishi.gameObject.SetActive(true);
            Tishi_text.text = messgae;
            Tishi.localScale = Vector3.zero;
            // Grows in 0.25 s, then a 0.5 s tween to the same scale acts as a hold, then shrinks
            // in 0.25 s and hides, about 1 s in total.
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

        /// <summary>
        /// 搜索实验名
        /// </summary>
        /// <param name="labName"></param>
        private void OnselectInputEnd(string labName)
        {
            try
            {
                // Ending a search while edit mode is open cancels edit mode: select-all is reset,
                // every record's flag is cleared, and the menu and finish button are hidden.
                if (bottoMenu.gameObject.activeSelf)
                {
                    if (ison)
                    {
                        ison = false;
                        foreach (LabRecordItem labRecordItem in labRecordItems)
                        {
                            labRecordItem.OnSelect(ison);
                        }
                        deletebth.interactable = ison;
                        deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
                    }

                    foreach (RecordLabData record in records)
                    {
                        record.OnDeleteRecordLab(false);
                    }

                    UpdateAllSelect();
                    bottoMenu.gameObject.SetActive(false);
                    edit_end_bth.gameObject.SetActive(false);
                }

                if (labName.Length > 0)
                {
                    // Repeating the previous search does nothing, which keeps the current scroll
                    // position and selection.
                    if (labNameLast.Equals(labName))
                    {
                        return;
                    }
                    labNameLast = labName;

                    // While records holds an earlier filter result, the full list for the current
                    // tab is fetched again first. Otherwise a search for "abc" followed by "ab"
                    // would only search the "abc" matches.
                    if (Onselect)
                    {
                        int labType = LabType_Lab.isOn ? (int)RecordLabType.Lab : (int)RecordLabType.Study;
                        // When GetDataIsNull returns true the manager's list is used; otherwise
                        // records becomes an empty list.
                        if (RecordLabDataManager.GetDataIsNull(labType))
                        {
                            records = RecordLabDataManager.GetRecordLabDatas(labType);
                        }
                        else
                        {
                            records = new List<RecordLabData>();
                        }
                    }

                    // Regex.Escape turns the input into a literal pattern, so this is a
                    // case-sensitive substring test; "1.2" matches only names that contain "1.2".
                    Regex regex = new Regex(Regex.Escape(labName));
                    List<RecordLabData> lses = new List<RecordLabData>();
                    foreach (var record in records)
                    {
                        var match = regex.Match(record.LabName);
                        if (match.Success)
                        {
                            lses.Add(record);
                        }
                    }
                    // Records from here on holds a filtered subset, which the next search relies
                    // on.
                    Onselect = true;
                    records = lses;
                    // Resets the scroll and hides all rows; updateRecordLabUI then shows the list
                    // or the placeholder according to the match count.
                    listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                    listRenderer.gameObject.SetActive(false);
                    labRecordNone.gameObject.SetActive(true);
                    foreach (LabRecordItem labRecordItem in labRecordItems)
                    {
                        labRecordItem.CloseRecordItemData();
                    }
                    // The renderer is given the indices 0 to Count-1, and each row maps its index
                    // back into records itself.
                    List<int> li = new List<int>();
                    for (int i = 0; i < records.Count; i++)
                    {
                        li.Add(i);
                    }
                    listRenderer.SetDataProvider(li);
                    updateRecordLabUI();
                }
                else
                {
                    // Clearing the search reloads the current tab in full; with isSelect false the
                    // type-match shortcut below is not taken.
                    labNameLast = string.Empty;
                    if (LabType_Lab.isOn)
                    {
                        UpdateLabUIDataInfo(RecordLabType.Lab, false, false);
                    }
                    else if (LabType_Study.isOn)
                    {
                        UpdateLabUIDataInfo(RecordLabType.Study, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                PRIBEVANDebug.Log($"搜索错误：{ex.Message}");
            }
        }

        /// <summary>
        /// 加载实验记录数据
        /// </summary>
        private void UpdateLabUIDataInfo(RecordLabType labType, bool isSelect = false, bool IsOnResume = false)
        {
            try
            {
                // isSelect is true only for a tab switch, which resets the edit state on every row
                // first.
                if (isSelect)
                {
                    foreach (LabRecordItem labRecordItem in labRecordItems)
                    {
                        labRecordItem.EditObjReset();
                    }
                    // If this type is already loaded, edit mode closes and the function returns,
                    // keeping records and any search filter as they are.
                    if (labType == labTypeLast)
                    {
                        editbth.gameObject.SetActive(records.Count > 0);
                        edit_end_bth.gameObject.SetActive(false);
                        bottoMenu.rectTransform().DOAnchorPosY(-bottoMenu.rectTransform().sizeDelta.y, 0.25f).SetEase(Ease.Linear)
                        .OnComplete(() =>
                        {
                            bottoMenu.gameObject.SetActive(false);
                        });
                        return;
                    }

                    edit_end_bth.gameObject.SetActive(false);
                    bottoMenu.gameObject.SetActive(false);
                }

                // A full load always leaves records unfiltered, so the next search starts from
                // this list.
                Onselect = false;
                labTypeLast = labType;
                // Resets the scroll and hides the rows and list until the new data provider and
                // updateRecordLabUI decide what is shown.
                listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                listRenderer.gameObject.SetActive(false);
                labRecordNone.gameObject.SetActive(true);
                foreach (LabRecordItem labRecordItem in labRecordItems)
                {
                    labRecordItem.CloseRecordItemData();
                }

                // When GetDataIsNull returns true the manager's list for this type is used;
                // otherwise an empty list.
                if (RecordLabDataManager.GetDataIsNull((int)labType))
                {
                    records = RecordLabDataManager.GetRecordLabDatas((int)labType);
                }
                else
                {
                    records = new List<RecordLabData>();
                }

                List<int> li = new List<int>();
                for (int i = 0; i < records.Count; i++)
                {
                    li.Add(i);
                }
                listRenderer.SetDataProvider(li);
                updateRecordLabUI(IsOnResume);
            }
            catch (Exception ex)
            {
                PRIBEVANDebug.Log($"UI更新出错：{ex.Message}");
            }
        }

        private void OnEnterTween()
        {
            mainRect.GetComponent<Image>().enabled = false;
            mainRect.localPosition = Vector3.zero;
            // Restores the return icon to full opacity after OnExitTween faded it to zero.
            returnbtn.transform.Find("icon").GetComponent<Image>().color = Color.white;
            // Starts the detail area half its width to the right and slides it to x 0 in 0.3 s;
            // with a width of 1000 it starts at x 500.
            Bottom_bg.localPosition = new Vector3(Bottom_bg.rect.width * 0.5f, Bottom_bg.localPosition.y, 0);
            Bottom_bg.DOLocalMoveX(0, 0.3f).SetEase(Ease.Linear);
        }

        private void OnExitTween()
        {
            // The return button is moved out of mainRect so it does not slide along; its icon
            // fades out in place instead.
            returnbtn.rectTransform().SetParent(mainRect.parent);
            returnbtn.transform.Find("icon").GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.3f);
            // mainRect slides right by its own width. Only when that completes is it deactivated
            // and the button put back under TopBg at (35, 20).
            mainRect.DOLocalMoveX(mainRect.rect.width, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
            {
                mainRect.gameObject.SetActive(false);
                returnbtn.rectTransform().SetParent(mainRect.Find("TopBg"));
                returnbtn.rectTransform().anchoredPosition = new Vector2(35, 20);
            });
        }

        private void OnSelectEnd()
        {
            // tag stays true only if every record is flagged, and delete is enabled once any
            // record is flagged. For example, 2 of 3 flagged gives select-all off and delete on;
            // an empty records list gives select-all on and delete off.
            bool tag = true;
            deletebth.interactable = false;
            foreach (RecordLabData record in records)
            {
                if (!record.deleLabIs)
                {
                    tag = false;
                }
                else if (!deletebth.interactable)
                {
                    deletebth.interactable = true;
                }
            }
            deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
            ison = tag;
            UpdateAllSelect();
        }

        /// <summary>
        /// Destroys the pooled row objects and drops their wrappers, so the list has no rows until
        /// the renderer builds new ones.
        /// </summary>
        public void ClearAllDatas()
        {
            foreach (LabRecordItem labRecordItem in labRecordItems)
            {
                UnityEngine.Object.Destroy(labRecordItem.labRecordItem.gameObject);
            }

            labRecordItems.Clear();
        }

        /// <summary>
        /// Wraps one pooled row: child lookups happen once in the constructor, and the renderer
        /// calls UpdateLabRecordItemData each time the row is given a new index. isOn mirrors the
        /// flag of the record being shown.
        /// </summary>
        private class LabRecordItem
        {
            public RectTransform labRecordItem;
            private Button OnRecordLabBth;
            /// <summary>
            /// 选中状态
            /// </summary>
            private bool isOn;

            /// <summary>
            /// 编辑按钮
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
            /// 实验分类
            /// </summary>
            private Text lab_type_text;

            /// <summary>
            /// 实验记录的索引
            /// </summary>
            private int labItemIndex;
            /// <summary>
            /// Points to the panel's OnSelectEnd, which is called after a tap changes this row's
            /// selection.
            /// </summary>
            private Action OnSelectEnd;

            public LabRecordItem(DynamicInfinityItem infinityItem, Action OnSelectEnd)
            {
                this.OnSelectEnd = OnSelectEnd;
                labRecordItem = infinityItem.rectTransform();
                OnRecordLabBth = labRecordItem.GetComponent<Button>();
                edit_obj = labRecordItem.Find("编辑按钮").gameObject;
                isOn = false;
                edit_obj.gameObject.SetActive(false);
                lab_bg_image = labRecordItem.Find("实验信息/实验背景/bg").GetComponent<RawImage>();
                // The first row's texture is kept in a static field and used to reset each
                // recycled row before its own texture finishes loading.
                if (default_bg == null)
                {
                    default_bg = lab_bg_image.texture;
                }
                lab_name_text = labRecordItem.Find("实验信息/实验名称").GetComponent<Text>();
                lab_type_text = labRecordItem.Find("实验信息/实验分类/Text").GetComponent<Text>();
                infinityItem.OnUpdateDataHandler = UpdateLabRecordItemData;
                // Stays hidden until the renderer assigns it data.
                labRecordItem.gameObject.SetActive(false);
            }

            private void OnDeleRecordLabData(string labId, int labtype)
            {
                if (labtype.Equals((int)RecordLabType.Lab) && labtype.Equals((int)RecordLabType.Study) &&
                    LabItemControl.GetLabItem(labId).scan.Equals(labRecordItem.name) && edit_obj.activeSelf && isOn)
                {
                    isOn = false;
                    edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                    edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                }
            }

            /// <summary>
            /// The manager's event is static and keeps a reference to this row until
            /// EditObjRemoveAllListener removes it.
            /// </summary>
            public void EdiObjAddListener()
            {
                RecordLabDataManager.OnDeleRecodData += OnDeleRecordLabData;
            }

            public void EditObjRemoveAllListener()
            {
                RecordLabDataManager.OnDeleRecodData -= OnDeleRecordLabData;
            }

            /// <summary>
            /// 读取更新实验记录的数据
            /// </summary>
            /// <param name="labItemIndex"></param>
            public void UpdateLabRecordItemData(int labItemIndex)
            {
                // Rows map their index in reverse; with 5 records, index 0 shows records[4] and
                // index 4 shows records[0].
                this.labItemIndex = records.Count - labItemIndex - 1;
                // Selection comes from the record's flag, so a recycled row shows the state of its
                // new record and not its old one.
                isOn = records[this.labItemIndex].deleLabIs;
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                // The row's name holds the current LabId; the click handler and the texture
                // callback both use it as the row's identity.
                labRecordItem.name = records[this.labItemIndex].LabId;
                lab_name_text.text = records[this.labItemIndex].LabName;
                // The label width is 30 per character of cjd; four characters give a width of 120.
                lab_type_text.rectTransform.sizeDelta = new Vector2(30 * LabItemControl.GetLabItem(records[this.labItemIndex].LabId).cjd.Length, lab_type_text.rectTransform.sizeDelta.y);
                lab_type_text.text = LabItemControl.GetLabItem(records[this.labItemIndex].LabId).cjd;
                //这里点击按钮跳转到实验详情

                OnRecordLabBth.onClick.RemoveAllListeners();
                // Earlier listeners are removed before adding, so a recycled row has a single
                // handler bound to its current record.
                OnRecordLabBth.onClick.AddListener(() =>
                {
                    // In edit mode a tap toggles selection instead of opening the detail panel.
                    if (edit_obj.activeSelf)
                    {
                        OnSelect();
                        return;
                    }
                    // Cleared before the push, so OnPause on this panel skips base.OnPause while
                    // the detail panel is on top.
                    IsPause = false;
                    SoundControl.instance.PlayAudio("点击");
                    HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel, labRecordItem.name);
                });

                if (default_bg != null)
                {
                    lab_bg_image.texture = default_bg;
                }

                // The load callback only writes the picture if this row still shows the same lab
                // when it returns, so a recycled row keeps its newer picture.
                string requestLabId = records[this.labItemIndex].LabId;
                LabItemControl.LoadLabTexture(LabItemControl.GetLabItem(requestLabId), (Texture t) =>
                {
                    if (labRecordItem.name == requestLabId)
                    {
                        lab_bg_image.texture = t;
                    }
                });
            }

            /// <summary>
            /// 删除实验示例
            /// </summary>
            public void DeleLabRecordItemData()
            {
                // Only rows marked as selected are hidden.
                if (isOn)
                {
                    labRecordItem.gameObject.SetActive(false);
                }
            }

            /// <summary>
            /// 关闭编辑状态
            /// </summary>
            public void CloseRecordItemData()
            {
                edit_obj.SetActive(false);
                labRecordItem.gameObject.SetActive(false);
            }

            public void SetEditObj(bool active)
            {
                edit_obj.SetActive(active);

                // Leaving edit mode also clears the selection and the flag of the record this row
                // shows.
                if (!active)
                {
                    OnSelect(active);
                }
            }

            public void OnSelect(bool select)
            {
                isOn = select;

                // labItemIndex comes from the last data update and can be outside a records list
                // that has since shrunk; in that case only the row's look changes.
                if (records.Count > labItemIndex)
                {
                    records[labItemIndex].OnDeleteRecordLab(isOn);//删除选择
                }

                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
            }

            private void OnSelect()
            {
                // Flips the state, writes it to the record through OnSelect(bool), then lets the
                // panel recompute its totals.
                isOn = !isOn;
                OnSelect(isOn);
                SoundControl.instance.PlayAudio("点击");
                UpdateSelectUI();
            }

            public void UpdateSelectUI()
            {
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                //判断当前的选择状态；
                if (labRecordItem.gameObject.activeSelf)
                {
                    OnSelectEnd?.Invoke();
                }
            }

            public void EditReset()
            {
                // Only the row's own state is reset; the record flags are cleared by the panel's
                // caller.
                if (isOn)
                {
                    isOn = false;
                }
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
            }

            public void EditObjReset()
            {
                // Resets the selected look and also hides the edit controls, as used on entry and
                // on tab switches.
                EditReset();
                edit_obj.gameObject.SetActive(false);
            }
        }
    }
}
