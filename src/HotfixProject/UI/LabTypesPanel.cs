/*
 * Category panel that collects every Button under the two category containers in Init. Each button
 * is wired to push the 实验集合Panel with that button's GameObject name as the argument. Entering or
 * resuming slides the root rect to x = 0 over 0.2 s; exiting slides it right by its width and runs
 * the base exit when the slide ends. OnPause is overridden to do nothing, skipping the base pause
 * behaviour while a pushed panel covers this one.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UIAttribute(HotUIPanelNameEnum.实验类型Panel, typeof(LabTypesPanel), "NormalNode")]
    public class LabTypesPanel : HotUIPanelBase
    {

        [UIComponentPath("顶部背景/返回Btn")]
        private Button returnBtn;
        [UIComponentPath("顶部背景/返回Btn/icon")]
        private Image returnBtnImg;

        [UIComponentPath("下方Rect/自然科学类")]
        private Transform labtypeItems_NC;
        [UIComponentPath("下方Rect/人文与社会科学类")]
        private Transform labtypeItems_HSS;
        [UIComponentPath("下方Rect")]
        private RectTransform underRect;
        [UIComponentPath("")]
        private RectTransform goRect;

        private List<Button> labtypeItems;

        public override void Init()
        {
            base.Init();
            // The layout helper component is added to the root and laid out once, before the
            // buttons are collected.
            goTransform.gameObject.AddComponent<LabTypePanelRectTools>().InitializeLayout();
            uIPlaneType = HotUIPanelType.ReverseChange;
            labtypeItems = new List<Button>();
            returnBtn.onClick.AddListener(OnClickReturnBtn);
            AddListenerToLabtypeItems();
            // HandControl also receives the root and the return handler; its instance is not kept.
            new HandControl(goTransform, OnClickReturnBtn);
        }

        public override void OnEnter()
        {
            // Content size is recomputed before the base enter and the slide in.
            ContentSizeHelper.UpdateContentSize(underRect);
            base.OnEnter();
            goRect.DOKill();
            goRect.DOLocalMoveX(0, 0.2f);
        }

        public override void OnResume()
        {
            base.OnResume();
            goRect.DOKill();
            goRect.DOLocalMoveX(0, 0.2f);
        }

        public override void OnExit()
        {
            goRect.DOKill();
            goRect.DOLocalMoveX(goRect.rect.width, 0.2f).OnComplete(()=> { base.OnExit(); ;});
        }
        public override void OnPause()
        {
            // Returns without calling base.OnPause, so nothing the base does on pause happens
            // here.
            return;
        }

        /// <summary>
        /// 为实验子类型添加事件
        /// </summary>
        private void AddListenerToLabtypeItems()
        {
            labtypeItems.AddRange(labtypeItems_NC.GetComponentsInChildren<Button>());
            labtypeItems.AddRange(labtypeItems_HSS.GetComponentsInChildren<Button>());
            for (int i = 0; i < labtypeItems.Count; i++)
            {
                // j copies the loop index so each lambda keeps its own button. Capturing i would
                // make every button read its final value, which equals Count.
                int j = i;
                // The button's GameObject name is the argument passed on, so renaming a button
                // changes the category sent.
                labtypeItems[i].onClick.AddListener(() => { OnClickLabtypeItem(labtypeItems[j].name); });
            }
        }
        /// <summary>
        /// 返回按键被点击
        /// </summary>
        private void OnClickReturnBtn()
        {
            SoundControl.instance.PlayAudio("返回");
            HotUIPanelManager.Instance.PopPanel();
        }
        private void OnClickLabtypeItem(string type)
        {
            Debug.Log(type);
            SoundControl.instance.PlayAudio("点击");
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验集合Panel, type);
        }
    }
}
