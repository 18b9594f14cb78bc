/*
 * Shows and edits the logged-in user's profile, and handles logout and account cancellation.
 * OnEnter fills the labels from the current login and school data and slides the details in. Edit
 * mode swaps the phone and email labels for input fields. Each field is validated on end-edit into
 * a pending value, which the Finish button uploads to the school's server. Logout and cancellation
 * both go through a confirmation mask and end in ClearDatasOnExitLogin, which clears saved keys
 * and local records and returns to school selection.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

namespace HotFixProject.UI
{
    /// <summary>
    /// 个人信息
    /// </summary>
    [UI(HotUIPanelNameEnum.个人信息Panel, typeof(UserDataPanel), "NormalNode")]
    public class UserDataPanel : HotUIPanelBase
    {
        [UIComponentPath("TopBg/返回Btn")]
        Button returnbtn;//返回按钮
        [UIComponentPath("TopBg/编辑Btn")]
        Button editbth;//编辑按钮
        [UIComponentPath("TopBg/完成Btn")]
        Button editendbth;//完成按钮
        [UIComponentPath("详情")]
        RectTransform Bottom_bg;//详情区域
        [UIComponentPath("详情/退出登录Bth")]
        Button ExitLoginbth;//退出登录按钮
        [UIComponentPath("详情/注销账号Bth")]
        Button closeAccountBtn;//注销按钮
        [UIComponentPath("详情/个人信息Bg/头像bg/icon")]
        RawImage headIco;
        [UIComponentPath("详情/个人信息Bg/UserName")]
        Text userName;//个人信息 姓名
        [UIComponentPath("详情/个人信息Bg/UserName/InputField")]
        InputField userNameinput;//个人信息 修改姓名
        [UIComponentPath("详情/操作区/学校/InfoText")]
        Text school_text;//个人信息 学校
        [UIComponentPath("详情/操作区/专业/InfoText")]
        Text major_text;//个人信息 专业
        [UIComponentPath("详情/操作区/班级/InfoText")]
        Text class_text;//个人信息 班级
        [UIComponentPath("详情/操作区/职务/InfoText")]
        Text job_text;//个人信息 职务
        [UIComponentPath("详情/操作区/ID/InfoText")]
        Text id_text;//个人信息 编号
        [UIComponentPath("详情/操作区/电话/InfoText")]
        Text phone_number_text;//个人信息 电话号
        [UIComponentPath("详情/操作区/电话/InputField")]
        InputField phone_number_input;//个人信息 修改电话号
        [UIComponentPath("详情/操作区/邮箱/InfoText")]
        Text mailbox_text;//个人信息 邮箱
        [UIComponentPath("详情/操作区/邮箱/InputField")]
        InputField mailbox_input;//个人信息 修改邮箱
        [UIComponentPath("TopBg/标题")]
        Text title_text;//标题
        [UIComponentPath("")]
        RectTransform mainRect;
        [UIComponentPath("Mask")]
        RectTransform mask;//遮罩
        [UIComponentPath("Mask/Bg/提示")]
        Text OnMaskHint;// 提示
        [UIComponentPath("Mask/Bg/确定")]
        Button OnMaskSureBth;// 确定按钮
        [UIComponentPath("Mask/Bg/取消")]
        Button OnMaskCancelBth;// 取消按钮
        [UIComponentPath("提示")]
        RectTransform Tishi;
        [UIComponentPath("提示/Text")]
        Text Tishi_text;

        /// <summary>
        /// Captured in Init from the head image's texture as first loaded.
        /// </summary>
        private Texture defaultheadIco;//默认头像

        public override void Init()
        {
            base.Init();
            uIPlaneType = HotUIPanelType.ReverseChange;
            // A swipe past half the panel width calls the same handler as the return button.
            HandControl hand = new HandControl(goTransform, OnClickReturnBtn);
            this.defaultheadIco = headIco.texture;
            AllBthAddListener();
        }

        public override void OnEnter(params object[] objs)
        {
            // The arguments are ignored, so every entry path runs the same reset in OnEnter().
            OnEnter();
        }

        public override void OnEnter()
        {
            // Re-enables the return button that OnClickReturnBtn disabled. The message hint is
            // also put back at scale 0, so OpenMsgHint's scale-up starts from nothing.
            returnbtn.interactable = true;
            Tishi.gameObject.SetActive(false);
            Tishi.transform.localScale = Vector3.zero;
            mask.gameObject.SetActive(false);
            editbth.gameObject.SetActive(true);
            editendbth.gameObject.SetActive(false);
            // The labels are filled before the tween, so the details slide in already showing
            // current data.
            UpdateUserDataInfo();
            OnEnterTween();
            base.OnEnter();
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
            ExitLoginbth.onClick.AddListener(OnClikExitLoginBth);
            editbth.onClick.AddListener(OnClickEditorBtn);
            editendbth.onClick.AddListener(OnClickEditorEndBtn);
            closeAccountBtn.onClick.AddListener(OnClickCloseAccountBtn);
            phone_number_input.onEndEdit.AddListener(OnInputPhoneNumber);
            mailbox_input.onEndEdit.AddListener(OnInputEmail);
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        private void OnClickReturnBtn()
        {
            SoundControl.instance.PlayAudio("返回");
            HotUIPanelManager.Instance.PopPanel();
            // Disabled so that repeated button presses during the exit animation cannot pop
            // another panel; OnEnter re-enables it.
            returnbtn.interactable = false;
        }

        /// <summary>
        /// 退出登录事件
        /// </summary>
        private void OnClikExitLoginBth()
        {
            // 提示是否退出登录
            OpenOperationHint("退出登录将返回选择学校界面重新登录，是否退出登录？", OnClikMaskSureBth);
            SoundControl.instance.PlayAudio("点击");
        }

        /// <summary>
        /// 打开遮罩界面
        /// </summary>
        public void OnClickDeleteBth()
        {
            // Opens the mask with whatever hint text and OK listeners it already holds, because
            // this method sets neither.
            mask.gameObject.SetActive(true);
            mask.Find("Bg").localScale = Vector3.zero;
            mask.Find("Bg").DOScale(Vector3.one, 0.3f).SetEase(Ease.Linear);
        }

        /// <summary>
        /// 遮罩界面的确定按钮事件
        /// </summary>
        private void OnClikMaskSureBth()
        {
            // This is the shared end of logout and of a successful cancellation. The dialog
            // shrinks over 0.1 s, then the panel and mask are hidden and ClearDatasOnExitLogin
            // returns to school selection.
            mask.Find("Bg").DOScale(Vector3.zero, 0.1f).SetEase(Ease.Linear).OnComplete(() =>
            {
                mainRect.gameObject.SetActive(false);
                mask.gameObject.SetActive(false);
                ClearDatasOnExitLogin(); // 清理数据
            });
        }

        /// <summary>
        /// 编辑模式
        /// </summary>
        private void OnClickEditorBtn()
        {
            // Swaps the labels for their input fields, which UpdateUserDataInfo preloaded with the
            // label text.
            editbth.gameObject.SetActive(false);
            editendbth.gameObject.SetActive(true);

            phone_number_text.gameObject.SetActive(false);
            phone_number_input.gameObject.SetActive(true);

            mailbox_text.gameObject.SetActive(false);
            mailbox_input.gameObject.SetActive(true);
        }

        /// <summary>
        /// Pending validated values. An empty string means there is nothing to send for that field.
        /// </summary>
        private string changedphone = "";
        private string changedemail = "";

        /// <summary>
        /// 检验输入的电话号码
        /// </summary>
        private void OnInputPhoneNumber(string s)
        {
            // Validation runs on end-edit. On failure the label text, which may be the placeholder
            // "无", goes back into the field, the pending phone is cleared and a format message is
            // shown.
            if (RegularExpressionTools.VerifyPhoneNumber(phone_number_input.text))
            {
                changedphone = phone_number_input.text;
            }
            else
            {
                phone_number_input.text = phone_number_text.text;
                changedphone = "";
                OpenMsgHint("格式错误，请重新输入");
            }
        }

        /// <summary>
        /// 检验邮箱
        /// </summary>
        /// <param name="s"></param>
        private void OnInputEmail(string s)
        {
            // Follows the same pattern as the phone check, applied to the email field.
            if (RegularExpressionTools.VerifyEmail(mailbox_input.text))
            {
                changedemail = mailbox_input.text;
            }
            else
            {
                mailbox_input.text = mailbox_text.text;
                changedemail = "";
                OpenMsgHint("格式错误，请重新输入");
            }
        }

        /// <summary>
        /// 完成修改操作（上传修改）
        /// </summary>
        private void OnClickEditorEndBtn()
        {
            editbth.gameObject.SetActive(true);
            editendbth.gameObject.SetActive(false);

            phone_number_text.gameObject.SetActive(true);
            phone_number_input.gameObject.SetActive(false);

            mailbox_text.gameObject.SetActive(true);
            mailbox_input.gameObject.SetActive(false);

            // 手机号，邮箱
            if (changedemail != "" || changedphone != "")
            {
                IEnumeratorTool.StartCoroutine(IUploadUserInfo());
            }
        }

        /// <summary>
        /// 上传修改信息
        /// </summary>
        /// <returns></returns>
        private IEnumerator IUploadUserInfo()
        {
            // Posts to the current school's own domain, not to the server that supplied the school
            // list.
            string url = SchoolInfoArray.CurrentSchoolInfo.schoolDomain + "/appSchoolController/changeMyInfoToApp";

            WWWForm form = new WWWForm();
            form.AddField("id", LogininfoArray.CurrentLogininfo.user.id);
            form.AddField("name", "");
            form.AddField("tel", changedphone);
            form.AddField("mail", changedemail);
            UnityWebRequest unityweb = UnityWebRequest.Post(url, form);
            yield return unityweb.SendWebRequest();

            // A transport error ends the coroutine without any message.
            if (string.IsNullOrEmpty(unityweb.error))
            {
                // The reply is parsed only for its code. Any code other than 200 shows a failure
                // message.
                if (JsonMapper.ToObject<UniversalityWebRequestMsg>(unityweb.downloadHandler.text).code == 200)
                {
                    OpenMsgHint("修改成功");
                    // The labels and cached login data change only after the server confirms the
                    // update.
                    OnUserInfoChangedSucceed();
                }
                else
                {
                    OpenMsgHint("修改失败，请联系管理员修改");
                }
            }
        }

        private void OnUserInfoChangedSucceed()
        {
            // The labels take the input text, which matches changedphone/changedemail unless the
            // field was edited after Finish. The login data keeps the values sent, so the panel
            // shows them again when it reopens.
            if (changedphone != "")
            {
                phone_number_text.text = phone_number_input.text;
                LogininfoArray.CurrentLogininfo.user.tel = changedphone;
            }

            if (changedemail != "")
            {
                mailbox_text.text = mailbox_input.text;
                LogininfoArray.CurrentLogininfo.user.mail = changedemail;
            }
        }

        /// <summary>
        /// 注销账户
        /// </summary>
        private void OnClickCloseAccountBtn()
        {
            //提示
            OpenOperationHint("确认注销账户？注销账户将丢失所有成绩信息，请谨慎操作！", () => { OpenOperationHint("真的要注销账户？", ChangeMyValidToApp); });
        }

        /// <summary>
        /// 从服务器删除账户，把已注销的状态设置为0
        /// </summary>
        private void ChangeMyValidToApp()
        {
            IEnumeratorTool.StartCoroutine(IChangeMyValidToApp());
        }

        private IEnumerator IChangeMyValidToApp()
        {
            // Reached after two confirmations in OnClickCloseAccountBtn, and sends only the user
            // id. On code 200 the same close path as logout runs, which clears saved data.
            string url = SchoolInfoArray.CurrentSchoolInfo.schoolDomain + "/appSchoolController/changeMyValidToApp";
            WWWForm form = new WWWForm();
            form.AddField("id", LogininfoArray.CurrentLogininfo.user.id);
            UnityWebRequest unityweb = UnityWebRequest.Post(url, form);
            yield return unityweb.SendWebRequest();
            if (string.IsNullOrEmpty(unityweb.error))
            {
                if (JsonMapper.ToObject<UniversalityWebRequestMsg>(unityweb.downloadHandler.text).code == 200)
                {
                    OnClikMaskSureBth();
                }
                else
                {
                    OpenMsgHint("注销失败");
                }
            }
        }
        #endregion
        /// <summary>
        /// 更新用户信息
        /// </summary>
        private void UpdateUserDataInfo()
        {
            // Each label shows "无" when its source is null or empty, and the id label shows it
            // when the id is 0.
            string nullstr = "无";
            userName.text = !string.IsNullOrEmpty(LogininfoArray.CurrentLogininfo.user.name) ? LogininfoArray.CurrentLogininfo.user.name : nullstr;
            school_text.text = !string.IsNullOrEmpty(SchoolInfoArray.CurrentSchoolInfo.schoolName) ? SchoolInfoArray.CurrentSchoolInfo.schoolName : nullstr;
            major_text.text = !string.IsNullOrEmpty(LogininfoArray.CurrentLogininfo.user.zhuanName) ? LogininfoArray.CurrentLogininfo.user.zhuanName : nullstr;
            class_text.text = !string.IsNullOrEmpty(LogininfoArray.CurrentLogininfo.user.banName) ? LogininfoArray.CurrentLogininfo.user.banName : nullstr;
            job_text.text = !string.IsNullOrEmpty(LogininfoArray.CurrentLogininfo.user.zwName) ? LogininfoArray.CurrentLogininfo.user.zwName : nullstr;
            phone_number_text.text = !string.IsNullOrEmpty(LogininfoArray.CurrentLogininfo.user.tel) ? LogininfoArray.CurrentLogininfo.user.tel : nullstr;
            // The input copies the label, so editing starts from the shown value, including the
            // placeholder.
            phone_number_input.text = phone_number_text.text;
            mailbox_text.text = !string.IsNullOrEmpty(LogininfoArray.CurrentLogininfo.user.mail) ? LogininfoArray.CurrentLogininfo.user.mail : nullstr;
            mailbox_input.text = mailbox_text.text;
            id_text.text = LogininfoArray.CurrentLogininfo.user.id.Equals(0) ? nullstr : LogininfoArray.CurrentLogininfo.user.id.ToString();
        }

        #region 动画
        /// <summary>
        /// 进入界面动效
        /// </summary>
        private void OnEnterTween()
        {
            mainRect.GetComponent<Image>().enabled = false;
            // Resets the position, which the last exit slide left at the panel width.
            mainRect.localPosition = Vector3.zero;
            returnbtn.transform.Find("icon").GetComponent<Image>().color = Color.white;

            // The details area starts half its width to the right, for example 375 for 750, and
            // slides to 0 over 0.3 s.
            Bottom_bg.localPosition = new Vector3(Bottom_bg.rect.width * 0.5f, Bottom_bg.localPosition.y, 0f);
            Bottom_bg.DOLocalMoveX(0f, 0.3f).SetEase(Ease.Linear);
        }

        /// <summary>
        /// 关闭该界面动效
        /// </summary>
        private void OnExitTween()
        {
            // The button is moved out of the panel, keeping its world position, so it stays put
            // while the panel slides right by its own width and its icon fades. The completion
            // callback hides the panel and puts the button back under TopBg at (35, 20).
            returnbtn.rectTransform().SetParent(mainRect.parent);
            returnbtn.transform.Find("icon").GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.3f);
            mainRect.DOLocalMoveX(mainRect.rect.width, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
            {
                mainRect.gameObject.SetActive(false);

                returnbtn.rectTransform().SetParent(mainRect.Find("TopBg"));
                returnbtn.rectTransform().anchoredPosition = new Vector2(35, 20);
            });
        }

        /// <summary>
        /// 打开操作确认提示
        /// </summary>
        private void OpenOperationHint(string hintmsg, UnityEngine.Events.UnityAction ac_ClickOk)
        {
            // Sets the prompt text, shows the mask and scales its dialog from 0 to 1 over 0.3 s.
            OnMaskHint.text = hintmsg;
            mask.gameObject.SetActive(true);
            mask.Find("Bg").localScale = Vector3.zero;
            mask.Find("Bg").DOScale(Vector3.one, 0.3f).SetEase(Ease.Linear);

            // The action is removed again after either OK or Cancel is pressed, so the next prompt
            // does not also run it. A null action only shows the prompt.
            if (ac_ClickOk != null)
            {
                OnMaskSureBth.onClick.AddListener(ac_ClickOk);
                OnMaskSureBth.onClick.AddListener(() =>
                {
                    OnMaskSureBth.onClick.RemoveListener(ac_ClickOk);
                });
                OnMaskCancelBth.onClick.AddListener(() =>
                {
                    OnMaskSureBth.onClick.RemoveListener(ac_ClickOk);
                });
            }
        }

        /// <summary>
        /// 消息提示
        /// </summary>
        /// <param name="hintmsg"></param>
        private void OpenMsgHint(string hintmsg)
        {
            Tishi_text.text = hintmsg;
            Tishi.gameObject.SetActive(true);
            Tishi.UpdateContentSize();
            // The hint scales up over 0.25 s, holds for 1 s and scales back down over 0.25 s, 1.5
            // s in all. After a full run it rests at scale 0 while still active.
            Sequence seq = DOTween.Sequence();
            seq.Append(Tishi.transform.DOScale(Vector3.one, 0.25f));
            seq.AppendInterval(1f);
            seq.Append(Tishi.transform.DOScale(Vector3.zero, 0.25f));
        }

        /// <summary>
        /// 清理退出登录的数据
        /// </summary>
        private void ClearDatasOnExitLogin()
        {
            // With the saved school id gone, AutoLogin reads 0 next time and the school list stays
            // open. The saved account and password keys are removed as well.
            PlayerPrefs.DeleteKey("schoolName");
            PlayerPrefs.DeleteKey("schoolId");
            PlayerPrefs.DeleteKey("账户");
            PlayerPrefs.DeleteKey("密码");
            RecordLabDataManager.recordLabDataArrayList.recordLabDataArrays.Clear();    // 清理本地数据

            HotUIPanelManager.Instance.ClearPlaneStack();
            HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.选择学校Panel);
            System.GC.Collect();
        }
        #endregion
    }
}
