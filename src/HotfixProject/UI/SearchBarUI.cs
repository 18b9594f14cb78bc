/*
 * Search bar for the lab list. The magnifier button swaps itself for the input field, finishing an
 * edit runs a lab-item search, and the cancel button restores the magnifier and the full list.
 * Search and cancel both first reset the list through LabItemParentNode.OpenAllLabType and
 * DownAllLabTypeNode, then either show the matches or close the search. The ShowInfoText child is
 * shown only when a search finds nothing.
 */
using UnityEngine;
using belneLor;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;
using UnityEngine.EventSystems;

namespace HotFixProject.UI
{
    /// <summary>
    /// 搜索栏
    /// </summary>
    [UIAttribute(HotUIPanelNameEnum.搜索栏, typeof(SearchBarUI), "NormalNode/LabHall/实验列表")]

    public class SearchBarUI : HotUIPanelBase
    {
        /// <summary>
        /// 搜索按钮
        /// </summary>
        [UIComponentPath("")]
        Button searchBtn;
        /// <summary>
        /// 搜索输入框
        /// </summary>
        [UIComponentPath("搜索输入框")]
        InputField searchInput;
        /// <summary>
        /// 取消按钮
        /// </summary>
        [UIComponentPath("搜索输入框/取消Btn")]
        Button closeBtn;
        /// <summary>
        /// 放大镜
        /// </summary>
        [UIComponentPath("放大镜")]
        Transform fangdajing;







        public override void Init()
        {
            uIPlaneType = HotUIPanelType.Anaclisis;
            isLoadUI = true;
            base.Init();

            // Places the bar 80 units below its anchor with a size of 411 by 45 each time Init
            // runs.
            RectTransform rectTransform = goTransform.GetComponent<RectTransform>();
            rectTransform.anchoredPosition = new Vector2(0, -80);
            rectTransform.sizeDelta = new Vector2(411, 45);

            // onEndEdit fires when editing finishes, so a search runs once per finished edit
            // rather than on every keystroke.
            searchInput.onEndEdit.AddListener(Search);

            closeBtn.onClick.AddListener(ClickCloseBtn);
            searchBtn.onClick.AddListener(ClicksearchBtn);

        }

        /// <summary>
        /// The arguments are ignored; entering with arguments behaves like a plain entry.
        /// </summary>
        public override void OnEnter(params object[] objs)
        {
            OnEnter();
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // Tweens the root Image's color to white over 0.3 seconds with DOTween.
            goTransform.GetComponent<Image>().DOColor(Color.white, 0.3f);
        }



        void ClicksearchBtn()
        {
            fangdajing.gameObject.SetActive(false);
            searchInput.gameObject.SetActive(true);
            EventSystem.current.SetSelectedGameObject(searchInput.gameObject);
        }

        void Search(string inputinfo)
        {

            // An empty submission changes nothing and leaves the previous results on screen.
            if (!string.IsNullOrEmpty(inputinfo))
            {
                LabItemParentNode.OpenAllLabType();
                LabItemParentNode.DownAllLabTypeNode();
                // On a match the info text stays hidden and OpenAllLabTypeNode runs. With no
                // match, the search results are closed, the info text is shown and DownAllLabType
                // runs.
                if (LabItemControl.SearchLabitem(inputinfo))
                {
                    goTransform.Find("ShowInfoText").gameObject.SetActive(false);
                    LabItemParentNode.OpenAllLabTypeNode();
                }
                else
                {
                    LabItemControl.CloseSearchLabitem();
                    goTransform.Find("ShowInfoText").gameObject.SetActive(true);
                    LabItemParentNode.DownAllLabType();
                }
            }
        }

        void ClickCloseBtn()
        {
            searchInput.text = "";
            fangdajing.gameObject.SetActive(true);
            searchInput.gameObject.SetActive(false);

            goTransform.Find("ShowInfoText").gameObject.SetActive(false);

            // Uses the same reset as the start of Search, followed by CloseSearchLabitem, so any
            // search results are closed as well.
            LabItemParentNode.OpenAllLabType();
            LabItemParentNode.DownAllLabTypeNode();
            LabItemControl.CloseSearchLabitem();
        }





    }



}
