/*
 * Shows the privacy policy page. On entry it restores the back icon and slides the detail area in
 * from half its width to the right. The return button and HandControl pop the panel. On exit the
 * back button is lifted out while the panel slides right, then the button is put back under TopBg
 * once the panel is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using HotFixProject.UI;
using DG.Tweening;


namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.隐私政策Panel, typeof(HidePanel), "NormalNode")]
    public class HidePanel : HotUIPanelBase
    {
        #region UI索引
        [UIComponentPath("TopBg/返回Btn", false)]
        private Button returnbtn;

        [UIComponentPath("详情", false)]
        private RectTransform Bottom_bg;

        [UIComponentPath("", false)]
        private RectTransform mainRect;

        #endregion
        #region Override
        //初始化函数
        public override void Init()
        {
            //base.Init()方法是对UI索引进行初始化
            base.Init();
            // The return handler is also handed to HandControl together with this panel's
            // transform.
            new HandControl(goTransform, OnClickReturnBtn);
            AllBthAddListener();
        }
        //打开时调用
        public override void OnEnter(string str)
        {
            // Entering with a string argument only forwards to the base; the entry tween runs only
            // from the parameterless OnEnter.
            base.OnEnter(str);
        }

        public override void OnEnter(object obj)
        {
            // The same holds for the object overload: no tween and no icon reset.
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
        //关闭界面
        public override void OnExit()
        {
            // The base exit is not called here; mainRect is deactivated when the slide-out tween
            // completes.
            OnExitTween();
        }

        //销毁界面
        public override void OnDestory()
        {
        }
        #endregion

        #region HidePanel绑定的函数
        private void AllBthAddListener()
        {
            returnbtn.onClick.AddListener(OnClickReturnBtn);
        }

        private void OnClickReturnBtn()
        {
            SoundControl.instance.PlayAudio("返回");
            HotUIPanelManager.Instance.PopPanel();
        }
        #endregion

        #region UI动画
        private void OnEnterTween()
        {
            mainRect.localPosition = Vector3.zero;

            returnbtn.transform.Find("icon").GetComponent<Image>().color = Color.white;

            // Keeps y and offsets x by half the width, e.g. 1080 wide gives 540, then moves it
            // linearly to 0 over 0.3 s.
            Bottom_bg.localPosition = new Vector3(Bottom_bg.rect.width * 0.5f, Bottom_bg.localPosition.y, 0);
            Bottom_bg.DOLocalMoveX(0, 0.3f).SetEase(Ease.Linear);
        }
        private void OnExitTween()
        {
            // The button leaves mainRect for the duration of the slide, so only its icon fades
            // instead of the button moving with the panel.
            returnbtn.rectTransform().SetParent(mainRect.parent);

            returnbtn.transform.Find("icon").GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.3f);
            mainRect.DOLocalMoveX(mainRect.rect.width, 0.3f).SetEase(Ease.Linear).OnComplete(()=>
            {
                mainRect.gameObject.SetActive(false);
                // Restores the button under TopBg at (35, 20) so the next entry finds it inside
                // the panel.
                returnbtn.rectTransform().SetParent(mainRect.Find("TopBg"));
                returnbtn.rectTransform().anchoredPosition = new Vector2(35, 20);
            });
        }
        #endregion
    }
}
