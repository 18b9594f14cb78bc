/*
 * Drives a panel that lists downloaded lab records. It offers two type toggles, a name search and
 * an edit mode for bulk deletion. The records live in the static records list, which both the
 * panel and its pooled LabRecordItem rows read; the list renderer is fed positions 0..Count-1, and
 * each row maps its position onto records. Init binds listeners and builds one LabRecordItem per
 * pooled cell, and OnEnter resets the UI and loads the selected type through UpdateLabTypeToogleUI
 * and UpdateLabUIDataInfo. OnEnter also subscribes to RecordLabDataManager.OnDeleRecodData, which
 * OnExit unsubscribes, and the shared ison flag tracks select-all while each record's deleLabIs
 * flag marks it for deletion.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.实验下载Panel, typeof(DownloadPanel), "NormalNode")]
    public partial class DownloadPanel : HotUIPanelBase
    {
        [UIComponentPath("TopBg/返回Btn")]
        Button returnbtn;
        [UIComponentPath("TopBg/编辑Btn")]
        Button editbth;
        [UIComponentPath("TopBg/完成Bth")]
        Button edit_end_bth;

        [UIComponentPath("详情")]
        RectTransform Bottom_bg;
        [UIComponentPath("详情/实验类型/实验")]
        Toggle LabType_Lab;
        [UIComponentPath("详情/实验类型/实验/Label")]
        Text LabType_Lab_text;
        /// <summary>
        /// Grey text (110/255 per channel) at font size 48 styles an unselected type toggle, and
        /// black at 58 styles the selected one; both type toggles share these four values.
        /// </summary>
        Color LabType_Lab_color_state_none = new Color((float)110 / 255, (float)110 / 255, (float)110 / 255);
        Color LabType_Lab_color_state_paly = new Color(0, 0, 0);
        int LabType_Lab_size_state_none = 48;
        int LabType_Lab_size_state_paly = 58;
        [UIComponentPath("详情/实验类型/学习")]
        Toggle LabType_Study;
        [UIComponentPath("详情/实验类型/学习/Label")]
        Text LabType_Study_text;
        [UIComponentPath("详情/bg/Search/InputField")]
        InputField selectInput;
        /// <summary>
        /// True once records holds a search result rather than the full list for the current type;
        /// the next search then reloads the full list before filtering, and UpdateLabUIDataInfo
        /// clears it on every full load.
        /// </summary>
        bool Onselect = false;

        [UIComponentPath("详情/暂无实验")]
        RectTransform labRecordNone;

        [UIComponentPath("底部菜单")]
        RectTransform bottoMenu;
        /// <summary>
        /// Select-all state: set when every record in records is flagged for deletion. It drives
        /// the select-all label and icons in UpdateAllSelect and, through OnClickDeleteAllSelect,
        /// the delete button.
        /// </summary>
        bool ison = false;
        [UIComponentPath("底部菜单/全选")]
        Button OnAllSelectBth;
        [UIComponentPath("底部菜单/全选/Label")]
        Text deleteAllSelect_text;
        [UIComponentPath("底部菜单/Button")]
        Button deletebth;
        [UIComponentPath("底部菜单/Button/Text")]
        Text deletebth_text;
        /// <summary>
        /// Orange label colour while the delete button is interactable; the grey below is used when
        /// it is not.
        /// </summary>
        Color deletebth_text_color_state_play = new Color((float)255 / 255, (float)106 / 255, (float)12 / 255);
        Color deletebth_text_color_state_none = new Color((float)176 / 255, (float)176 / 255, (float)176 / 255);

        [UIComponentPath("TopBg/标题")]
        Text title_text;
        [UIComponentPath("详情/bg/ListContainer/List")]
        DynamicInfinityListRenderer listRenderer;

        /// <summary>
        /// Pooled cells handed out once by the list renderer; each is wrapped in one LabRecordItem,
        /// so the number of rows is fixed by the renderer, not by the size of records.
        /// </summary>
        DynamicInfinityItem[] Looplist;
        List<LabRecordItem> labRecordItems = new List<LabRecordItem>();
        /// <summary>
        /// Static so the nested LabRecordItem rows can index it directly; loads and searches
        /// replace the whole list rather than editing it in place.
        /// </summary>
        static List<RecordLabData> records = new List<RecordLabData>();

        [UIComponentPath("")]
        RectTransform mainRect;
        /// <summary>
        /// Placeholder texture taken from the first row's background image; every row is reset to
        /// it before its own lab texture arrives.
        /// </summary>
        static Texture default_bg;
        public override void Init()
        {
            base.Init();
            uIPlaneType = HotUIPanelType.ReverseChange;
            new HandControl(goTransform, OnClickReturnBtn);
            labRecordItems.Clear();
            AllBthAddListener();
            // The rows must exist before OnEnter, because InitUI and every load loop over
            // labRecordItems.
            InitRendererList();
            bottoMenu.gameObject.SetActive(false);
        }

        public override void OnEnter(params object[] objs)
        {
            OnEnter();
        }
        public override void OnEnter()
        {
            // The toggles are set before UpdateLabTypeToogleUI reads their isOn values, so each
            // entry starts on the 下载实验 type with edit mode closed.
            LabType_Lab.isOn = true;
            LabType_Study.isOn = false;
            edit_end_bth.gameObject.SetActive(false);
            UpdateLabTypeToogleUI(false, false);
            InitUI();

            // Added on every entry and removed in OnExit, so repeated enter and exit pairs do not
            // stack handlers.
            RecordLabDataManager.OnDeleRecodData += DeleteLabItemFile;
            OnEnterTween();
            base.OnEnter();
        }

        /// <summary>
        /// Static, so its value is shared across every instance of this panel.
        /// </summary>
        static bool IsPause = false;

        public override void OnPause()
        {
            // base.OnPause runs only when IsPause is set; the return button sets it, and a row
            // click clears it just before pushing the detail panel.
            if (IsPause == true)
            {
                base.OnPause();
            }
        }
        public override void OnResume()
        {
            base.OnResume();
            // A search left in the input is cleared so that the reload shows the full list; with
            // isSelect false, UpdateLabUIDataInfo skips its same-type shortcut and always reloads
            // the active type.
            if (!selectInput.text.Equals(string.Empty))
            {
                labNameLast = string.Empty;
                selectInput.text = string.Empty;
            }
            UpdateLabTypeToogleUI(false, true);
        }
        string labNameLast;
        RecordLabType labTypeLast;
        public override void OnExit()
        {
            RecordLabDataManager.OnDeleRecodData -= DeleteLabItemFile;
            OnExitTween();
        }
        public override void OnDestory()
        {

        }
        #region 订阅事件

        void InitRendererList()
        {
            // Each LabRecordItem hooks its cell's update handler, so the renderer can later push
            // positions into it.
            Looplist = listRenderer.InitRendererList();
            for (int i = 0; i < Looplist.Length; i++)
            {
                labRecordItems.Add(new LabRecordItem(Looplist[i], OnSelectEnd));
            }
        }
        void InitUI()
        {
            // Each row drops its selection and hides its edit marker; the records' deleLabIs flags
            // are not touched here.
            foreach (var item in labRecordItems)
            {
                item.EditObjReset();
            }

            returnbtn.interactable = true;
            Tishi.gameObject.SetActive(false);
            mask.gameObject.SetActive(false);
            Onselect = false;
            ison = false;
            // ison is cleared first so that UpdateAllSelect shows the 全选 label and its matching
            // icon.
            UpdateAllSelect();
            labNameLast = string.Empty;
            selectInput.text = string.Empty;
            bottoMenu.gameObject.SetActive(false);
            edit_end_bth.gameObject.SetActive(false);
        }
        void updateRecordLabUI(bool IsOnResume = false)
        {
            // If edit mode is open and the list has become empty, edit mode is closed, and the
            // bottom menu slides down by its own height over 0.25 s before being hidden.
            if (edit_end_bth.gameObject.activeSelf)
            {
                if (records.Count == 0)
                {
                    edit_end_bth.gameObject.SetActive(false);
                    bottoMenu.DOAnchorPosY(-bottoMenu.sizeDelta.y, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        bottoMenu.gameObject.SetActive(false);
                    });
                }
            }

            if (!edit_end_bth.gameObject.activeSelf)
            {
                // Outside edit mode, the edit button appears only when there is something to edit;
                // the list and the empty placeholder swap on the same count.
                editbth.gameObject.SetActive(records.Count > 0);
            }
            listRenderer.gameObject.SetActive(records.Count > 0);
            labRecordNone.gameObject.SetActive(records.Count == 0);
        }
        void DeleteLabItemFile(string labid, int labtype)
        {
            LabItemControl.instance.DeleteLabItemFile(LabItemControl.GetLabItem(labid));
        }
        #endregion
        #region 绑定事件
        void AllBthAddListener()
        {
            // Each control gets its logic handler before its sound handler. For the select-all
            // button the order is toggle, then UpdateAllSelect, then the click sound.
            returnbtn.onClick.AddListener(OnClickReturnBtn);
            editbth.onClick.AddListener(OnClickEditBth);
            edit_end_bth.onClick.AddListener(OnClickEditEndBth);
            LabType_Lab.onValueChanged.AddListener(OnSelectLabType);
            LabType_Study.onValueChanged.AddListener(OnSelectLabType);
            OnAllSelectBth.onClick.AddListener(OnClickDeleteAllSelect);
            OnAllSelectBth.onClick.AddListener(UpdateAllSelect);
            deletebth.onClick.AddListener(OnClickDeleteBth);
            OnMaskSureBth.onClick.AddListener(OnClikMaskSureBth);
            selectInput.onEndEdit.AddListener(OnselectInputEnd);

            returnbtn.onClick.AddListener(OnReturnPlayAudio);
            editbth.onClick.AddListener(OnClikPlayAudio);
            edit_end_bth.onClick.AddListener(OnClikPlayAudio);
            // onValueChanged fires both when a toggle turns on and when it turns off; the sound
            // plays only for turning on, the same filter OnSelectLabType applies.
            LabType_Lab.onValueChanged.AddListener((bool ison) => { if (ison == true) OnClikPlayAudio(); });
            LabType_Study.onValueChanged.AddListener((bool ison) => { if (ison == true) OnClikPlayAudio(); });
            OnAllSelectBth.onClick.AddListener(OnClikPlayAudio);
            deletebth.onClick.AddListener(OnClikPlayAudio);
            selectInput.onEndEdit.AddListener((string ison) =>
            {
                OnClikPlayAudio();
            });
        }
        void OnClikPlayAudio()
        {
            SoundControl.instance.PlayAudio("点击");
        }
        void OnReturnPlayAudio()
        {
            SoundControl.instance.PlayAudio("返回");
        }
        void OnClickReturnBtn()
        {
            // Setting IsPause lets OnPause forward to the base class, and the deletion flags of
            // both record types are cleared before the pop. Disabling the button blocks a second
            // pop until InitUI re-enables it on the next entry.
            IsPause = true;
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.下载实验);
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.视频);
            HotUIPanelManager.Instance.PopPanel();
            returnbtn.interactable = false;
        }
        void OnClickEditBth()
        {
            // Edit mode starts with nothing selected. The bottom menu is placed one height below
            // its anchor and then slides up to 0 over 0.25 s.
            foreach (var item in labRecordItems)
            {
                item.SetEditObj(true);
            }
            ison = false;
            deletebth.interactable = false;
            deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
            UpdateAllSelect();
            bottoMenu.gameObject.SetActive(true);
            bottoMenu.anchoredPosition = new Vector2(0, -bottoMenu.sizeDelta.y);
            bottoMenu.DOAnchorPosY(0, 0.25f).SetEase(Ease.Linear);
            editbth.gameObject.SetActive(false);
            edit_end_bth.gameObject.SetActive(true);
        }
        void OnClickEditEndBth()
        {
            // SetEditObj(false) clears the selection of each pooled row, and the loop over records
            // also clears the flags of records that currently have no row bound.
            foreach (var item in labRecordItems)
            {
                item.SetEditObj(false);
            }
            foreach (var item in records)
            {
                item.OnDeleteRecordLab(false);
            }
            bottoMenu.DOAnchorPosY(-bottoMenu.sizeDelta.y, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
            {
                bottoMenu.gameObject.SetActive(false);
            });
            editbth.gameObject.SetActive(true);
            edit_end_bth.gameObject.SetActive(false);
        }
        void OnSelectLabType(bool IsOn)
        {
            // Switching a toggle off is ignored, so one change of type triggers a single reload.
            if (IsOn == false)
            {
                return;
            }
            UpdateLabTypeToogleUI(true);
        }

        void UpdateLabTypeToogleUI(bool isSelect = false, bool IsOnResume = false)
        {
            // A pending select-all is dropped whenever the type view refreshes, which clears the
            // deletion flags of both record types.
            if (ison)
            {
                ison = false;
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.下载实验);
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.视频);
                UpdateAllSelect();
            }
            // Each toggle gets the selected or unselected style, and only the toggle that is on
            // loads its records. With isSelect true, choosing the type that is already loaded only
            // closes edit mode.
            if (LabType_Lab.isOn)
            {
                LabType_Lab_text.color = LabType_Lab_color_state_paly;
                LabType_Lab_text.fontSize = LabType_Lab_size_state_paly;
                UpdateLabUIDataInfo(RecordLabType.下载实验, isSelect, IsOnResume);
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
                UpdateLabUIDataInfo(RecordLabType.下载视频, isSelect, IsOnResume);
            }
            else
            {
                LabType_Study_text.color = LabType_Lab_color_state_none;
                LabType_Study_text.fontSize = LabType_Lab_size_state_none;
            }
        }
        void OnClickDeleteAllSelect()
        {
            try
            {
                // Flips select-all and applies it to every pooled row and to every record, so
                // records without a bound row are flagged too. The delete button is enabled
                // exactly when select-all is now on, and exceptions are logged rather than thrown.
                ison = !ison;
                foreach (var item in labRecordItems)
                {
                    item.OnSelect(ison);
                }
                deletebth.interactable = ison;
                deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
                foreach (var item in records)
                {
                    item.OnDeleteRecordLab(ison);
                }
                UpdateAllSelect();
            }
            catch (Exception e)
            {
                PRIBEVANDebug.Log($"编辑错误{e.Message}");
            }
        }
        void UpdateAllSelect()
        {
            // The children named 0 and 1 under the button are its unselected and selected icons;
            // exactly one of them is active.
            deleteAllSelect_text.text = ison ? "全不选" : "全选";
            OnAllSelectBth.transform.Find("0").gameObject.SetActive(!ison);
            OnAllSelectBth.transform.Find("1").gameObject.SetActive(ison);
        }
        /// <summary>
        /// 点击删除按钮
        /// </summary>
        public void OnClickDeleteBth()
        {
            // Only opens the confirmation mask, whose Bg scales from zero to full size in 0.3 s;
            // records are removed in OnClikMaskSureBth.
            mask.gameObject.SetActive(true);
            mask.Find("Bg").localScale = Vector3.zero;
            mask.Find("Bg").DOScale(Vector3.one, 0.3f).SetEase(Ease.Linear);
        }
        /// <summary>
        /// 点击删除确认
        /// </summary>
        void OnClikMaskSureBth()
        {
            try
            {
                mask.Find("Bg").DOScale(Vector3.zero, 0.1f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    mask.gameObject.SetActive(false);
                });
                // Selected rows are hidden at once, before the data is removed.
                foreach (var item in labRecordItems)
                {
                    item.DeleLabRecordItemData();
                }
                List<RecordLabData> deleList = new List<RecordLabData>();
                bool isDe = false;
                // isDe notes that at least one record was flagged, and deleList collects every
                // record whose GetRecordLabData returns true.
                for (int i = 0; i < records.Count; i++)
                {
                    if (records[i].GetRecordLabData() == true)
                    {
                        isDe = true;
                        deleList.Add(records[i]);
                    }
                }

                bool isPost = false;
                // Removal uses the type last loaded. isPost is set only if some removal returns
                // true, and only then are the changes posted and the success message shown.
                foreach (var item in deleList)
                {
                    if (RecordLabDataManager.RemoveRecordLabs(item, labTypeLast, false))
                        isPost = true;
                }
                foreach (var item in labRecordItems)
                {
                    item.EditReset();
                }
                // Recounts select-all and the delete button against records after the rows were
                // reset.
                OnSelectEnd();
                if (isPost)
                {
                    RecordLabDataManager.PostJosn();
                    ShowTishi("删除成功");
                }

                bottoMenu.gameObject.SetActive(false);
                edit_end_bth.gameObject.SetActive(false);
                // When anything was flagged, the current type is reloaded so that the list and the
                // row positions match the remaining data.
                if (isDe)
                {
                    UpdateLabTypeToogleUI();
                }
            }
            catch (Exception e)
            {
                ShowTishi("删除失败");
                PRIBEVANDebug.Log($"删除记录错误{e.Message}");
            }
        }
        [UIComponentPath("Mask")]
        RectTransform mask;
        [UIComponentPath("Mask/Bg/确定")]
        Button OnMaskSureBth;
        [UIComponentPath("提示")]
        RectTransform Tishi;
        [UIComponentPath("提示/Text")]
        Text Tishi_text;
        /// <summary>
        /// 点击提示
        /// </summary>
        /// <param name="messgae"></param>
        void ShowTishi(string messgae)
        {
            Tishi.gameObject.SetActive(true);
            Tishi_text.text = messgae;
            Tishi.localScale = Vector3.zero;
            // Scales in over 0.25 s, holds for 0.5 s (scaling from one to one only waits), then
            // scales out over 0.25 s and hides, about 1 s in all.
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
        /// 点击搜索实验
        /// </summary>
        /// <param name="labName"></param>
        void OnselectInputEnd(string labName)
        {
            try
            {
                // A search first closes edit mode: select-all is dropped, every record flag is
                // cleared, and the bottom menu is hidden without animation.
                if (bottoMenu.gameObject.activeSelf == true)
                {
                    if (ison)
                    {
                        ison = false;
                        foreach (var item in labRecordItems)
                        {
                            item.OnSelect(ison);
                        }
                        deletebth.interactable = ison;
                        deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
                    }
                    foreach (var item in records)
                    {
                        item.OnDeleteRecordLab(false);
                    }
                    UpdateAllSelect();
                    bottoMenu.gameObject.SetActive(false);
                    edit_end_bth.gameObject.SetActive(false);
                }

                if (labName.Length > 0)
                {
                    // Submitting the same non-empty query again does nothing.
                    if (labNameLast.Equals(labName))
                    {
                        return;
                    }
                    labNameLast = labName;
                    if (Onselect == true)
                    {
                        // A previous search replaced records with its result, so the full list is
                        // fetched again and each query filters the whole set, not the last result.
                        // The argument is 2 when the 实验 toggle is on and 3 otherwise.
                        if (RecordLabDataManager.GetDataIsNull(LabType_Lab.isOn ? 2 : 3))
                        {
                            records = RecordLabDataManager.GetRecordLabDatas(LabType_Lab.isOn ? 2 : 3);
                        }
                        else
                        {
                            records = new List<RecordLabData>();
                        }
                    }
                    // Regex.Escape turns the query into a literal, case-sensitive substring match;
                    // for example "ab" matches "ab1" and "xab" but not "AB".
                    Regex rx = new Regex(Regex.Escape(labName));
                    var item = records.GetEnumerator();
                    List<RecordLabData> recordLabs = new List<RecordLabData>();
                    while (item.MoveNext())
                    {
                        if (rx.Match(item.Current.LabName).Success)
                        {
                            recordLabs.Add(item.Current);
                        }
                    }
                    Onselect = true;
                    records = recordLabs;
                    // The scroll position is reset and the rows are closed before the new
                    // positions are set; updateRecordLabUI then shows either the list or the
                    // placeholder, depending on the count.
                    listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                    listRenderer.gameObject.SetActive(false);
                    labRecordNone.gameObject.SetActive(true);
                    foreach (var it in labRecordItems)
                    {
                        it.CloseRecordItemData();
                    }

                    List<int> intList = new List<int>();
                    for (int i = 0; i < records.Count; i++)
                    {
                        intList.Add(i);
                    }
                    listRenderer.SetDataProvider(intList);
                    updateRecordLabUI();
                }
                else
                {
                    // An empty query restores the full list for whichever type toggle is on.
                    labNameLast = string.Empty;
                    if (LabType_Lab.isOn == true)
                    {
                        UpdateLabUIDataInfo(RecordLabType.下载实验);
                    }
                    else if (LabType_Study.isOn == true)
                    {
                        UpdateLabUIDataInfo(RecordLabType.下载视频);
                    }
                }
            }
            catch (Exception e)
            {
                PRIBEVANDebug.Log($"搜索错误：{e.Message}");
            }
        }
        void UpdateLabUIDataInfo(RecordLabType labType, bool isSelect = false, bool IsOnResume = false)
        {
            try
            {
                // With isSelect true, choosing the type already loaded only resets edit mode and
                // returns, keeping records and Onselect as they are.
                if (isSelect == true)
                {
                    foreach (var item in labRecordItems)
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
                    edit_end_bth.gameObject.SetActive(false);
                    bottoMenu.gameObject.SetActive(false);
                }
                // A full load ends any search state and remembers the type, which
                // OnClikMaskSureBth uses when it removes records.
                Onselect = false;
                labTypeLast = labType;
                listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                listRenderer.gameObject.SetActive(false);
                labRecordNone.gameObject.SetActive(true);
                foreach (var it in labRecordItems)
                {
                    it.CloseRecordItemData();
                }
                // The list is fetched only when GetDataIsNull returns true for the type's integer
                // value; otherwise an empty list is shown.
                if (RecordLabDataManager.GetDataIsNull((int)labType))
                {
                    records = RecordLabDataManager.GetRecordLabDatas((int)labType);
                }
                else
                {
                    records = new List<RecordLabData>();
                }
                List<int> intList = new List<int>();
                // The renderer receives only positions 0..Count-1, and each row converts its
                // position into a records index itself.
                for (int i = 0; i < records.Count; i++)
                {
                    intList.Add(i);
                }

                listRenderer.SetDataProvider(intList);
                updateRecordLabUI(IsOnResume);
            }
            catch (Exception e)
            {
                PRIBEVANDebug.Log($"UI更新出错：{e.Message}");
            }
        }
        #endregion
        #region 动效

        void OnEnterTween()
        {
            // Undoes what OnExitTween leaves behind: the panel returns to the origin and the
            // return icon becomes opaque again. The details area starts half its width to the
            // right and slides to 0 over 0.3 s.
            mainRect.GetComponent<Image>().enabled = false;
            mainRect.localPosition = Vector3.zero;
            returnbtn.transform.Find("icon").GetComponent<Image>().color = Color.white;
            Bottom_bg.localPosition = new Vector3(Bottom_bg.rect.width * 0.5f, Bottom_bg.localPosition.y, 0);
            Bottom_bg.DOLocalMoveX(0, 0.3f).SetEase(Ease.Linear);
        }
        void OnExitTween()
        {
            // The return button is moved out of mainRect so it stays put while its icon fades and
            // the panel slides right by its own width. After 0.3 s the panel is hidden, and the
            // button goes back under TopBg at (35, 20).
            returnbtn.rectTransform().SetParent(mainRect.parent);
            returnbtn.transform.Find("icon").GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.3f);
            mainRect.DOLocalMoveX(mainRect.rect.width, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
            {
                mainRect.gameObject.SetActive(false);
                returnbtn.rectTransform().SetParent(mainRect.Find("TopBg"));
                returnbtn.rectTransform().anchoredPosition = new Vector2(35, 20);
            });
        }
        #endregion

        void OnSelectEnd()
        {
            // isb stays true only while every record is flagged, and the delete button is enabled
            // once any record is flagged. For example, flags {true, false} give ison false and an
            // enabled button, while {true, true} give ison true. With no records, isb stays true.
            bool isb = true;
            deletebth.interactable = false;
            foreach (var item in records)
            {
                if (item.deleLabIs == false)
                {
                    isb = false;
                }
                else if (deletebth.interactable == false)
                {
                    deletebth.interactable = true;
                }
            }
            deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
            ison = isb;
            UpdateAllSelect();
        }

        #region 清除数据
        /// <summary>
        /// 清除所有数据
        /// </summary>
        public void ClearAllDatas()
        {
            // Destroys each pooled row's GameObject, then empties labRecordItems.
            foreach (var item in labRecordItems)
            {
                UnityEngine.Object.Destroy(item.labRecordItem.gameObject);
            }
            labRecordItems.Clear();
        }

        #endregion
    }
}
