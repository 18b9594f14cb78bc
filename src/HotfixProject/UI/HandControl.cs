/*
 * Makes a panel swipeable sideways so it can be closed. The constructor attaches an
 * EventSystemsHotFix component to the transform and subscribes to its drag and end-drag events.
 * While dragging, the anchored x moves with horizontal mouse movement and is kept between 0 and
 * the panel width. On release the panel either tweens back to 0 or runs the close callback.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace HotFixProject.UI
{
    /// <summary>
    /// 拖动控制操作 脚本
    /// </summary>
    public class HandControl
    {
        private RectTransform goRect;
        private Transform thisTransform;
        public float dragspeed = 10;
        private System.Action OnDragEndAc;
        EventSystemsHotFix EventSystemsHotFix;

        public HandControl(Transform trans, System.Action DragEndAc)
        {
            thisTransform = trans;
            goRect = thisTransform.GetComponent<RectTransform>();
            OnDragEndAc += DragEndAc;
            EventSystemsHotFix = thisTransform.gameObject.AddComponent<EventSystemsHotFix>();
            EventSystemsHotFix.OnDragHotFix += OnDrag;
            EventSystemsHotFix.OnEndDragHotFix += OnDragEnd;
        }
        private void OnDrag(PointerEventData eventData)
        {
            // Unity reports a destroyed component as null, so the RectTransform is looked up
            // again; if the transform itself is gone, the handler stops.
            if (goRect == null)
            {
                if (thisTransform == null) { return; }
                goRect = thisTransform.GetComponent<RectTransform>();
            }
            // Example with width 300: x 298 plus a step of 5 (axis 0.5 times dragspeed 10) gives
            // 303, which is clamped to (300, 0).
            if (goRect.anchoredPosition.x >= 0 && goRect.anchoredPosition.x < goRect.rect.width)
            {
                goRect.anchoredPosition += new Vector2(Input.GetAxis("Mouse X") * dragspeed, 0);
                if (goRect.anchoredPosition.x < 0) { goRect.anchoredPosition = Vector2.zero; }
                if (goRect.anchoredPosition.x > goRect.rect.width) { goRect.anchoredPosition = new Vector2(goRect.rect.width, 0); }
            }
        }
        private void OnDragEnd(PointerEventData eventData)
        {
            if (goRect == null)
            {
                if (thisTransform == null) { return; }
                goRect = thisTransform.GetComponent<RectTransform>();
            }
            // Example with width 300: a release at x 100 slides back to 0 over 0.2 s, while a
            // release at x 200 runs the callback.
            if (goRect.anchoredPosition.x < goRect.rect.width / 2f)
            {
                goRect.DOLocalMoveX(0, 0.2f);
            }
            else
            {
                OnDragEndAc?.Invoke();
            }
        }
    }
}
