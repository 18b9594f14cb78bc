/*
 * Shows a list of lab records split across three tabs, with text search and multi-select deletion.
 * Each tab toggle loads that type's records from RecordLabDataManager into the static records
 * list. It then hands the renderer a list of indexes 0..Count-1. The renderer's pooled rows are
 * wrapped in LabRecordItem, and each row reads records in reverse order when the renderer asks it
 * to refresh. Edit mode keeps a delete flag on each record and a select-all state in ison;
 * confirming removes the flagged records through the manager, posts the change and reloads the
 * active tab.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UIAttribute(HotUIPanelNameEnum.我的考试Panel, typeof(ExamPanel), "NormalNode")]
    public class ExamPanel : HotUIPanelBase
    {
        #region Init

        /// <summary>
        /// 用来存储实验记录
        /// </summary>
        static List<RecordLabData> records = new List<RecordLabData>();
        #region UI组件
        /// <summary>
        /// 返回按钮
        /// </summary>
        [UIComponentPath("TopBg/返回Btn")]
        Button returnbtn = null;

        /// <summary>
        /// 编辑按钮
        /// </summary>
        [UIComponentPath("TopBg/编辑Btn")]
        Button editbth = null;

        /// <summary>
        /// 完成按钮
        /// </summary>
        [UIComponentPath("TopBg/完成Bth")]
        Button edit_end_bth = null;

        /// <summary>
        /// 底部Bg
        /// </summary>
        [UIComponentPath("详情")]
        RectTransform Bottom_bg = null;

        #region 实验类型满足条件的过滤器
        /// <summary>
        /// 正在考
        /// </summary>
        [UIComponentPath("详情/考试类型/正在")]
        Toggle LabExamType_Current = null;

        /// <summary>
        /// 正在
        /// </summary>
        [UIComponentPath("详情/考试类型/正在/Label")]
        Text LabExamType_Current_text = null;
        /// <summary>
        /// Tab label styles: the active tab's label is black at size 58, inactive ones are grey at
        /// size 48.
        /// </summary>
        Color LabType_Lab_color_state_none = new Color(0.4313726f, 0.4313726f, 0.4313726f, 1);
        Color LabType_Lab_color_state_paly = new Color(0, 0, 0, 1);
        int LabType_Lab_size_state_none = 48;
        int LabType_Lab_size_state_paly = 58;
        /// <summary>
        /// 已考
        /// </summary>
        [UIComponentPath("详情/考试类型/已考")]
        Toggle LabExamType_UseOld = null;
        
        /// <summary>
        /// 已考
        /// </summary>
        [UIComponentPath("详情/考试类型/已考/Label")]
        Text LabExamType_UseOld_text = null;
        
        /// <summary>
        /// 过期
        /// </summary>
        [UIComponentPath("详情/考试类型/过期")]
        Toggle LabExamType_Old = null;
        
        /// <summary>
        /// 过期
        /// </summary>
        [UIComponentPath("详情/考试类型/过期/Label")]
        Text LabExamType_Old_text = null;
        #endregion

        /// <summary>
        /// 实验搜索
        /// </summary>
        [UIComponentPath("详情/bg/Search/InputField")]
        InputField selectInput = null;

        /// <summary>
        /// 暂无实验的提示
        /// </summary>
        [UIComponentPath("详情/暂无实验")]
        RectTransform labRecordNone = null;

        #region 删除按钮弹出菜单
        /// <summary>
        /// 编辑菜单
        /// </summary>
        [UIComponentPath("底部菜单")]
        RectTransform bottoMenu = null;

        /// <summary>
        /// 全选删除按钮
        /// </summary>
        [UIComponentPath("底部菜单/全选")]
        Button OnAllSelectBth = null;

        /// <summary>
        /// 全选实验Text
        /// </summary>
        [UIComponentPath("底部菜单/全选/Label")]
        Text deleteAllSelect_text = null;

        /// <summary>
        /// Delete button text is orange while the button is interactable and grey otherwise; every
        /// place that changes deletebth.interactable reapplies one of these.
        /// </summary>
        Color deletebth_text_color_state_play = new Color(1, 106 / 255f, 12 / 255f,1);
        Color deletebth_text_color_state_none = new Color(176 / 255f, 176 / 255f, 176 / 255f, 1);
        /// <summary>
        /// 选中内容操作菜单
        /// </summary>
        [UIComponentPath("底部菜单/Button")]
        Button deletebth = null;

        /// <summary>
        /// 操作按钮文字
        /// </summary>
        [UIComponentPath("底部菜单/Button/Text")]
        Text deletebth_text = null;
        #endregion

        /// <summary>
        /// 标题文字
        /// </summary>
        [UIComponentPath("TopBg/标题")]
        Text title_text = null;

        /// <summary>
        /// 历史记录列表物体
        /// </summary>
        [UIComponentPath("详情/bg/ListContainer/List")]
        DynamicInfinityListRenderer listRenderer = null;

        /// <summary>
        /// 实验列表
        /// </summary>
        List<LabRecordItem> labRecordItems = new List<LabRecordItem>();

        /// <summary>
        /// 历史记录整体物体
        /// </summary>
        [UIComponentPath("")]
        RectTransform mainRect = null;

        /// <summary>
        /// 蒙板
        /// </summary>
        [UIComponentPath("Mask")]
        RectTransform mask = null;

        /// <summary>
        /// 蒙板确定按钮
        /// </summary>
        [UIComponentPath("Mask/Bg/确定")]
        Button OnMaskSureBth = null;

        /// <summary>
        /// 提示操作
        /// </summary>
        [UIComponentPath("提示")]
        RectTransform Tishi = null;

        /// <summary>
        /// 提示Text
        /// </summary>
        [UIComponentPath("提示/Text")]
        Text Tishi_text = null;
        #endregion

        /// <summary>
        /// True once a search has filtered records, so the next search first reloads the full list
        /// of the active tab instead of narrowing the already filtered subset.
        /// </summary>
        bool Onselect = false;
        /// <summary>
        /// Select-all state of the edit menu: true means every record is flagged and the button
        /// offers "全不选"; OnSelectEnd recomputes it from the records' flags.
        /// </summary>
        bool ison = false;
        /// <summary>
        /// 默认实验背景
        /// </summary>
        static Texture default_bg;
        /// <summary>
        /// Pooled row objects returned by the renderer; one LabRecordItem is built per entry, so
        /// the number of rows stays fixed whatever the record count.
        /// </summary>
        DynamicInfinityItem[] Looplist;
        /// <summary>
        /// Static; set true by the return button and false when a row opens the detail panel, so
        /// OnPause only reaches the base pause on the return path.
        /// </summary>
        static bool IsPause;

        /// <summary>
        /// Runs once to wire the panel: rows are built from the renderer pool and listeners are
        /// attached here, so calling it twice would add every listener a second time.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // HandControl is given the panel transform and the same handler as the return button.
            new HandControl(this.goTransform, OnClickReturnBtn);
            labRecordItems.Clear();
            AllBthAddListener();
            InitRendererList();
            bottoMenu.gameObject.SetActive(false);
        }

        #region 过渡动画
        public override void OnEnter(params object[] objs)
        {
            this.OnEnter();
        }
        /// <summary>
        /// Forces the first tab on, loads its records, then clears any edit, search and popup state
        /// before playing the slide-in animation.
        /// </summary>
        public override void OnEnter()
        {
            // Setting Toggle.isOn through the property raises onValueChanged when the value
            // changes, so the tab listeners and click sound may also fire here.
            LabExamType_Current.isOn = true;
            LabExamType_UseOld.isOn = false;
            LabExamType_Old.isOn = false;
            UpdateLabTypeToogleUI();
            InitUI();
            OnEnterTween();
            base.OnEnter();
        }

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
            // Clears the search on return from another panel; labNameLast is reset too so the same
            // term can be searched again.
            if (!selectInput.text.Equals(string.Empty))
            {
                labNameLast = string.Empty;
                selectInput.text = string.Empty;
            }
            // Reloads the active tab with isSelect false, which always refetches records instead
            // of taking the same-tab early return.
            UpdateLabTypeToogleUI(false,true);
        }

        public override void OnExit()
        {
            OnExitTween();
        }

        public override void OnDestory()
        {
        }
        #endregion
        /// <summary>
        /// 初始化列表
        /// </summary>
        void InitRendererList()
        {
            // The renderer creates its reusable rows up front; each is wrapped so it can fill
            // itself from records when scrolled into view.
            Looplist = listRenderer.InitRendererList();
            for (int i  = 0; i < Looplist.Length; i++)
            {
                labRecordItems.Add(new LabRecordItem(Looplist[i], OnSelectEnd));
            }
        }
        /// <summary>
        /// Takes rows out of edit mode, hides the tip, mask and bottom menu, and resets select-all
        /// and search state; the return button is re-enabled here after OnClickReturnBtn disabled
        /// it.
        /// </summary>
        void InitUI()
        {
            foreach (var item in labRecordItems)
            {
                item.EditObjReset();
            }
            returnbtn.interactable = true;
            Tishi.gameObject.SetActive(false);
            mask.gameObject.SetActive(false);
            Onselect = false;
            ison = false;
            //全选删除
            UpdateAllSelect();
            labNameLast = string.Empty;
            selectInput.text = string.Empty;
            bottoMenu.gameObject.SetActive(false);
            edit_end_bth.gameObject.SetActive(false);
        }
        /// <summary>
        /// Syncs the edit button, list and empty hint with the record count; when records become
        /// empty during editing, the bottom menu slides down by its own height before being
        /// deactivated.
        /// </summary>
        void updateRecordLabUI(bool IsOnResume = false)
        {
            if (edit_end_bth.gameObject.activeSelf && records.Count == 0)
            {
                edit_end_bth.gameObject.SetActive(false);
                bottoMenu.DOAnchorPosY(-bottoMenu.sizeDelta.y, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    bottoMenu.gameObject.SetActive(false);
                });
            }
            // The edit button is only touched when not editing, and shows only if there is at
            // least one record.
            if (!edit_end_bth.gameObject.activeSelf)
            {
                editbth.gameObject.SetActive(records.Count > 0 );
            }
            listRenderer.gameObject.SetActive(records.Count > 0);
            labRecordNone.gameObject.SetActive(records.Count == 0);
        }
        /// <summary>
        /// 按钮绑定事件
        /// </summary>
        void AllBthAddListener()
        {
            returnbtn.onClick.AddListener(OnClickReturnBtn);//返回
            editbth.onClick.AddListener(OnClickEditBth);//编辑
            edit_end_bth.onClick.AddListener(OnClickEditEndBth);
            LabExamType_Current.onValueChanged.AddListener(OnSelectLabType);//正在考
            LabExamType_UseOld.onValueChanged.AddListener(OnSelectLabType);//已考
            LabExamType_Old.onValueChanged.AddListener(OnSelectLabType);//过期

            OnAllSelectBth.onClick.AddListener(OnClickDeleteAllSelect);//全选
            // Runs after OnClickDeleteAllSelect, which has already flipped ison, so the label and
            // icons show the new state.
            OnAllSelectBth.onClick.AddListener(UpdateAllSelect);
            deletebth.onClick.AddListener(OnClickDeleteBth);//删除选中内容
            OnMaskSureBth.onClick.AddListener(OnClikMaskSureBth);//删除确定

            selectInput.onEndEdit.AddListener(OnselectInputEnd);//输入提交
            #region 音效
            returnbtn.onClick.AddListener(OnReturnPlayAudio);//返回键音效
            editbth.onClick.AddListener(OnClikPlayAudio);//编辑键音效
            edit_end_bth.onClick.AddListener(OnClikPlayAudio);//编辑完成按钮音效
            LabExamType_Current.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnClikPlayAudio();
                }
            });
            LabExamType_UseOld.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnClikPlayAudio();
                }
            });
            LabExamType_Old.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnClikPlayAudio();
                }
            });
            OnAllSelectBth.onClick.AddListener(OnClikPlayAudio);//全选键音效
            deletebth.onClick.AddListener(OnClikPlayAudio);//删除按钮音效
            // onEndEdit gets both the search handler and this sound, so a sound plays on every
            // submit, including an empty one.
            selectInput.onEndEdit.AddListener((string ison) =>
            {
                OnClikPlayAudio();
            });//输入提交实验笔记搜索按钮音效
            #endregion
        }

        /// <summary>
        /// 按钮播放音效
        /// </summary>
        void OnClikPlayAudio()
        {
            SoundControl.instance.PlayAudio("点击");
        }
        /// <summary>
        /// 返回键播放音效
        /// </summary>
        void OnReturnPlayAudio()
        {
            SoundControl.instance.PlayAudio("返回");
        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        void OnClickReturnBtn()
        {
            // Lets OnPause pass through to the base pause for this exit.
            IsPause = true;
            // Clears the delete flags of all three record types so no selection survives leaving
            // the panel.
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.收藏实验);
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.浏览记录);
            RecordLabDataManager.RestRecordDeleSign(RecordLabType.考试记录);
            HotUIPanelManager.Instance.PopPanel();
            // Disabled after popping to block repeated clicks; InitUI turns it back on.
            returnbtn.interactable = false;
        }
        /// <summary>
        /// 编辑按钮
        /// </summary>
        void OnClickEditBth()
        {
            foreach (var item in labRecordItems)
            {
                item.SetEditObj(true);
            }
            ison = false;
            deletebth.interactable = false;
            deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
            UpdateAllSelect();
            bottoMenu.gameObject.SetActive(true);
            bottoMenu.rectTransform().anchoredPosition = new Vector2(0, -bottoMenu.rectTransform().sizeDelta.y);
            bottoMenu.rectTransform().DOAnchorPosY(0, 0.25f).SetEase(Ease.Linear);
            editbth.gameObject.SetActive(false);
            edit_end_bth.gameObject.SetActive(true);
        }

        /// <summary>
        /// 窗体编辑完成按钮
        /// </summary>
        void OnClickEditEndBth()
        {
            foreach (var item in labRecordItems)
            {
                item.SetEditObj(false);
            }
            foreach (var item in records)
            {
                item.OnDeleteRecordLab(false);
            }
            bottoMenu.rectTransform().DOAnchorPosY(-bottoMenu.sizeDelta.y, 0.25f).SetEase(Ease.Linear).OnComplete(
                () =>
                {
                    bottoMenu.gameObject.SetActive(false);
                }
            );
            editbth.gameObject.SetActive(true);
            edit_end_bth.gameObject.SetActive(false);
        }
        /// <summary>
        /// 实验类型选中某一项
        /// </summary>
        /// <param name="IsOn"></param>
        void OnSelectLabType(bool IsOn)
        {
            if (!IsOn)
            {
                return;
            }
            UpdateLabTypeToogleUI(true);
        }
        /// <summary>
        /// 记录实验类型 4-正在考，5-已考，6-过期
        /// </summary>
        RecordLabType labTypeLast;
        /// <summary>
        /// 实验类型控制刷新
        /// </summary>
        void UpdateLabTypeToogleUI(bool isSelect = false,bool IsOnResume = false)
        {
            // If select-all was active, the flags in the manager are cleared for all three types
            // before loading, so the new tab does not start fully selected.
            if (ison)
            {
                ison = false;
                //过期实验重置选择内容
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.收藏实验);
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.浏览记录);
                RecordLabDataManager.RestRecordDeleSign(RecordLabType.考试记录);
                UpdateAllSelect();
            }
            if (LabExamType_Current.isOn)
            {
                LabExamType_Current_text.color = LabType_Lab_color_state_paly;
                LabExamType_Current_text.fontSize = LabType_Lab_size_state_paly;
                UpdateLabUIDataInfo(RecordLabType.收藏实验, isSelect,IsOnResume);
            }
            else
            {
                LabExamType_Current_text.color = LabType_Lab_color_state_none;
                LabExamType_Current_text.fontSize = LabType_Lab_size_state_none;
            }
            if (LabExamType_UseOld.isOn)
            {
                LabExamType_UseOld_text.color = LabType_Lab_color_state_paly;
                LabExamType_UseOld_text.fontSize = LabType_Lab_size_state_paly;
                UpdateLabUIDataInfo(RecordLabType.浏览记录, isSelect, IsOnResume);
            }
            else
            {
                LabExamType_UseOld_text.color = LabType_Lab_color_state_none;
                LabExamType_UseOld_text.fontSize = LabType_Lab_size_state_none;
            }
            if (LabExamType_Old.isOn)
            {
                LabExamType_Old_text.color = LabType_Lab_color_state_paly;
                LabExamType_Old_text.fontSize = LabType_Lab_size_state_paly;
                UpdateLabUIDataInfo(RecordLabType.考试记录, isSelect, IsOnResume);
            }
            else
            {
                LabExamType_Old_text.color = LabType_Lab_color_state_none;
                LabExamType_Old_text.fontSize = LabType_Lab_size_state_none;
            }
        }
        /// <summary>
        /// 删除记录菜单全选
        /// </summary>
        void OnClickDeleteAllSelect()
        {
            try
            {
                //交取反赋值
                ison = !ison;
                //初始化所有实验是否被选择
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
                HGCDebug.Log(string.Format("编辑错误{0}", e.Message));
            }

        }
        /// <summary>
        /// 更新全选UI
        /// </summary>
        void UpdateAllSelect()
        {
            // Children named "0" and "1" under the button are the unchecked and checked icons;
            // exactly one is shown.
            deleteAllSelect_text.text = ison ? "全不选" : "全选";
            OnAllSelectBth.transform.Find("0").gameObject.SetActive(!ison);
            OnAllSelectBth.transform.Find("1").gameObject.SetActive(ison);
        }
        /// <summary>
        /// 删除记录菜单删除按钮
        /// </summary>
        public void OnClickDeleteBth()
        {
            mask.gameObject.SetActive(true);
            mask.Find("Bg").localScale = Vector3.zero;
            mask.Find("Bg").DOScale(Vector3.one, 0.3f).SetEase(Ease.Linear);
        }
        /// <summary>
        /// 删除记录弹窗确认按钮
        /// </summary>
        void OnClikMaskSureBth()
        {
            try
            {
                mask.Find("Bg").DOScale(Vector3.zero, 0.1f).SetEase(Ease.Linear).OnComplete(
                    () =>
                    {
                        mask.gameObject.SetActive(false);
                    }
                    );
                foreach (var item in labRecordItems)//删除该界面的所有选中内容
                {
                    item.DeleLabRecordItemData();
                }
                //处理数据
                List<RecordLabData> dataList = new List<RecordLabData>();
                // True when at least one record was flagged, which triggers a reload of the tab at
                // the end even if no removal succeeded.
                bool num = false;
                for (int i = 0; i < records.Count; i++)
                {
                    if (records[i].GetRecordLabData())
                    {
                        num = true;
                        dataList.Add(records[i]);
                    }
                }
                // True only when the manager reports at least one removal, which gates posting the
                // data and the success tip.
                bool rm = false;
                foreach (var item in dataList)
                {
                    if (RecordLabDataManager.RemoveRecordLabs(item, labTypeLast, false))
                    {
                        rm = true;
                    }
                }
                foreach (var item in labRecordItems)
                {
                    item.EditReset();
                }
                // Recomputes select-all and the delete button from records before it is reloaded.
                OnSelectEnd();
                if (rm)
                {
                    RecordLabDataManager.PostJosn();
                    ShowTishi("删除成功");
                }
                bottoMenu.gameObject.SetActive(false);
                edit_end_bth.gameObject.SetActive(false);
                if (num)//存在删除
                {
                    // Reloads with isSelect false so the tab refetches instead of taking the
                    // same-tab early return.
                    UpdateLabTypeToogleUI(false,false);
                }
            }
            catch (Exception e)
            {
                HGCDebug.Log(string.Format("删除记录错误{0}", e.Message));
            }
        }

        /// <summary>
        /// 删除提示
        /// </summary>
        /// <param name="messgae"></param>
        void ShowTishi(string messgae)
        {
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

        /// <summary>
        /// 上一次搜索输入框保存的内容 用于比较
        /// </summary>
        string labNameLast;
        /// <summary>
        /// 搜索输入框监听
        /// </summary>
        /// <param name="labName">输入的实验名称</param>
        void OnselectInputEnd(string labName)
        {
            try
            {
                // An open bottom menu means edit mode; selection and delete flags are cleared so a
                // filtered list never keeps hidden selections.
                if (bottoMenu.gameObject.activeSelf) //如果有弹出菜单则删除
                {
                    if (ison)
                    {
                        ison = false;
                        //过期实验重置选择内容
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
                    // Resubmitting the same term does nothing, which avoids resetting the scroll
                    // position.
                    if (labNameLast.Equals(labName))//判断与上次的数据是否相同
                    {
                        return;
                    }
                    //保存此次的内容
                    labNameLast = labName;
                    // After an earlier search records holds only matches, so the full list is
                    // refetched first. The local numbers 4, 5 and 6 follow the labTypeLast
                    // comment, and tab one is the default.
                    if (Onselect)
                    {
                        int labType = 4;
                        if (LabExamType_Current.isOn)//正在
                        {
                            labType = 4;
                        }
                        else
                        if (LabExamType_UseOld.isOn)//已考
                        {
                            labType = 5;
                        }
                        else
                        if (LabExamType_Old.isOn)//过期
                        {
                            labType = 6;
                        }
                        //重置数据
                        if (RecordLabDataManager.GetDataIsNull(labType))
                        {
                            records = RecordLabDataManager.GetRecordLabDatas(labType);
                        }
                        else
                        {
                            records = new List<RecordLabData>();
                        }
                    }
                    // Regex.Escape turns the term into a literal, case-sensitive substring match;
                    // for example "ab" matches "xaby" but not "AB".
                    Regex regex = new Regex(Regex.Escape(labName));
                    var values = records.GetEnumerator();
                    List<RecordLabData> recordLabDatas = new List<RecordLabData>();
                    while (values.MoveNext())
                    {
                        if (regex.Match(values.Current.LabName).Success)//判断与实验名称是否匹配
                        {
                            recordLabDatas.Add(values.Current);
                        }
                    }
                    Onselect = true;//删除当前可选删除状态
                    records = recordLabDatas;
                    // Resets the scroll position, hides the list and closes every row before
                    // handing the renderer one index per match; updateRecordLabUI then shows the
                    // list or the empty hint.
                    listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                    listRenderer.gameObject.SetActive(false);
                    labRecordNone.gameObject.SetActive(true);
                    foreach (var item in labRecordItems)
                    {
                        item.CloseRecordItemData();
                    }
                    List<int> indexs = new List<int>();
                    for (int i = 0; i < records.Count; i++)
                    {
                        indexs.Add(i);
                    }
                    listRenderer.SetDataProvider(indexs);
                    updateRecordLabUI();
                }
                else
                {
                    // Clearing the box restores the active tab's full list; isSelect is false so
                    // it refetches.
                    labNameLast = string.Empty;
                    if (LabExamType_Current.isOn)
                    {
                        UpdateLabUIDataInfo(RecordLabType.收藏实验);
                    }
                    else
                   if (LabExamType_UseOld.isOn)
                    {
                        UpdateLabUIDataInfo(RecordLabType.浏览记录);
                    }
                    else
                    if (LabExamType_Old.isOn)
                    {
                        UpdateLabUIDataInfo(RecordLabType.考试记录);
                    }
                }
            }
            catch (Exception e)
            {
                HGCDebug.Log(string.Format("搜索错误：{0}", e.Message));
            }
        }
        /// <summary>
        /// UI更新
        /// </summary>
        /// <param name="labType">类型判断</param>
        void UpdateLabUIDataInfo(RecordLabType labType,bool isSelect = false, bool IsOnResume = false)
        {
            try
            {
                if (isSelect)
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
                // The list now holds a full tab, so the next search filters it directly.
                Onselect = false;
                labTypeLast = labType;
                listRenderer.rectTransform().anchoredPosition = Vector2.zero;
                listRenderer.gameObject.SetActive(false);
                labRecordNone.gameObject.SetActive(true);
                foreach (var item in labRecordItems)
                {
                    item.CloseRecordItemData();
                }
                // When GetDataIsNull returns true the manager's list is used; otherwise records
                // becomes empty and the empty hint shows.
                if (RecordLabDataManager.GetDataIsNull((int)labType))
                {
                    records = RecordLabDataManager.GetRecordLabDatas((int)labType);
                }
                else
                {
                    records = new List<RecordLabData>();
                }
                // The renderer is given positions 0..Count-1; for 3 records it gets [0,1,2] and
                // each row maps its position to a record itself.
                List<int> indexs = new List<int>();
                for (int i = 0; i < records.Count; i++)
                {
                    indexs.Add(i);
                }
                listRenderer.SetDataProvider(indexs);
                updateRecordLabUI(IsOnResume);
            }
            catch (Exception e)
            {
                HGCDebug.Log(string.Format("UI更新出错：{0}", e.Message));
            }
        }
        /// <summary>
        /// 进入动画
        /// </summary>
        void OnEnterTween()
        {
            mainRect.GetComponent<Image>().enabled = false;
            mainRect.localPosition = Vector3.zero;
            returnbtn.transform.Find("icon").GetComponent<Image>().color = Color.white;
            // Starts the detail area half its width to the right, then slides it to x = 0 over 0.3
            // s.
            Bottom_bg.localPosition = new Vector3(Bottom_bg.rect.width * 0.5f, Bottom_bg.localPosition.y, 0);
            Bottom_bg.DOLocalMoveX(0, 0.3f).SetEase(Ease.Linear);
        }
        /// <summary>
        /// 退出动画
        /// </summary>
        void OnExitTween()
        {
            // The return button is moved out of mainRect so it stays put while the panel slides
            // off; after the slide it goes back under TopBg at (35, 20).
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
        /// 单项选择反馈
        /// </summary>
        void OnSelectEnd()
        {
            bool Isconman = true;
            deletebth.interactable = false;
            foreach (var item in records)
            {
                if (!item.deleLabIs)
                {
                    Isconman = false;
                }
                else
                {
                    if (!deletebth.interactable)
                    {
                        deletebth.interactable = true;
                    }
                }
            }
            deletebth_text.color = deletebth.interactable ? deletebth_text_color_state_play : deletebth_text_color_state_none;
            ison = Isconman;
            UpdateAllSelect();
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void ClearAllDatas()
        {
            foreach (var item in labRecordItems)
            {
                UnityEngine.GameObject.Destroy(item.labRecordItem.gameObject);
            }
            labRecordItems.Clear();
        }
        /// <summary>
        /// 实验历史记录
        /// </summary>
        private class LabRecordItem
        {
            /// <summary>
            /// 实验记录物体组件
            /// </summary>
            public RectTransform labRecordItem;
            /// <summary>
            /// 实验记录开关
            /// </summary>
            bool isOn;
            /// <summary>
            /// 编辑物体
            /// </summary>
            GameObject edit_obj;
            /// <summary>
            /// 实验背景内容
            /// </summary>
            RawImage lab_bg_image;
            /// <summary>
            /// 实验名称
            /// </summary>
            Text lab_name_text;
            /// <summary>
            /// 实验类型
            /// </summary>
            Text lab_type_text;
            /// <summary>
            /// 实验时间
            /// </summary>
            Text lab_time_text;

            /// <summary>
            /// Index into records of the record this row shows, set on each refresh; it starts at
            /// 0.
            /// </summary>
            int labItemIndex;
            /// <summary>
            /// 实验按钮
            /// </summary>
            Button OnRecordLabBth;

            System.Action OnSelectEnd;
            
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="infinityItem"></param>
            public LabRecordItem(DynamicInfinityItem infinityItem, Action OnSelectEnd)
            {
                this.OnSelectEnd = OnSelectEnd;
                labRecordItem = infinityItem.rectTransform();
                this.OnRecordLabBth = this.labRecordItem.GetComponent<Button>();
                this.edit_obj = this.labRecordItem.Find("编辑按钮").gameObject;
                isOn = false;
                edit_obj.SetActive(false);
                lab_bg_image = this.labRecordItem.Find("实验信息/实验背景/bg").GetComponent<RawImage>();
                if (default_bg == null)
                {
                    default_bg = lab_bg_image.texture;
                }
                lab_name_text = this.labRecordItem.Find("实验信息/实验名称").GetComponent<Text>();
                lab_type_text = this.labRecordItem.Find("实验信息/实验分类/Text").GetComponent<Text>();
                lab_time_text = this.labRecordItem.Find("实验信息/实验时间/Text").GetComponent<Text>();
                infinityItem.OnUpdateDataHandler = UpdateLabRecordItemData;
                labRecordItem.gameObject.SetActive(false);
            }
            /// <summary>
            /// 动态滚动列表反馈
            /// </summary>
            /// <param name="labItemIndex"></param>
            public void UpdateLabRecordItemData(int labItemIndex)
            {
                this.labItemIndex = records.Count - labItemIndex - 1;
                isOn = records[this.labItemIndex].deleLabIs;
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                labRecordItem.name = records[this.labItemIndex].LabId;
                lab_name_text.text = records[this.labItemIndex].LabName;
                // Category label width is 30 per character of cjd; a 4-character value gives 120.
                lab_type_text.rectTransform.sizeDelta = new Vector2(30 * LabItemControl.GetLabItem(records[this.labItemIndex].LabId).cjd.Length, lab_type_text.rectTransform.sizeDelta.y);
                lab_type_text.text = LabItemControl.GetLabItem(records[this.labItemIndex].LabId).cjd;
                lab_time_text.text = string.Format("{0}-{1}", records[this.labItemIndex].startTime, records[this.labItemIndex].endTime);
                // Rows are reused, so old click listeners are removed before adding the one for
                // the current record.
                OnRecordLabBth.onClick.RemoveAllListeners();
                OnRecordLabBth.onClick.AddListener(() =>
                {
                    // In edit mode a click toggles this row's selection instead of opening the
                    // detail panel.
                    if (edit_obj.activeSelf)//编辑状态
                    {
                        OnSelect();
                        return;
                    }
                    // Keeps OnPause from reaching the base pause while the detail panel, given
                    // this record's LabId, is pushed on top.
                    IsPause = false;
                    SoundControl.instance.PlayAudio("点击");
                    HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel, this.labRecordItem.name);
                });
                // The default texture is shown until the lab texture loads.
                if (default_bg != null)
                {
                    lab_bg_image.texture = default_bg;
                }
                string requestLabId = records[this.labItemIndex].LabId;
                LabItemControl.LoadLabTexture(LabItemControl.GetLabItem(requestLabId),
                    (t) =>
                    {
                        // The row may be reused for another record before the texture arrives, so
                        // it is applied only if the row still shows the requested lab.
                        if (labRecordItem.name == requestLabId)
                        {
                            lab_bg_image.texture = t;
                        }
                    });
            }
            /// <summary>
            /// 删除记录
            /// </summary>
            public void DeleLabRecordItemData()
            {
                if (isOn)
                {
                    labRecordItem.gameObject.SetActive(false);
                }
            }
            /// <summary>
            /// 关闭记录栏
            /// </summary>
            public void CloseRecordItemData()
            {
                edit_obj.SetActive(false);
                labRecordItem.gameObject.SetActive(false);
            }
            /// <summary>
            /// 编辑菜单回归
            /// </summary>
            public void SetEditObj(bool active)
            {
                edit_obj.SetActive(active);
                if (!active)
                {
                    OnSelect(active);
                }
            }
            /// <summary>
            /// Sets selection, writes it to the record's delete flag when labItemIndex is in range
            /// of records and updates the two icons.
            /// </summary>
            public void OnSelect(bool select)
            {
                isOn = select;
                if (records.Count > labItemIndex)
                {
                    records[labItemIndex].OnDeleteRecordLab(isOn);
                }
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
            }
            /// <summary>
            /// 单选删除
            /// </summary>
            void OnSelect()
            {
                isOn = !isOn;
                OnSelect(isOn);
                SoundControl.instance.PlayAudio("点击");
                UpdateSelectUI();
            }
            public void UpdateSelectUI()
            {
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                // The panel is notified only for active rows, so hidden pooled rows do not update
                // it.
                if (labRecordItem.gameObject.activeSelf)
                {
                    OnSelectEnd?.Invoke();
                }
            }
            /// <summary>
            /// Clears only the row's own checkbox state and icons; the record's delete flag is left
            /// as it is.
            /// </summary>
            public void EditReset()
            {
                if (isOn)
                {
                    isOn = false;
                }
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
            }
            public void EditObjReset()
            {
                EditReset();
                edit_obj.gameObject.SetActive(false);
            }
        }
        #endregion  
    }
}
