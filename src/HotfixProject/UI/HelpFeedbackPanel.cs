/*
 * Shows the help and feedback page. Each time it opens, it clears the feedback input, resets the
 * return button and slides the detail area in from the right. Exit slides the whole panel off to
 * the right and hides it. Pressing send plays a click sound and shows a short "发送成功" toast; the
 * input's text is not read.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.帮助与反馈Panel, typeof(HelpFeedbackPanel), "NormalNode")]
    public class HelpFeedbackPanel : HotUIPanelBase
    {
        #region UI索引
        [UIComponentPath("TopBg/返回Btn",false)]
        private Button returnbtn;

        [UIComponentPath("详情", false)]
        private RectTransform Bottom_bg;

        [UIComponentPath("", false)]
        private RectTransform mainRect;

        [UIComponentPath("详情/反馈内容/反馈内容", false)]
        private InputField HelpbackInput;

        [UIComponentPath("详情/反馈内容/发送反馈意见", false)]
        private Button OnHelpFeedbackBth;

        [UIComponentPath("提示", false)]
        private RectTransform Tishi;

        [UIComponentPath("提示/Text", false)]
        private Text Tishi_text;
        #endregion
        #region Override
        //初始化函数
        public override void Init()
        {
            //base.Init()方法是对UI索引进行初始化
            base.Init();
            // The return handler is also passed to HandControl along with this panel's transform,
            // so the return button and HandControl share one close path.
            new HandControl(goTransform, OnClickReturnBtn);
            AllBthAddListener();
        }

        
        //打开时调用
        public override void OnEnter(params object[] objs)
        {
            // Any arguments are ignored; opening with parameters runs the same reset as the
            // parameterless entry.
            OnEnter();
        }
        public override void OnEnter()
        {
            // Clears the input so feedback typed during the previous visit does not show when the
            // panel reopens.
            HelpbackInput.text=string.Empty;
            base.OnEnter();
            OnEnterTween();
            // Must run on every entry because OnClickReturnBtn disables the button; without it, a
            // reopened panel could not be closed with this button.
            returnbtn.interactable = true;
        }
        public override void OnPause()
        {
            base.OnPause();
        }
        public override void OnResume()
        {
            base.OnResume();
        }

        //关闭界面
        public override void OnExit()
        {
            // base.OnExit is not called; the exit tween hides the panel itself when its slide
            // completes.
            OnExitTween();
        }
        //销毁界面
        public override void OnDestory()
        {
        }

        #endregion
        #region HelpFeedbackPanel绑定的函数
        private void AllBthAddListener()
        {
            returnbtn.onClick.AddListener(OnClickReturnBtn);
            OnHelpFeedbackBth.onClick.AddListener(OnClikHelpFeedbackBth);
        }
        private void OnClickReturnBtn()
        {
            SoundControl.instance.PlayAudio("返回");
            HotUIPanelManager.Instance.PopPanel();
            // Disabled after popping so repeat clicks are ignored during the 0.3 s exit tween.
            returnbtn.interactable = false;
        }
        private void OnClikHelpFeedbackBth()
        {
            SoundControl.instance.PlayAudio("点击");
            ShowTishi("发送成功");
        }
        #endregion

        #region UI动画
        private void OnEnterTween()
        {
            // The root image is switched off for this panel's entry state.
            mainRect.GetComponent<Image>().enabled = false;
            // Resets the root to the centre, because the exit tween leaves it shifted right by its
            // own width.
            mainRect.localPosition = Vector3.zero;

            // Restores full opacity on the back icon, which the exit tween faded to alpha 0.
            returnbtn.transform.Find("icon").GetComponent<Image>().color = Color.white;

            // Starts the detail area half its width to the right, keeping its y. For example,
            // width 1080 gives x = 540, and it then slides to 0 over 0.3 s.
            Bottom_bg.localPosition = new Vector3(Bottom_bg.rect.width * 0.5f, Bottom_bg.localPosition.y, 0);
            Bottom_bg.DOLocalMoveX(0, 0.3f).SetEase(Ease.Linear);
        }
        private void OnExitTween()
        {
            // Moves the return button out of mainRect, so it stays in place while mainRect slides
            // away and only its icon fades.
            returnbtn.rectTransform().SetParent(mainRect.parent);

            returnbtn.transform.Find("icon").GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.3f);
            mainRect.DOLocalMoveX(mainRect.rect.width, 0.3f).SetEase(Ease.Linear).OnComplete(()=>
            {
                mainRect.gameObject.SetActive(false);
                // After hiding, puts the button back under TopBg at a fixed anchored position (35,
                // 20), so the next entry finds it inside the panel again.
                returnbtn.rectTransform().SetParent(mainRect.Find("TopBg"));
                returnbtn.rectTransform().anchoredPosition = new Vector2(35, 20);
            });
        }
        #endregion

        #region  显示Tishi菜单
        private void ShowTishi(string messgae)
        {
            // The toast grows from scale 0 to 1 in 0.25 s. The second tween to scale 1 changes
            // nothing and only holds for 0.5 s. It then shrinks for 0.25 s and deactivates, about
            // 1 s in total.
            Tishi.gameObject.SetActive(true);
            Tishi_text.text = messgae;
            //出现立刻消失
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
        #endregion
    }
}
