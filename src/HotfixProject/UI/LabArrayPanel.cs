/*
 * Shows the labs under one level-1 category: OnEnter slides the panel in, sets the header, and
 * calls LoadLabInfoNew, which builds one button per level-2 type (cached in LabItypeDict across
 * visits) and fills a recycled infinite list with the labs of the selected level-2 type. Init must
 * run first, because InitRendererList wraps every pooled row in a LabItemObj whose update handler
 * reads the static TemplabItems. That list must be set before UpdateInfiniteListData passes the
 * matching indices to the renderer. LoadLabInfo, ShowLabItem and CloseLabItemObj instead create
 * one GameObject per lab and switch their visibility by type.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    /// <summary>
    /// 实验集合界面
    /// </summary>
    [UIAttribute(HotUIPanelNameEnum.实验集合Panel, typeof(LabArrayPanel), "NormalNode")]
    public class LabArrayPanel : HotUIPanelBase
    {
        [UIComponentPath("顶部背景/返回Btn")]
        private Button returnBtn;
        [UIComponentPath("顶部背景/返回Btn/icon")]
        private Image returnBtnImg;

        [UIComponentPath("顶部背景/标题区/标题")]
        private Text title;
        [UIComponentPath("顶部背景/标题区/labtype")]
        private Text labtype_text;
        [UIComponentPath("顶部背景/logo")]
        private Image logo;

        [UIComponentPath("顶部背景/Search")]
        private Button selectBtn;

        [UIComponentPath("下方Rect/暂无实验")]
        private Transform NoLabNode;

        [UIComponentPath("下方Rect/分类集合")]
        private Transform labtypeNode;
        [UIComponentPath("下方Rect/分类集合/Viewport/Content")]
        private Transform labtypeTrans;
        [UIComponentPath("下方Rect/分类集合/Viewport/Content")]
        private OptionsSlider labtypeOptionsSlider;
        [UIComponentPath("下方Rect/分类集合/Viewport/Content/类型item")]
        private Transform labtypeitem;
        [UIComponentPath("下方Rect/实验集合")]
        private Transform labItemNode;
        [UIComponentPath("下方Rect/实验集合/Content")]
        private Transform labItemTrans;
        [UIComponentPath("下方Rect/实验集合/Content/实验item")]
        private Transform labitem;

        /// <summary>
        /// Sits on the same Content object as labItemTrans; its pooled rows are what
        /// InitRendererList wraps.
        /// </summary>
        [UIComponentPath("下方Rect/实验集合/Content")]
        private DynamicInfinityListRenderer listRenderer;
        [UIComponentPath("下方Rect")]
        private RectTransform underRect;

        /// <summary>
        /// Target of the horizontal slide tweens in OnEnter, OnResume and OnExit.
        /// </summary>
        [UIComponentPath("")]
        private RectTransform goRect;

        /// <summary>
        /// One button object per level-2 type name, shared by all level-1 types, so a name listed
        /// under two level-1 types gets a single object.
        /// </summary>
        private Dictionary<string, GameObject> LabItypeDict;
        /// <summary>
        /// Buttons grouped by level-1 type and handed to labtypeOptionsSlider.OnStart; a button is
        /// added only in the call that creates its object, so a level-2 name first created under
        /// another level-1 type is not in this list.
        /// </summary>
        private Dictionary<string, List<Button>> LabItypesOnLeve1;
        /// <summary>
        /// Filled only by LoadLabInfo: every lab object created for a level-1 type, which its reuse
        /// check compares against GetLabCountOfLevel1.
        /// </summary>
        private Dictionary<string, List<GameObject>> LabItemDict;
        /// <summary>
        /// Filled only by LoadLabInfo: lab objects per level-2 type, used by ShowLabItem and
        /// CloseLabItemObj to switch visibility.
        /// </summary>
        private Dictionary<string, List<GameObject>> LabItemDict_Level2;
        private string labType_reception = "";
        /// <summary>
        /// Compared in OnEnter so the title and logo are reloaded only when the category changes;
        /// OnExit uses it to hide that category's type buttons.
        /// </summary>
        private string currentLabType_level1 = "";
        public string CurrentLabType_level2
        {
            get { return currentLabType_level2; }
            // Every assignment restarts the header animation, even with the same value: the text
            // is cleared, made transparent, then typed as 「value」 while fading to white over 0.5
            // seconds.
            set
            {
                currentLabType_level2 = value;
                // Kills running text and colour tweens first, so an earlier animation cannot keep
                // writing over the new label.
                labtype_text.DOKill();
                labtype_text.text = "";
                labtype_text.color = new Color(1, 1, 1, 0);
                labtype_text.DOText("「" + currentLabType_level2 + "」", 0.5f).SetEase(DG.Tweening.Ease.Linear);
                labtype_text.DOColor(Color.white, 0.5f).SetEase(DG.Tweening.Ease.Linear);
            }
        }
        private string currentLabType_level2 = "";
        /// <summary>
        /// One wrapper per pooled row, filled once in InitRendererList.
        /// </summary>
        private List<LabItemObj> TemplabItemObjs = new List<LabItemObj>();
        /// <summary>
        /// LoadLabInfo's guard so each LabItem gets at most one row object, even when it appears
        /// under several level-2 types.
        /// </summary>
        private List<LabItem> CreatedLabItem;
        public override void Init()
        {
            base.Init();
            uIPlaneType = HotUIPanelType.ReverseChange;
            LabItypeDict = new Dictionary<string, GameObject>();
            LabItypesOnLeve1 = new Dictionary<string, List<Button>>();
            LabItemDict = new Dictionary<string, List<GameObject>>();
            LabItemDict_Level2 = new Dictionary<string, List<GameObject>>();
            CreatedLabItem = new List<LabItem>();
            // Runs before any data is set, so every pooled row already has its update handler when
            // SetDataProvider first asks rows to draw.
            InitRendererList();
            selectBtn.onClick.AddListener(ClickSelectBtn);
            returnBtn.onClick.AddListener(OnClickReturnBtn);
            // Gives HandControl the same return handler as the return button.
            new HandControl(goTransform, OnClickReturnBtn);
        }
        /// <summary>
        /// 进入界面前调用该方法
        /// </summary>
        public override void OnEnter(string str)
        {
            base.OnEnter(str);
            // DOTween's DOKill does not complete the killed tween, so re-entering during the exit
            // slide drops its OnComplete and base.OnExit never runs for that exit.
            goRect.DOKill();
            goRect.DOLocalMoveX(0, 0.2f);
            labType_reception = str;
            if (currentLabType_level1 != labType_reception)
            {
                currentLabType_level1 = labType_reception;
                title.text = labType_reception;
                // The sprite name is built from the title, e.g. category "A" loads
                // "LabListl_TopIcon_A" from Config.UIassetBundle.
                logo.sprite = Config.UIassetBundle.LoadAsset<Sprite>("LabListl_TopIcon_" + title.text);
            }
            // The list is rebuilt on every entry, even when the category is unchanged.
            LoadLabInfoNew(labType_reception);
        }
        public override void OnResume()
        {
            base.OnResume();
            goRect.DOKill();
            goRect.DOLocalMoveX(0, 0.2f);
        }
        public override void OnExit()
        {
            if (labtypeOptionsSlider != null)
            {
                labtypeOptionsSlider.ResetLayoutGroup();
            }

            goRect.DOKill();
            // Slides the panel right by its own width; base.OnExit is deferred to the tween's end
            // so the panel stays visible while it moves.
            goRect.DOLocalMoveX(goRect.rect.width, 0.2f).OnComplete(() =>
             {
                 base.OnExit();
             });
            // Hides the current category's type buttons so the next category shows only its own;
            // LoadLabInfoNew reactivates cached ones. CloseLabItemObj affects only objects
            // LoadLabInfo created.
            CloseLabTypeObj(currentLabType_level1);
            CloseLabItemObj(CurrentLabType_level2);
        }
        public override void OnPause()
        {
        }
        DynamicInfinityItem[] Looplist;
        void InitRendererList()
        {
            // The renderer returns its fixed pool of rows; each is wrapped once and later rebound
            // to new indices.
            Looplist = listRenderer.InitRendererList();

            for (int i = 0; i < Looplist.Length; i++)
            {
                TemplabItemObjs.Add(new LabItemObj(Looplist[i]));
            }
        }
        /// <summary>
        /// For category "A" with types ["x","y"] it creates or reactivates buttons x and y, selects
        /// x, and hands the list the indices 0..n-1 of LabItemsOfType2["x"]. If the array is
        /// missing or "A" is not a key, the list is emptied and NoLabNode shown.
        /// </summary>
        public void LoadLabInfoNew(string labtype_Level1)
        {
            if (LabItemControl.LabItemArray == null)
            {
                UpdateInfiniteListData(new List<LabItem>());
                NoLabNode.gameObject.SetActive(true);
                return;
            }
            if (LabItemControl.LabItemArray.LabTypes.ContainsKey(labtype_Level1))
            {
                if (!LabItypesOnLeve1.ContainsKey(labtype_Level1))
                {
                    // The per-category button list is created once and only grows on later visits.
                    LabItypesOnLeve1.Add(labtype_Level1, new List<Button>());
                }
                string _tempstring = "";
                for (int i = 0; i < LabItemControl.LabItemArray.LabTypes[labtype_Level1].Count; i++)
                {
                    _tempstring = LabItemControl.LabItemArray.LabTypes[labtype_Level1][i];
                    if (!LabItypeDict.ContainsKey(_tempstring))
                    {
                        GameObject temp_labtype = UnityEngine.Object.Instantiate(labtypeitem.gameObject, labtypeTrans);
                        temp_labtype.name = _tempstring;
                        temp_labtype.GetComponentInChildren<Text>().text = _tempstring;
                        temp_labtype.SetActive(true);
                        //加类型按钮监听
                        Button Temp_labtypeBtn = temp_labtype.GetComponentInChildren<Button>();
                        // The listener reads temp_labtype.name when clicked and swaps the shared
                        // TemplabItems, then re-indexes the same pooled rows.
                        Temp_labtypeBtn.onClick.AddListener(() =>
                        {
                            //展示新类型实验
                            CurrentLabType_level2 = temp_labtype.name;
                            // Must be assigned before UpdateInfiniteListData, because the rows
                            // index into TemplabItems while the renderer refreshes.
                            TemplabItems = LabItemControl.LabItemArray.LabItemsOfType2[temp_labtype.name];
                            UpdateInfiniteListData(TemplabItems);
                        });

                        LabItypesOnLeve1[labtype_Level1].Add(Temp_labtypeBtn);
                        LabItypeDict.Add(_tempstring, temp_labtype);
                    }
                    else
                    {
                        LabItypeDict[_tempstring].SetActive(true);
                    }
                }
                // The first listed level-2 type is preselected on every entry, which also replays
                // the header animation.
                CurrentLabType_level2 = LabItemControl.LabItemArray.LabTypes[labtype_Level1][0];
                TemplabItems = (LabItemControl.LabItemArray.LabItemsOfType2[CurrentLabType_level2]);
                UpdateInfiniteListData(TemplabItems);
                NoLabNode.gameObject.SetActive(false);
                //初始化类型item组
                labtypeOptionsSlider.OnStart(LabItypesOnLeve1[labtype_Level1].ToArray());
            }
            else
            {
                UpdateInfiniteListData(new List<LabItem>());
                NoLabNode.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Static, so the nested LabItemObj, which holds no reference to the panel, can read the
        /// current labs; it is shared by all panel instances.
        /// </summary>
        static List<LabItem> TemplabItems = new List<LabItem>();
        /// <summary>
        /// Only indices are handed to the renderer: three labs give [0,1,2], and each row turns its
        /// index back into TemplabItems[index]. An empty list gives an empty provider.
        /// </summary>
        void UpdateInfiniteListData(List<LabItem> labItems)
        {
            List<int> _templabContentDatas = new List<int>();
            _templabContentDatas.Clear();
            for (int i = 0; i < labItems.Count; i++)
            {
                _templabContentDatas.Add(i);
            }
            listRenderer.SetDataProvider(_templabContentDatas);
        }
        /// <summary>
        /// Caches the child parts of one pooled row and redraws them whenever the renderer assigns
        /// the row a new index.
        /// </summary>
        private class LabItemObj
        {
            RectTransform labRecordItem;
            RawImage lab_bg_image;
            Text lab_name_text;
            Button thisLabBtn;
            Transform otherStateTran;
            int labItemIndex;
            public LabItemObj(DynamicInfinityItem infinityItem)
            {
                labRecordItem = infinityItem.rectTransform();
                thisLabBtn = labRecordItem.GetComponent<Button>();
                lab_bg_image = labRecordItem.Find("缩略图").GetComponent<RawImage>();
                lab_name_text = labRecordItem.Find("Lable").GetComponent<Text>();
                // Holds the three status badges that UpdateLabRecordItemData switches.
                otherStateTran = labRecordItem.Find("其他状态");
                // From here on the renderer drives this row through UpdateLabRecordItemData.
                infinityItem.OnUpdateDataHandler = UpdateLabRecordItemData;
                labRecordItem.gameObject.SetActive(false);
            }

            public void UpdateLabRecordItemData(int _labItemIndex)
            {
                // Out-of-range indices are ignored, so the row keeps whatever it showed before.
                if (_labItemIndex < 0 || _labItemIndex >= TemplabItems.Count)
                {
                    return;
                }
                // The row's name becomes the lab's scan value, read later as the detail panel
                // argument and as the key the texture callback checks.
                labRecordItem.name = TemplabItems[_labItemIndex].scan;
                lab_name_text.text = TemplabItems[_labItemIndex].cName;
                // All three badges are reset first because a recycled row may still show the badge
                // of its previous lab.
                otherStateTran.Find("测试状态").gameObject.SetActive(false);
                otherStateTran.Find("未解锁状态").gameObject.SetActive(false);
                otherStateTran.Find("警告状态").gameObject.SetActive(false);
                // Status 0 hides the badge container and 1, 2 and 3 show one badge each; any other
                // value only leaves the three badges off and the container as it was.
                switch (TemplabItems[_labItemIndex].labStatus)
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

                // The row is reused, so old listeners are removed; otherwise each rebind would add
                // one more and a click would push several detail panels.
                thisLabBtn.onClick.RemoveAllListeners();
                thisLabBtn.onClick.AddListener(() =>
                {
                    // The handler reads labRecordItem.name when clicked, so it always opens the
                    // lab the row shows at that moment.
                    SoundControl.instance.PlayAudio("点击");
                    HotUIPanelManager.Instance.PushPanel
                    (HotUIPanelNameEnum.实验详情Panel, labRecordItem.name);
                });
                // The texture arrives through a callback and is only written if this row still shows
                // the same lab, so a row recycled before it returns keeps its newer image.
                string requestLabId = TemplabItems[_labItemIndex].scan;
                LabItemControl.LoadLabTexture(TemplabItems[_labItemIndex], (t2d) =>
                {
                    if (labRecordItem.name == requestLabId)
                    {
                        lab_bg_image.texture = t2d;
                    }
                });
            }
        }
        /// <summary>
        /// Creates a GameObject for every lab of the category at once, in labItemTrans, instead of
        /// using the recycled list. The first type's labs are made visible, and ShowLabItem
        /// switches visibility when a type button is clicked.
        /// </summary>
        public void LoadLabInfo(string labtype_Level1)
        {
            if (LabItemControl.LabItemArray == null)
            {
                NoLabNode.gameObject.SetActive(true);
                return;
            }
            if (LabItemControl.LabItemArray.LabTypes.ContainsKey(labtype_Level1))
            {
                // Reuse applies only when the cached object count equals the category's lab count;
                // otherwise the creation branch adds what is missing.
                if (LabItemDict.ContainsKey(labtype_Level1) && LabItemDict[labtype_Level1].Count == LabItemControl.LabItemArray.GetLabCountOfLevel1(labtype_Level1))
                {
                    // The name ShowLabTypeObj returns is not used here.
                    ShowLabTypeObj(labtype_Level1);
                    //展示类型下的第一个实验
                    if (LabItemControl.LabItemArray.LabTypes[labtype_Level1].Count > 0)
                    {
                        ShowLabItem(LabItemControl.LabItemArray.LabTypes[labtype_Level1][0]);
                    }
                }
                else
                {
                    //创建所有的label 以及 labitem 非UI显示部分的所有东西
                    //创建所有的label
                    if (!LabItemDict.ContainsKey(labtype_Level1))
                    {
                        LabItemDict.Add(labtype_Level1, new List<GameObject>());
                    }
                    if (!LabItypesOnLeve1.ContainsKey(labtype_Level1))
                    {
                        LabItypesOnLeve1.Add(labtype_Level1, new List<Button>());
                    }
                    // Stays false only for the first pass of the outer loop, so only the first
                    // type's new lab objects are activated and only a newly created first button
                    // sets CurrentLabType_level2.
                    bool isFirstLabtype = false;
                    string _tempstring = "";
                    for (int i = 0; i < LabItemControl.LabItemArray.LabTypes[labtype_Level1].Count; i++)
                    {
                        //首先离线加载大厅的实验类型label （实验类型都放在一个layout中 即根据Level1类型实验创建所有Level2类型实验的Label）
                        _tempstring = LabItemControl.LabItemArray.LabTypes[labtype_Level1][i];
                        if (!LabItypeDict.ContainsKey(_tempstring))
                        {
                            GameObject temp_labtype = UnityEngine.Object.Instantiate(labtypeitem.gameObject, labtypeTrans);
                            temp_labtype.name = _tempstring;
                            temp_labtype.GetComponentInChildren<Text>().text = _tempstring;
                            temp_labtype.SetActive(true);
                            //加类型按钮监听
                            Button Temp_labtypeBtn = temp_labtype.GetComponentInChildren<Button>();
                            Temp_labtypeBtn.onClick.AddListener(() =>
                            {
                                ShowLabItem(temp_labtype.name);
                            });
                            //添加对应类型到 段数 结构体中
                            LabItypesOnLeve1[labtype_Level1].Add(Temp_labtypeBtn);
                            LabItypeDict.Add(_tempstring, temp_labtype);
                            // Added only alongside a newly created button, so the key set stays in
                            // step with LabItypeDict and this Add meets no duplicate key.
                            LabItemDict_Level2.Add(temp_labtype.name, new List<GameObject>());
                            if (!isFirstLabtype)
                            {
                                CurrentLabType_level2 = temp_labtype.name;
                            }
                        }
                        else//已经存在类型按钮 则之存允许此类型按钮被显示即可
                        {
                            LabItypeDict[_tempstring].SetActive(true);
                        }
                        //然后依据类型实验数量创建类型内部的labitemObject【存储的是 类型Level2 下的所有LabItemObject】
                        for (int y = 0; y < LabItemControl.LabItemArray.LabItemsOfType2[_tempstring].Count; y++)
                        {
                            var labItem = LabItemControl.LabItemArray.LabItemsOfType2[_tempstring][y];
                            // A lab already created under an earlier type is skipped, so it
                            // belongs only to that type's lists and does not appear when a later
                            // type is shown.
                            if (!CreatedLabItem.Contains(labItem))
                            {
                                GameObject temp_labObj = UnityEngine.Object.Instantiate(labitem.gameObject, labItemTrans);
                                temp_labObj.name = labItem.scan;
                                temp_labObj.GetComponentInChildren<Text>().text = labItem.cName;
                                if (labItem.labStatus != 0)
                                {
                                    Transform otherState = temp_labObj.transform.Find("其他状态");
                                    otherState.gameObject.SetActive(true);
                                    switch (labItem.labStatus)
                                    {
                                        case 1:
                                            otherState.Find("测试状态").gameObject.SetActive(true);
                                            break;
                                        case 2:
                                            otherState.Find("未解锁状态").gameObject.SetActive(true);
                                            break;
                                        case 3:
                                            otherState.Find("警告状态").gameObject.SetActive(true);
                                            break;
                                    }
                                }
                                temp_labObj.GetComponent<Button>().onClick.AddListener(() =>
                                {
                                    ClickLabBtn(temp_labObj.name);
                                });
                                CreatedLabItem.Add(labItem);
                                // Labs of later types keep the template's active state until
                                // ShowLabItem activates them.
                                if (!isFirstLabtype)
                                {
                                    temp_labObj.SetActive(true);
                                }

                                LabItemDict_Level2[_tempstring].Add(temp_labObj);
                                LabItemDict[labtype_Level1].Add(temp_labObj);

                                // These objects are not recycled, so the texture is written with
                                // no check of which lab the object shows.
                                LabItemControl.LoadLabTexture(labItem, (t2d) =>
                                {
                                    temp_labObj.GetComponentInChildren<RawImage>().texture = t2d;
                                });
                            }
                        }

                        isFirstLabtype = true;
                    }
                }
                NoLabNode.gameObject.SetActive(false);
                //初始化类型item组
                labtypeOptionsSlider.OnStart(LabItypesOnLeve1[labtype_Level1].ToArray());
            }
            else
            {
                NoLabNode.gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// Activates every cached type button of the category and returns the first type's name, or
        /// "" for an unknown category; each listed type must already be in LabItypeDict.
        /// </summary>
        string ShowLabTypeObj(string labtype_Level1)
        {
            if (!LabItemControl.LabItemArray.LabTypes.ContainsKey(labtype_Level1))
            {
                return "";
            }
            for (int i = 0; i < LabItemControl.LabItemArray.LabTypes[labtype_Level1].Count; i++)
            {
                LabItypeDict[LabItemControl.LabItemArray.LabTypes[labtype_Level1][i]].SetActive(true);
            }
            return (LabItemControl.LabItemArray.LabTypes[labtype_Level1][0]);
        }
        /// <summary>
        /// Does nothing if lab data is missing, the category is unknown or no buttons exist yet;
        /// otherwise hides each listed type button.
        /// </summary>
        void CloseLabTypeObj(string labtype_Level1)
        {
            if (LabItemControl.LabItemArray == null || !LabItemControl.LabItemArray.LabTypes.ContainsKey(labtype_Level1))
            {
                return;
            }
            if (LabItypeDict == null || LabItypeDict.Count == 0)
                return;
            for (int i = 0; i < LabItemControl.LabItemArray.LabTypes[labtype_Level1].Count; i++)
            {
                LabItypeDict[LabItemControl.LabItemArray.LabTypes[labtype_Level1][i]].SetActive(false);
            }
        }
        /// <summary>
        /// Hides the current type's lab objects, shows the requested type's, then makes it current,
        /// which replays the header animation. If the current type has no entry, for example after
        /// LoadLabInfoNew picked it, nothing changes.
        /// </summary>
        private void ShowLabItem(string labtype_Level2)
        {
            if (!LabItemDict_Level2.ContainsKey(CurrentLabType_level2))
            {
                return;
            }
            for (int i = 0; i < LabItemDict_Level2[CurrentLabType_level2].Count; i++)
            {
                LabItemDict_Level2[CurrentLabType_level2][i].SetActive(false);
            }
            for (int i = 0; i < LabItemDict_Level2[labtype_Level2].Count; i++)
            {
                LabItemDict_Level2[labtype_Level2][i].SetActive(true);
            }
            CurrentLabType_level2 = labtype_Level2;
        }
        /// <summary>
        /// Hides the lab objects LoadLabInfo created for this type; an unknown type is ignored.
        /// </summary>
        void CloseLabItemObj(string labtype_Level2)
        {
            if (!LabItemDict_Level2.ContainsKey(labtype_Level2))
            {
                return;
            }
            for (int i = 0; i < LabItemDict_Level2[labtype_Level2].Count; i++)
            {
                LabItemDict_Level2[labtype_Level2][i].SetActive(false);
            }
        }
        public void ClickLabBtn(string labid)
        {
            // labid is a lab's scan value, taken from the object's name.
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel, labid);

        }
        /// <summary>
        /// Plays the sound, then pops this panel off the panel stack.
        /// </summary>
        public void OnClickReturnBtn()
        {
            //实验集合界面返回至实验大厅界面
            SoundControl.instance.PlayAudio("返回");
            HotUIPanelManager.Instance.PopPanel();
        }
        void ClickSelectBtn()
        {
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验大厅搜索Panel);
        }

        /// <summary>
        /// 清空克隆的item 以及 layout 回到最初
        /// </summary>
        public void ClearAllDatas()
        {
            //重置item展开
            labtypeOptionsSlider.ResetSlider();
            //销毁克隆的实验类型label
            foreach (var item in LabItypeDict.Values)
            {
                // Destroys every type button; the slider was reset just before.
                UnityEngine.Object.Destroy(item);
            }
            //销毁克隆的实验类型label下的obj
            foreach (var item in LabItemDict.Values)
            {
                // Every lab object was added to both LabItemDict and LabItemDict_Level2, so
                // destroying through LabItemDict covers both.
                foreach (var obj in item)
                {
                    UnityEngine.Object.Destroy(obj);
                }
            }
            //清空存储结构体
            LabItypeDict.Clear();
            LabItypesOnLeve1.Clear();
            LabItemDict.Clear();
            // Once the maps are empty, the next LoadLabInfoNew or LoadLabInfo clones every button
            // again.
            LabItemDict_Level2.Clear();
        }
    }
}
