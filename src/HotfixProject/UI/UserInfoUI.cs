/*
 * User info panel that slides in from the left and shows the logged-in user's details from
 * LogininfoArray.CurrentLogininfo, along with the current school name. Init fills the labels and
 * wires the buttons once, so the details reflect the login that was current at Init time. The
 * clear-data and log-out buttons share one double-click scheme. A first click shows a hint, a
 * second click within about one second carries out the action, and each click cancels the other
 * button's pending count.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using belnelorLib.Tool;


namespace HotFixProject.UI
{
    [UIAttribute(HotUIPanelNameEnum.用户界面, typeof(UserInfoUI), "NormalNode/LabHall")]
    public class UserInfoUI : HotUIPanelBase
    {
        //退出按钮
        [UIComponentPath("面板/BackBtn")]
        Button BackBtn;
        //信息面板
        [UIComponentPath("面板")]
        RectTransform infoPlane;

        //头像
        [UIComponentPath("面板/头像/Lable")]
        Text profilePicture;
        //用户名
        [UIComponentPath("面板/用户名/Lable")]
        Text userName;
        //工号
        [UIComponentPath("面板/工号/Lable")]
        Text jobNumber;

        //性别
        [UIComponentPath("面板/性别/Lable")]
        Text sex;
        //电话
        [UIComponentPath("面板/电话/Lable")]
        Text phone;
        //邮箱
        [UIComponentPath("面板/邮箱/Lable")]
        Text email;

        //学校
        [UIComponentPath("面板/学校/Lable")]
        Text school;
        //专业
        [UIComponentPath("面板/专业/Lable")]
        Text professional;
        //班级
        [UIComponentPath("面板/班级/Lable")]
        Text grade;

        //职务
        [UIComponentPath("面板/职务/Lable")]
        Text post;

        //清除按钮
        [UIComponentPath("面板/清除数据")]
        Button ClearDataBtn;
        //清除按钮文本
        [UIComponentPath("面板/清除数据/Lable")]
        Text ClearDataBtnText;

        [UIComponentPath("面板/退出登陆")]
        Button QuitLoadBtn;

        /// <summary>
        /// 将登陆数据分配到UI数据上
        /// </summary>
        void SetUserInfo()
        {
            // Keeps only the first character of the name; for example, "Alex" becomes "A". The
            // name must have at least one character, or Remove throws.
            profilePicture.text = LogininfoArray.CurrentLogininfo.user.name.Remove(1, LogininfoArray.CurrentLogininfo.user.name.Length - 1);
            userName.text = LogininfoArray.CurrentLogininfo.user.name;
            jobNumber.text = LogininfoArray.CurrentLogininfo.user.loginID;
            // A sex value of 1 shows 男; every other value, including 0, shows 女.
            if (LogininfoArray.CurrentLogininfo.user.sex == 1)
            {
                sex.text = "男";
            }
            else
            {
                sex.text = "女";
            }
            phone.text = LogininfoArray.CurrentLogininfo.user.tel;
            email.text = LogininfoArray.CurrentLogininfo.user.mail;
            school.text = SchoolInfoArray.CurrentSchoolInfo.schoolName;
            professional.text = LogininfoArray.CurrentLogininfo.user.zhuanName;
            grade.text = LogininfoArray.CurrentLogininfo.user.banName;
            post.text = LogininfoArray.CurrentLogininfo.user.zwName;





            // Listeners are added here, so SetUserInfo must run only once per panel instance, or
            // each click would call its handler several times.
            BackBtn.onClick.AddListener(OnExit);
            ClearDataBtn.onClick.AddListener(OnClickClearDataBtnText);
            QuitLoadBtn.onClick.AddListener(OnClickQuitLoadBtn);
        }



        public override void Init()
        {
            uIPlaneType = HotUIPanelType.Anaclisis;
            isLoadUI = true;
            base.Init();

            SetUserInfo();

            goTransform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }

        void UpdateDataSizeText()
        {
            // The GetFileSize result is wrapped as text; for example, a value of 12.5 shows as
            // "(12.5MB)".
            ClearDataBtnText.text = "(" + APIO.GetFileSize(Config.instance.GetLocalLabItemParentPath(Config.OperatingMode.变式库), true).ToString() + "MB)";
        }

        public override void OnEnter(params object[] objs)
        {
            OnEnter();
        }

        public override void OnEnter()
        {
            // The size is recomputed on every entry, so it reflects changes since the last visit.
            UpdateDataSizeText();
            base.OnEnter();
            infoPlane.DOAnchorPosX(0, 0.5f);
        }
        public override void OnExit()
        {
            // base.OnExit runs only in OnComplete, so the panel stays up until the 0.5-second
            // slide to minus its width finishes.
            infoPlane.DOAnchorPosX(-infoPlane.sizeDelta.x, 0.5f).OnComplete(() => {
                base.OnExit();
            });
        }

        #region 清除数据
        int clickClearDataBtntime = 0;
        public void OnClickClearDataBtnText()
        {
            // Stopping every IEnumeratorTool coroutine cancels any pending reset timer. The
            // log-out count is also reset, so clicks on the two buttons never combine into one
            // double click.
            IEnumeratorTool.StopAllCroutine();
            clickQuitLoadBtntime = 0;


            // The count is capped at 2, so the branches below only ever see 1 or 2.
            if (clickClearDataBtntime < 2) { clickClearDataBtntime++; }

            if (clickClearDataBtntime == 1)
            {
                Hint_Top_UI.instance.OpenHint("快速双击将删除所有实验数据!", true);
            }
            else if (clickClearDataBtntime == 2)//双击删除数据
            {
                // Trace: a click at 0 s sets the count to 1 and starts the timer. A second click
                // at 0.6 s stops that timer and reaches 2, so the data is deleted and the count
                // returns to 0. A second click after 1 s instead finds the count already reset and
                // only shows the hint again.
                clickClearDataBtntime = 0;

                //删除数据文件夹
                APIO.DeleteDirectory(Config.instance.GetLocalLabItemParentPath(Config.OperatingMode.变式库), true);
                LabItemControl.instance.UpdateAllLabItemStateToDefault();
                Hint_Top_UI.instance.OpenHint("已删除所有实验数据!", true);
                UpdateDataSizeText();
            }


            // Started after every click; when a second click has just reset the count to 0, the
            // loop ends at once.
            IEnumeratorTool.StartCoroutine(IclickClearDataBtntimeDamping());
        }

        IEnumerator IclickClearDataBtntimeDamping()//减运器
        {
            while (clickClearDataBtntime > 0)
            {
                // A realtime wait, so the one-second window is not stretched by Time.timeScale.
                yield return new WaitForSecondsRealtime(1);
                clickClearDataBtntime = 0;
            }
        }
        #endregion
        #region 退出登陆

        int clickQuitLoadBtntime = 0;
        public void OnClickQuitLoadBtn()
        {
            // Mirrors the clear-data handler: it cancels pending timers and resets the other
            // button's count.
            IEnumeratorTool.StopAllCroutine();
            clickClearDataBtntime = 0;


            if (clickQuitLoadBtntime < 2) { clickQuitLoadBtntime++; }

            if (clickQuitLoadBtntime == 1)
            {
                Hint_Top_UI.instance.OpenHint("快速双击退出登陆!", true);
            }
            else if (clickQuitLoadBtntime == 2)//双击退出登陆
            {
                clickQuitLoadBtntime = 0;

                // Saved data is cleared through PlayerPrefsTools before the school selection panel
                // is pushed.
                PlayerPrefsTools.DeleteAll();
                //跳转到选择学校界面
                HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.ChooseSchool);
            }


            IEnumeratorTool.StartCoroutine(IclickQuitLoadBtntimeDamping());
        }

        IEnumerator IclickQuitLoadBtntimeDamping()//减运器
        {
            while (clickQuitLoadBtntime > 0)
            {
                yield return new WaitForSecondsRealtime(1);
                clickQuitLoadBtntime = 0;
            }
        }
        #endregion
    }
}
