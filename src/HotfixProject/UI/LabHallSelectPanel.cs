/*
 * Searches lab items by name. When editing ends, every entry in
 * LabItemControl.LabItemArray.Dic_LabItem whose cName contains the typed text gets a card shown,
 * and the other cards are hidden. Cards are cloned lazily from a template and cached per LabItem
 * in labItemObjs, so later searches only toggle visibility. Clicking a card pushes the lab detail
 * panel with the item's scan value. Entry and exit animate the back icon, the result list and the
 * search icon, and the base exit runs once the search icon has moved back.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.实验大厅搜索Panel, typeof(LabHallSelectPanel), "NormalNode")]
    class LabHallSelectPanel : HotUIPanelBase
    {
        #region ui组件定义
        [UIComponentPath("TopBg/返回Btn", false)]
        private Button returnBtn;
        [UIComponentPath("TopBg/返回Btn/icon", false)]
        private Image returnBtnIcon;

        [UIComponentPath("TopBg/Search/InputField", false)]
        private InputField selectInput;

        [UIComponentPath("TopBg/Search/icon", false)]
        private Transform selectIcon;
        [UIComponentPath("TopBg/Search/iconPos", false)]
        private Transform selectIconPos;
        /// <summary>
        /// Captured in Init from the layout and used as the exit tween's target.
        /// </summary>
        private Vector2 selectIconStartPos;

        [UIComponentPath("实验展示面板/ScrollView/Viewport/Content/实验item", false)]
        private Transform labitemNode;
        [UIComponentPath("实验展示面板/暂无实验", false)]
        private Transform NolabitemNode;

        [UIComponentPath("实验展示面板", false)]
        private RectTransform showlabitemNode;
        #endregion

        /// <summary>
        /// One clone per LabItem, reused across searches; ClearAllDatas destroys them and empties
        /// the cache.
        /// </summary>
        private Dictionary<LabItem, GameObject> labItemObjs;

        public override void Init()
        {
            base.Init();
            uIPlaneType = HotUIPanelType.ReverseChange;

            returnBtn.onClick.AddListener(OnClickReturnBtn);

            labItemObjs = new Dictionary<LabItem, GameObject>();

            selectInput.onEndEdit.AddListener(OnselectInputEnd);
            selectIconStartPos = selectIcon.localPosition;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            returnBtnIcon.DOColor(Color.white, 0.2f);

            showlabitemNode.transform.DOLocalMoveX(0, 0.2f);
            // Focuses the input only after the icon reaches its slot, so the user can type at
            // once.
            selectIcon.DOLocalMove(selectIconPos.localPosition, 0.2f).OnComplete(() =>
            {
                selectInput.Select();
            });
        }
        public override void OnExit()
        {
            returnBtnIcon.DOColor(new Color(1, 1, 1, 0), 0.2f);

            showlabitemNode.transform.DOLocalMoveX(showlabitemNode.rect.width, 0.2f);
            selectIcon.DOLocalMove(selectIconStartPos, 0.2f).OnComplete(() =>
            {
                // Defers the base exit until the 0.2 s icon move completes.
                base.OnExit();
            });

        }

        public override void OnPause()
        {
            base.OnPause();
        }


        private void OnselectInputEnd(string str)
        {
            // An empty submission leaves the previous results as they are.
            if (string.IsNullOrEmpty(str)) 
            {
                return;
            }

            int b=0;

            // Regex.Escape makes the typed text literal, so "a.b" matches only "a.b" and not
            // "axb"; the result is a case-sensitive substring test.
            Regex r = new Regex(Regex.Escape(str));
            foreach(var temp in LabItemControl.LabItemArray.Dic_LabItem)
            {
                if (r.Match(temp.Value.cName).Success)
                {
                    NolabitemNode.gameObject.SetActive(false);
                    b++;
                    CreateLabitemObj(temp.Value);
                }
                else
                {
                    if (labItemObjs.ContainsKey(temp.Value))
                    {
                        labItemObjs[temp.Value].SetActive(false);
                    }
                }
            }

            // No match shows the empty-state node; the non-matching cards were already hidden in
            // the loop.
            if (b==0)
            {
                NolabitemNode.gameObject.SetActive(true);
            }
        }

        private void CreateLabitemObj(LabItem labItem)
        {
            if (!labItemObjs.ContainsKey(labItem))
            {
                // The clone copies the template's active state, so it is activated explicitly
                // below.
                var go=Object.Instantiate(labitemNode.gameObject, labitemNode.parent);
                go.name = labItem.cName;
                go.transform.Find("实验信息/实验名称").GetComponent<Text>().text = labItem.cName;
                // Status 0 shows no overlay. 1, 2 and 3 enable their matching child, and any other
                // non-zero value shows only the empty overlay container.
                if (labItem.labStatus != 0)
                {
                    var status = go.transform.Find("实验信息/通用缩略图/其他状态");
                    status.gameObject.SetActive(true);

                    switch (labItem.labStatus)
                    {
                        case 1://测试状态
                            status.Find("测试状态").gameObject.SetActive(true);
                            break;
                        case 2://未解锁状态
                            status.Find("未解锁状态").gameObject.SetActive(true);
                            break;
                        case 3://警告状态
                            status.Find("警告状态").gameObject.SetActive(true);
                            break;
                    }
                }
                // The thumbnail is set in the callback, so the card can appear before its texture
                // arrives.
                LabItemControl.LoadLabTexture(labItem, (texture) => 
                {
                    go.transform.Find("实验信息/通用缩略图").GetComponent<RawImage>().texture = texture;
                });

                go.transform.Find("实验信息/实验分类/Text").GetComponent<Text>().text = labItem.cjd;

                go.GetComponent<Button>().onClick.AddListener(() => 
                {
                    // Captures this item's scan value, which ClickLabBtn passes as the detail
                    // panel's argument.
                    ClickLabBtn(labItem.scan);
                });

                go.SetActive(true);
                labItemObjs.Add(labItem, go);
            }
            else
            {
                // A cached card only needs re-showing; its text, status and thumbnail were set
                // when it was created.
                labItemObjs[labItem].SetActive(true);
            }
        }

        public void OnClickReturnBtn()
        {
            HotUIPanelManager.Instance.PopPanel();

        }
        public void ClickLabBtn(string labid)
        {
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel,labid);
        }

        /// <summary>
        /// After clearing, the next search rebuilds cards from the template.
        /// </summary>
        public void ClearAllDatas()
        {
            foreach (var temp in labItemObjs.Values)
            {
                Object.Destroy(temp);
            }
            labItemObjs.Clear();
        }
    }
}
