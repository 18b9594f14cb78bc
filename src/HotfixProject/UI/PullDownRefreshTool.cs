/*
 * Implements pull-down-to-refresh on a RectTransform. Drag events from an EventSystemsHotFix
 * component move the content down. Releasing it at or below -180 starts a refresh, and otherwise
 * the content springs back. The Refresh flag blocks dragging and re-triggering from the start of a
 * refresh until the tween in OnRefreshFinish completes. IsCanRefresh lets callers stop dragging.
 * OnRefreshFinish must be called once the work behind Ac_RefreshStart ends, or the content stays
 * pulled down with the mask showing.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    /// <summary>
    /// 实验下载  -  下拉刷新
    /// </summary>
    public class PullDownRefreshTool
    {
        private EventSystemsHotFix EventSystemsHotFix;
        /// <summary>
        /// 刷新对象Go
        /// </summary>
        private Transform goTransform;
        private RectTransform goRect;
        /// <summary>
        /// 提示文案
        /// </summary>
        private Text refreshtext;
        /// <summary>
        /// 遮罩
        /// </summary>
        private Transform mask;
        /// <summary>
        /// 是否开始刷新
        /// </summary>
        private bool Refresh;
        /// <summary>
        /// 是否能刷新
        /// </summary>
        public bool IsCanRefresh;

        /// <summary>
        /// 刷新开始 回调
        /// </summary>
        public Action Ac_RefreshStart;
        /// <summary>
        /// 刷新完成 回调
        /// </summary>
        public Action Ac_RefreshFinish;

        /// <summary>
        /// 构造
        /// </summary>
        public PullDownRefreshTool()
        {

        }
        /// <summary>
        /// Reuses the object's EventSystemsHotFix component, or adds one, so the drag handlers have
        /// something to subscribe to.
        /// </summary>
        public PullDownRefreshTool(Transform goTransform, RectTransform goRect, Text refreshtext, Transform mask,Action Ac_RefreshStart)
        {
            EventSystemsHotFix = goTransform.gameObject.GetComponent<EventSystemsHotFix>();
            if (EventSystemsHotFix == null)
            {
                EventSystemsHotFix = goTransform.gameObject.AddComponent<EventSystemsHotFix>();
            }

            this.goTransform = goTransform;
            this.goRect = goRect;
            this.refreshtext = refreshtext;
            this.mask = mask;
            IsCanRefresh = true;
            Refresh = false;
            this.Ac_RefreshStart = Ac_RefreshStart;

            AddListener();
        }

        /// <summary>
        /// 监听
        /// </summary>
        private void AddListener()
        {
            EventSystemsHotFix.OnDragHotFix += OnDrag;
            EventSystemsHotFix.OnEndDragHotFix += OnDragEnd;
        }

        /// <summary>
        /// 拖动阻尼计算
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private float DragStrength(float value)
        {
            if (value < 0)
            {
                value = -value;
            }
            // Because k is 0, the strength is 2 for any value, so the content moves by twice the
            // Mouse Y axis delta.
            float k = 0;
            float Strength = k * value + 2;
            // Keeps the multiplier nonzero, so a drag always moves the content.
            if (Strength == 0)
            {
                Strength = 0.1f;
            }
            return Strength;
        }

        /// <summary>
        /// 拖动
        /// </summary>
        /// <param name="eventData"></param>
        private void OnDrag(PointerEventData eventData)
        {
            if (!IsCanRefresh)
                return;

            if (Refresh == true)
                return;

            // Drags act only while the content sits between its rest position (0) and half its own
            // height below it. Past that point, further drags are ignored.
            if(goRect.anchoredPosition.y<= 0)
            {
                if(goRect.anchoredPosition.y > -goRect.rect.height/2)
                {

                    // Reads the mouse axis rather than eventData. Moving the pointer down gives a
                    // negative axis, which pulls the content down.
                    goRect.anchoredPosition += new Vector2(0, Input.GetAxis("Mouse Y") * DragStrength(goRect.anchoredPosition.y));
                    // Clamps the content at its rest position. This also resets x to 0.
                    if (goRect.anchoredPosition.y > 0)
                        goRect.anchoredPosition = Vector2.zero;

                    // Uses the same -180 threshold as OnDragEnd, so the hint text matches what a
                    // release will do.
                    if(goRect.anchoredPosition.y <= -180)
                    {
                        refreshtext.text = "松开刷新";
                    }
                    else
                    {
                        refreshtext.text = "下拉刷新";
                    }
                }
            }
            
        }

        /// <summary>
        /// 完成拖拽
        /// </summary>
        /// <param name="eventData"></param>
        private void OnDragEnd(PointerEventData eventData)
        {
            // IsCanRefresh is not checked here, so a release still either starts a refresh or
            // snaps the content back.
            if (Refresh == true)
                return;

            if(goRect.anchoredPosition.y <= -180)
            {
                Refresh = true;
                RefreshStart();
            }
            else
            {
                // Tweens goTransform's local Y back to 0 over half a second.
                goTransform.DOLocalMoveY(0, 0.5f);
            }
        }

        /// <summary>
        /// 刷新开始
        /// </summary>
        private void RefreshStart()
        {
            refreshtext.text = "正在刷新";
            mask.gameObject.SetActive(true);
            // The callback may be null. The refresh still shows its text and mask.
            Ac_RefreshStart?.Invoke();
        }

        /// <summary>
        /// 刷新完成
        /// </summary>
        public void OnRefreshFinish()
        {
            refreshtext.text = "刷新成功";
            // Refresh is cleared only in OnComplete, so drags during the half-second return are
            // still ignored.
            goTransform.DOLocalMoveY(0, 0.5f).
                OnComplete(() => {
                    refreshtext.text = "下拉刷新";
                    Refresh = false;
                    mask.gameObject.SetActive(false);
                });
        }
    }
}
