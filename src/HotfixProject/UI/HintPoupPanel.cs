/*
 * Shows popup-layer hints in one of two modes, chosen by the first entry argument. One is a
 * confirm box with OK and Cancel buttons and optional callbacks. The other is a text hint that
 * closes itself after one second unless told not to. Opening either mode tints the background, and
 * closing fades it out before the base exit runs. hintOpenCount is shared between opening and the
 * delayed close, so a pending auto-close is dropped when another hint opened in the meantime.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace HotFixProject.UI
{

    [UI(HotUIPanelNameEnum.提示弹框Panel, typeof(HintPoupPanel), "NormalNode")]
    public class HintPoupPanel : HotUIPanelBase
    {
        #region UI组件
        [UIComponentPath("", false)]
        private Image bg;

        [UIComponentPath("操作弹框", false)]
        private Transform popupMsgBox;
        [UIComponentPath("操作弹框", false)]
        private UIPanelAnimation popupMsgBoxAnim;
        [UIComponentPath("操作弹框/HintInfo", false)]
        private Text popupMsgLable;
        [UIComponentPath("操作弹框/取消Btn", false)]
        private Button popupMsgCloseBtn;
        [UIComponentPath("操作弹框/确定Btn", false)]
        private Button popupMsgOkBtn;

        [UIComponentPath("提示弹框", false)]
        private RectTransform hintBox;
        [UIComponentPath("提示弹框", false)]
        private UIPanelAnimation hintBoxAnim;
        [UIComponentPath("提示弹框/Text", false)]
        private Text hintBoxmsgText;
        #endregion
        /// <summary>
        /// Incremented on every open of either mode; IClose compares it against the value it
        /// captured.
        /// </summary>
        private int hintOpenCount;
        public enum HintType
        {
            popupMsgBox,
            hintBox,
        }

        public override void Init()
        {
            //初始化提示界面层级
            uIPlaneType = HotUIPanelType.PopUpHint;

            base.Init();

            AddListener();
           
        }

        private void AddListener()
        {
            // Both buttons close the panel for its whole lifetime. Per-open callbacks are added
            // and removed separately in OpenPopupMsgBoxHint.
            popupMsgOkBtn.onClick.AddListener(OnExit);
            popupMsgCloseBtn.onClick.AddListener(OnExit);
        }

        public override void OnEnter(params object[] objs)
        {
            base.OnEnter(objs);

            // At least a type and a message are required; with fewer arguments only base.OnEnter
            // runs. objs[0] is parsed by name through ToString, so an enum value or its name both
            // work, and an unknown name makes Enum.Parse throw.
            if (objs != null && objs.Length >= 2)
            {
                switch ((HintType)Enum.Parse(typeof(HintType), objs[0].ToString()))
                {
                    case HintType.popupMsgBox:
                        //参数 支持 1.提示语句；2.确定事件；3.取消事件；
                        if (objs.Length == 2)
                        {
                            OpenPopupMsgBoxHint(objs[1].ToString());
                        }
                        // objs[2] and objs[3] must be UnityAction, otherwise the cast throws. Five
                        // or more arguments open nothing.
                        if (objs.Length == 3)
                        {
                            OpenPopupMsgBoxHint(objs[1].ToString(), (UnityAction)objs[2]);
                        }
                        if (objs.Length == 4)
                        {
                            OpenPopupMsgBoxHint(objs[1].ToString(), (UnityAction)objs[2], (UnityAction)objs[3]);
                        }
                        break;
                    case HintType.hintBox:
                        //参数 支持 1.提示语句；2.是否自动关闭；
                        if (objs.Length == 2)
                        {
                            OpenMsgHint(objs[1].ToString());
                        }
                        if (objs.Length == 3)
                        {
                            // The third argument must be a boxed bool; passing false keeps the
                            // hint open until OnExit is called.
                            OpenMsgHint(objs[1].ToString(),(bool)objs[2]);
                        }
                        break;
                }
            }
        }

        public override void OnExit()
        {
            // Both boxes are closed whichever one was opened.
            popupMsgBoxAnim.CloseAnimation(null);
            hintBoxAnim.CloseAnimation(null);

            // base.OnExit is deferred until the 0.2 s background fade completes.
            SetbgAlpha(false).OnComplete(base.OnExit);
        }

        private void OpenPopupMsgBoxHint(string msg,UnityAction ac_ClickOk = null,UnityAction ac_ClickClose=null)
        {
            hintOpenCount++;
            SetbgAlpha(true);

            popupMsgLable.text = msg;

            popupMsgBoxAnim.OpenAnimation();

            // After OnExit, OK runs ac_ClickOk and then a lambda that removes ac_ClickOk and
            // ac_ClickClose; Cancel removes ac_ClickOk. With both callbacks given, OK therefore
            // runs OnExit, then ac_ClickOk, then the cleanup, so neither callback fires on a later
            // open.
            if (ac_ClickOk != null)
            {
                popupMsgOkBtn.onClick.AddListener(ac_ClickOk);
                popupMsgCloseBtn.onClick.AddListener(() => popupMsgOkBtn.onClick.RemoveListener(ac_ClickOk));
                popupMsgOkBtn.onClick.AddListener(() =>
                {
                    popupMsgOkBtn.onClick.RemoveListener(ac_ClickOk);
                    if (ac_ClickClose!=null)
                    {
                        popupMsgCloseBtn.onClick.RemoveListener(ac_ClickClose);
                    }
                });
            }

            // Cancel runs ac_ClickClose after OnExit, then removes it and ac_ClickOk.
            if (ac_ClickClose != null)
            {
                popupMsgCloseBtn.onClick.AddListener(ac_ClickClose);
                popupMsgCloseBtn.onClick.AddListener(() =>
                {
                    popupMsgCloseBtn.onClick.RemoveListener(ac_ClickClose);

                    if (ac_ClickOk != null)
                    {
                        popupMsgOkBtn.onClick.RemoveListener(ac_ClickOk);
                    }
                });
            }
        }

        private void OpenMsgHint(string hintmsg,bool autoDown=true)
        {
            hintOpenCount++;
            SetbgAlpha(true);
            hintBoxmsgText.text = hintmsg;

            hintBoxAnim.OpenAnimation();

            // Resizes after setting the text so the box fits the new message.
            ContentSizeHelper.UpdateContentSize(hintBox);

            if (autoDown)
            {
                IEnumeratorTool.StartCoroutine(IClose());
            }
        }

        private Tweener SetbgAlpha(bool b)
        {
            // Kills any running fade first, so an open right after a close does not leave two
            // colour tweens fighting. The returned tween is what OnExit chains base.OnExit onto.
            bg.DOKill();
            if (b)
            {
                // Grey 90/255 at alpha 100/255, about 39% opacity, faded in over 0.2 s.
                return bg.DOColor(new Color(90f / 255f, 90f / 255f, 90f / 255f, 100f / 255f), .2f);
            }
            else
            {
                return bg.DOColor(new Color(90f / 255f, 90f / 255f, 90f / 255f, 0), .2f);
            }
        }

        IEnumerator IClose()
        {
            // Example: hint A opens (count 1) and captures 1; hint B opens 0.5 s later (count 2).
            // At 1 s A's check sees 1 ≠ 2 and does nothing, and B's own coroutine closes the panel
            // at 1.5 s.
            int openCount = hintOpenCount;
            yield return new WaitForSeconds(1f);
            if (openCount == hintOpenCount)
            {
                OnExit();
            }
        }
    }

}
