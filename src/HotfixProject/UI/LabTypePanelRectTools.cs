/*
 * Lays out the lab-type panel. It sizes the natural-science block to its content, stacks the
 * humanities title and grid below that block, and lines up the grid's left padding with the
 * chemistry item.
 */
using UnityEngine;
using UnityEngine.UI;


namespace HotFixProject.UI
{
    public class LabTypePanelRectTools : MonoBehaviour
    {
        private RectTransform naturalscienceTrans;//自然科学类
        private RectTransform humanitiesTitleTrans;//二级标题（人文和社会科学）
        private float humanitiesTitleTransOffsetY;//二级标题（人文和社会科学）

        private RectTransform humanitiesTrans;//人文和社会科学
        private GridLayoutGroup humanitiesGLG;//人文和社会科学 Group
        private RectTransform CTItem;

        private void Init()
        {
            naturalscienceTrans = transform.Find("下方Rect/自然科学类").GetComponent<RectTransform>();
            humanitiesTitleTrans = transform.Find("下方Rect/二级标题-人文和社会科学").GetComponent<RectTransform>();
            humanitiesTrans = transform.Find("下方Rect/人文与社会科学类").GetComponent<RectTransform>();
            humanitiesGLG = transform.Find("下方Rect/人文与社会科学类").GetComponent<GridLayoutGroup>();
            CTItem = transform.Find("下方Rect/自然科学类/化学类").GetComponent<RectTransform>();
            // Sets the vertical gap between the bottom of the natural-science block and the
            // humanities title.
            humanitiesTitleTransOffsetY = 120;

        }
        public void InitializeLayout()
        {
            // The fields are found by child path here. If a path is missing, Find returns null and
            // the GetComponent call throws.
            Init();
            // The content size must be refreshed before sizeDelta is read below. Otherwise the
            // title is placed from a stale height.
            ContentSizeHelper.UpdateContentSize(naturalscienceTrans);
            // For example, a block at y -100 with height 800 puts the title at -100 - 800 - 120 =
            // -1020.
            humanitiesTitleTrans.localPosition = new Vector3(humanitiesTitleTrans.localPosition.x, naturalscienceTrans.localPosition.y - naturalscienceTrans.sizeDelta.y - humanitiesTitleTransOffsetY);
            // Places the grid directly under the title, with no gap. For example, a title at -1020
            // with height 60 puts the grid at -1080.
            humanitiesTrans.localPosition = new Vector3(humanitiesTrans.localPosition.x, humanitiesTitleTrans.localPosition.y - humanitiesTitleTrans.sizeDelta.y + 0, 0);
            // Gives the left edge of the chemistry item. An x of 200 and a width of 160 give a
            // padding of 120, with any fraction truncated.
            humanitiesGLG.padding.left = (int)(CTItem.anchoredPosition.x - CTItem.rect.width / 2);
        }
    }
}
