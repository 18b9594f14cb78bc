/*
 * Shows the terms-of-use panel with slide animations. The panel closes through the return button
 * or a rightward swipe, and Init wires both to the same pop routine. OnEnter resets positions and
 * slides the details area in. OnExit slides the whole panel out, then hides it and restores the
 * return button.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace HotFixProject.UI
{
    /// <summary>
    /// 使用条款
    /// </summary>
    [UI(HotUIPanelNameEnum.使用条款Panel, typeof(TermsOfUsePanel), "NormalNode")]
    public class TermsOfUsePanel : HotUIPanelBase
    {
        [UIComponentPath("TopBg/返回Btn")]
        Button returnbtn;//返回按钮
        [UIComponentPath("详情")]
        RectTransform Bottom_bg;//详情区域
        [UIComponentPath("")]
        RectTransform mainRect;

        public override void Init()
        {
            base.Init();
            // No reference to the HandControl is kept, because its event subscriptions keep it
            // alive. A swipe past half the panel width runs the same handler as the return button.
            HandControl hand = new HandControl(goTransform, OnClickReturnBtn);
            AllBthAddListener();
        }

        public override void OnEnter(string str)
        {
            base.OnEnter(str);
        }

        public override void OnEnter(object obj)
        {
            base.OnEnter(obj);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            OnEnterTween();
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnExit()
        {
            OnExitTween();
        }

        public override void OnDestory()
        {
        }

        #region 按钮点击事件
        private void AllBthAddListener()
        {
            returnbtn.onClick.AddListener(OnClickReturnBtn);
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        private void OnClickReturnBtn()
        {
            SoundControl.instance.PlayAudio("返回");
            HotUIPanelManager.Instance.PopPanel();
        }
        #endregion

        #region 动画
        /// <summary>
        /// 进入界面动效
        /// </summary>
        private void OnEnterTween()
        {
            mainRect.localPosition = Vector3.zero;
            returnbtn.transform.Find("icon").GetComponent<Image>().color = Color.white;

            // The details area starts half its width to the right, for example 375 for a width of
            // 750, and slides to 0 over 0.3 s.
            Bottom_bg.localPosition = new Vector3(Bottom_bg.rect.width * 0.5f, Bottom_bg.localPosition.y, 0f);
            Bottom_bg.DOLocalMoveX(0f, 0.3f).SetEase(Ease.Linear);
        }

        /// <summary>
        /// 关闭该界面动效
        /// </summary>
        private void OnExitTween()
        {
            // The button is moved out of the panel, keeping its world position, so it stays put
            // while the panel slides right and its icon fades to transparent. The completion
            // callback puts it back under TopBg at (35, 20), and OnEnterTween restores the icon to
            // white.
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
    }
}
