/*
 * Runs the lab hall page: Init wires the category, search, bottom menu and "all categories"
 * buttons to panel pushes, and registers ShowRecommendLab for when LabItemControl finishes
 * loading. ShowRecommendLab fills up to four lab tiles, first from ExamLabArray, then
 * RecommendLabArray, then other non-warning labs, tracked by LabItem in labitems so none repeats.
 * A pull-down refresh destroys the tiles, reruns the loading coroutine and refills them before
 * telling PullDownRefreshTool it is done.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    /// <summary>
    /// 实验大厅界面
    /// </summary>
    [UIAttribute(HotUIPanelNameEnum.实验大厅Panel, typeof(LabHallPanel), "NormalNode")]
    public class LabHallPanel : HotUIPanelBase
    {
        [UIComponentPath("顶部背景/Search")]
        private Button selectBtn;

        [UIComponentPath("大厅资源/实验分类Node/全部分类Btn")]
        private Button AllClassifyBtn;
        [UIComponentPath("大厅资源/实验分类Node")]
        private Transform labtypeNode;

        /// <summary>
        /// Category buttons except AllClassifyBtn; each button's GameObject name is passed as the
        /// level-1 category to the collection panel.
        /// </summary>
        List<Button> labtypeBtns;

        [UIComponentPath("大厅资源/推荐/暂无实验")]
        private Transform NoLabNode;
        [UIComponentPath("大厅资源/推荐/实验集合")]
        private Transform labItemNode;
        [UIComponentPath("大厅资源/推荐/实验集合/实验Item")]
        private Transform labItemObj;

        [UIComponentPath("底部菜单/我的Btn")]
        private Button userDatabth;
        [UIComponentPath("底部菜单/实学Btn")]
        private Button labstudybth;

        [UIComponentPath("")]
        private RectTransform goRect;
        [UIComponentPath("下拉刷新bg/lable")]
        private Text refreshtext;
        [UIComponentPath("mask")]
        private Transform mask;

        PullDownRefreshTool pullDownRefreshTool;

        /// <summary>
        /// At most four tiles, keyed by LabItem so a lab in several source lists gets one tile.
        /// </summary>
        Dictionary<LabItem, GameObject> labitems;

        /// <summary>
        /// 展开所有实验部分的分类
        /// </summary>
        public void OnClickAllClassifyBtn()
        {
            SoundControl.instance.PlayAudio("点击");
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验类型Panel);
        }
        /// <summary>
        /// 打开个人中心页面
        /// </summary>
        public void OnClickUserDataBtn()
        {
            // Closes the hall before pushing the personal center page.
            HotUIPanelManager.Instance.ClosePlane(HotUIPanelNameEnum.实验大厅Panel);
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.我的主界面Panel);
        }
        /// <summary>
        /// 进入实验学习模块
        /// </summary>
        public void OnClickLabStudyBtn()
        {
            SoundControl.instance.PlayAudio("点击");
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实学大厅Panel);
        }
        public override void Init()
        {
            base.Init();
            uIPlaneType = HotUIPanelType.ReverseChange;
            selectBtn.onClick.AddListener(ClickSelectBtn);
            labitems = new Dictionary<LabItem, GameObject>();
            AddListenerToLabtypeItems();
            labstudybth.onClick.AddListener(OnClickLabStudyBtn);
            userDatabth.onClick.AddListener(OnClickUserDataBtn);
            AllClassifyBtn.onClick.AddListener(OnClickAllClassifyBtn);
            // Assigns rather than adds, so this replaces any handler set before.
            LabItemControl.instance.OnLoadLabItemEnd = ShowRecommendLab;
            // The tool calls ReloadAllLabItem when the user pulls down to refresh.
            pullDownRefreshTool = new PullDownRefreshTool(goTransform, goRect, refreshtext, mask, ReloadAllLabItem);
        }


        /// <summary>
        /// 进入界面前调用该方法
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
        }
        public override void OnExit()
        {
            base.OnExit();
        }
        public override void OnPause()
        {
        }

        void AddListenerToLabtypeItems()
        {
            labtypeBtns = new List<Button>();
            // This call also returns AllClassifyBtn because it sits under labtypeNode, hence the
            // Remove below; buttons inactive at this point are skipped and never wired.
            labtypeBtns.AddRange(labtypeNode.GetComponentsInChildren<Button>());
            labtypeBtns.Remove(AllClassifyBtn);
            for (int i = 0; i < labtypeBtns.Count; i++)
            {
                // A for-loop variable is shared by all iterations in C#, so each lambda needs its
                // own copy of the index.
                int templabtypecount = i;
                labtypeBtns[i].onClick.AddListener(() =>
                {
                    OnClickLabtypeItem(labtypeBtns[templabtypecount].name);
                });
            }
        }

        /// <summary>
        /// 打开对应实验分类列表页面
        /// </summary>
        void OnClickLabtypeItem(string type)
        {
            SoundControl.instance.PlayAudio("点击");
            //跳转到实验集合  实验类型实验定向跳转
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验集合Panel, type);
        }
        void ClickSelectBtn()
        {
            //跳转实验搜索界面
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验大厅搜索Panel);
        }

        /// <summary>
        /// 显示推荐实验
        /// </summary>
        void ShowRecommendLab()
        {
            // With no labs loaded it returns at once and leaves NoLabNode as it was.
            if(LabItemControl.LabItemArray.Dic_LabItem.Count == 0)
            {
                return;
            }
            NoLabNode.gameObject.SetActive(false);
            // Fill order is exam labs, then recommended, then the rest. With one exam and two
            // recommended labs, three tiles exist and the first non-warning lab not yet shown
            // becomes the fourth.
            if (LabItemControl.LabItemArray.ExamLabArray.Count > 0)
            {
                foreach (var labItem in LabItemControl.LabItemArray.ExamLabArray)
                {
                    // Returns from the whole method, so the later sources are not read once four
                    // tiles exist.
                    if (labitems.Count >= 4)
                        return;
                    if (!labitems.ContainsKey(labItem))
                    {
                        GameObject temp_labObj = CreatLabItemObj(labItem);
                        labitems.Add(labItem, temp_labObj);
                    }
                }
            }
            //显示推荐实验
            if (LabItemControl.LabItemArray.RecommendLabArray.Count > 0)
            {
                for (int i = 0; i < LabItemControl.LabItemArray.RecommendLabArray.Count; i++)
                {
                    if (labitems.Count >= 4)
                        return;
                    if (!labitems.ContainsKey(LabItemControl.LabItemArray.RecommendLabArray[i]))
                    {
                        GameObject temp_labObj = CreatLabItemObj(LabItemControl.LabItemArray.RecommendLabArray[i]);
                        labitems.Add(LabItemControl.LabItemArray.RecommendLabArray[i], temp_labObj);
                    }
                }
            }
            //不够补充
            if (labitems.Count < 4)
            {
                //找最新推送的实验补充至大厅
                foreach (var item in LabItemControl.LabItemArray.Dic_LabItem)
                {
                    if (labitems.Count >= 4)
                        return;
                    // A lab in warning state is skipped; the fill goes on with the next one.
                    if (item.Value._LabItemState == LabItem.LabItemState.warning)
                        continue;
                    if (!labitems.ContainsKey(item.Value))
                    {
                        GameObject temp_labObj = CreatLabItemObj(item.Value);
                        labitems.Add(item.Value, temp_labObj);
                    }
                }
            }
        }

        GameObject CreatLabItemObj(LabItem labItem)
        {
            // Clones the template under labItemNode. The name is set to the lab's scan value,
            // which the click handler reads, and badges are set only for non-zero status,
            // otherwise the clone keeps the template's badge state.
            GameObject temp_labObj = UnityEngine.Object.Instantiate(labItemObj.gameObject, labItemNode);
            temp_labObj.SetActive(true);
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
            // Tiles are never reused for another lab, so the texture is written with no check;
            // note it goes on the root's RawImage.
            LabItemControl.LoadLabTexture(labItem, (t2d) =>
            {
                temp_labObj.GetComponent<RawImage>().texture = t2d;
            });
            return temp_labObj;
        }

        public void ClickLabBtn(string labid)
        {
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel, labid);
        }
        public void ClearAllDatas()
        {
            // Destroys every tile and empties labitems, so the next ShowRecommendLab rebuilds all
            // four.
            foreach (var item in labitems.Values)
            {
                UnityEngine.Object.Destroy(item);
            }
            labitems.Clear();
        }
        /// <summary>
        /// 二次刷新重载
        /// </summary>
        public void ReloadAllLabItem()
        {
            // Tiles are removed before the reload coroutine starts, so the hall shows none until
            // OnRefreshFinish refills it.
            ClearAllDatas();
            IEnumeratorTool.StartCoroutine(LabItemControl.instance.IReloadAllLabItem(OnRefreshFinish));
        }
        void OnRefreshFinish()
        {
            // Refills first, then lets the pull-down tool end its refresh state.
            ShowRecommendLab();
            pullDownRefreshTool.OnRefreshFinish();
        }
    }
}
