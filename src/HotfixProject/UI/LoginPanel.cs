/*
 * Drives the login form. It tracks whether the account and password fields hold text, enables the
 * login button only when both do, and sends the credentials through the ILogin coroutine. ILogin
 * is started by the button and by AutoLogin, which runs on every entry to the panel and reuses
 * credentials that PlayerPrefs kept from the last successful login. A rejected or failed login
 * deletes those saved values, so the next entry does not retry them. The toggle switches between
 * ordinary and ilab wording and, through ThirdPartyLogin, adds a tag to the login URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;
using UnityEngine.Networking;

namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.登录账号Panel, typeof(LoginPanel), "NormalNode")]
    public class LoginPanel : HotUIPanelBase
    {  
        /// <summary>
        /// 登录标题
        /// </summary>
        [UIComponentPath("登录背景/Lable")]
        Text Lable;
        /// <summary>
        /// 选择院校按钮
        /// </summary>
        [UIComponentPath("登录背景/院校填写Btn")]
        Button inputSchoolBtn;
        /// <summary>
        /// 登录输入
        /// </summary>
        [UIComponentPath("登录背景/账号Input")]
        InputField iDInput;
        [UIComponentPath("登录背景/账号Input/Placeholder")]
        Text iDInputPlaceholder;
        /// <summary>
        /// id输入下划线按钮
        /// </summary>
        [UIComponentPath("登录背景/账号Input/下划线")]
        Button OniDInputBtn;
        /// <summary>
        /// Set by OnIDInputChanged and read together with psdInputed to decide whether the login
        /// button may be enabled.
        /// </summary>
        bool iDInputed = false;

        /// <summary>
        /// 密码输入
        /// </summary>
        [UIComponentPath("登录背景/密码Input")]
        InputField psdInput;
        [UIComponentPath("登录背景/密码Input/Placeholder")]
        Text psdInputPlaceholder;
        /// <summary>
        /// 密码输入下划线按钮
        /// </summary>
        [UIComponentPath("登录背景/密码Input/下划线")]
        Button OnpsdInputBtn;
        bool psdInputed = false;

        [UIComponentPath("登录背景/登录Btn")]
        Button loginBtn;
        /// <summary>
        /// 隐藏密码按钮
        /// </summary>
        [UIComponentPath("登录背景/密码开关Btn")]
        Button HiddenOpenBtn;
        //隐藏密码按钮开启
        [UIComponentPath("登录背景/密码开关Btn/开")]
        Transform HiddenOpen;
        //隐藏密码按钮关闭
        [UIComponentPath("登录背景/密码开关Btn/关")]
        Transform HiddenDown;
        /// <summary>
        /// 隐藏密码按钮开关
        /// </summary>
        bool b_HiddenOpenBtn = false;
        [UIComponentPath("登录背景/第三方登录Toggle")]
        Toggle thirdPartyLoginToggle;
        [UIComponentPath("登录背景/第三方登录Toggle/Label")]
        Text thirdPartyLoginToggleLabel;

        [UIComponentPath("登录背景/Info")]
        Text info;
        public string loginId = "";
        public string loginPsd = "";

        public Logininfo loginfo;

        /// <summary>
        /// Static hook raised after a successful login and before the lab hall panel is pushed;
        /// subscribers are shared by all instances.
        /// </summary>
        public static Action OnLoginSucceed;

        /// <summary>
        /// 第三方登录标识
        /// </summary>
        public string ThirdPartyLogin
        {
            get
            {
                // Returns "ilab" when the toggle is on and an empty string otherwise; the value
                // goes into the login URL and is saved alongside the credentials.
                if (thirdPartyLoginToggle.isOn)
                {
                    return "ilab";
                }
                else
                {
                    return "";
                }
            }
        }


        public override void Init()
        {
            this.uIPlaneType = HotUIPanelType.NewPage;
            this.isLoadUI = true;
            base.Init();

            /*控件添加监听*/
            inputSchoolBtn.onClick.AddListener(OnClickChooseSchoolsBtn);
            iDInput.onValueChanged.AddListener(OnIDInputChanged);
            psdInput.onValueChanged.AddListener(OnPsdInputChanged);
            loginBtn.onClick.AddListener(OnClickLoginBtn);
            HiddenOpenBtn.onClick.AddListener(OnClickHiddenOpenBtn);
            thirdPartyLoginToggle.onValueChanged.AddListener(OnThirdPartyLoginToggleIsOn);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // Each entry path tries an automatic login, so returning to this panel with saved
            // credentials logs in again without any input.
            AutoLogin();
        }
        public override void OnEnter(params object[] objs)
        {
            base.OnEnter(objs);
            AutoLogin();
        }

        public override void OnExit()
        {
            // Clears the status text so a stale message is not shown on the next entry.
            info.text = "";
            base.OnExit();
        }

        /// <summary>
        /// id输入触发事件
        /// </summary>
        /// <param name="s"></param>
        private void OnIDInputChanged(string s)
        {
            // Reads the field text rather than the argument. Emptying either field disables the
            // login button at once. Filling one enables the button only when the other flag is
            // already set; for example, typing an account while the password is empty leaves the
            // button disabled.
            if (string.IsNullOrEmpty(iDInput.text))
            {
                //状态改变
                iDInputed = false;
                OniDInputBtn.interactable = false;
                loginBtn.interactable = false;
            }
            else
            {
                iDInputed = true;
                OniDInputBtn.interactable = true;
                if (psdInputed)
                {
                    loginBtn.interactable = true;
                }
            }
        }

        /// <summary>
        /// 密码输入触发事件
        /// </summary>
        /// <param name="s"></param>
        private void OnPsdInputChanged(string s)
        {
            if (string.IsNullOrEmpty(psdInput.text))
            {
                psdInputed = false;
                OnpsdInputBtn.interactable = false;
                loginBtn.interactable = false;
            }
            else
            {
                psdInputed = true;
                OnpsdInputBtn.interactable = true;
                if (iDInputed)
                {
                    loginBtn.interactable = true;
                }
            }
        }

        private void OnClickHiddenOpenBtn()
        {
            // The flag starts false, so the first click switches the field to Password content and
            // shows the closed icon; the next click returns it to Standard text.
            if (!b_HiddenOpenBtn)
            {
                b_HiddenOpenBtn = true;
                psdInput.contentType = InputField.ContentType.Password;
                // Redraws the text already typed so it appears in the new content type.
                psdInput.ForceLabelUpdate();
                HiddenOpen.gameObject.SetActive(false);
                HiddenDown.gameObject.SetActive(true);
            }
            else
            {
                b_HiddenOpenBtn = false;
                psdInput.contentType = InputField.ContentType.Standard;
                psdInput.ForceLabelUpdate();
                HiddenOpen.gameObject.SetActive(true);
                HiddenDown.gameObject.SetActive(false);
            }
            // Puts input focus back on the password field.
            psdInput.Select();
        }


        /// <summary>
        /// 登陆按钮点击触发的事件
        /// </summary>
        private void OnClickLoginBtn()
        {
            // Guards against a click while either field is empty, because the button state is set
            // only by the change handlers.
            if (iDInputed && psdInputed)
            {
                //状态改变
                info.text = "登陆中。。。";
                IEnumeratorTool.StartCoroutine(ILogin(iDInput.text, psdInput.text, ThirdPartyLogin));
            }
        }

        /// <summary>
        /// 自动登陆
        /// </summary>
        private void AutoLogin()
        {
            string id = PlayerPrefs.GetString("账户");
            string psd = PlayerPrefs.GetString("密码");
            string tpa = PlayerPrefs.GetString("第三方登录");
            // PlayerPrefs.GetString yields an empty string for missing keys, so auto login runs
            // only when both an account and a password were saved; the third-party tag may be
            // empty.
            if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(psd))
            {
                info.text = "自动登陆中。。。";
                IEnumeratorTool.StartCoroutine(ILogin(id, psd, tpa));
            }
        }

        /// <summary>
        /// 登录html端
        /// </summary>
        /// <param name="_id">账号</param>
        /// <param name="_psd">密码</param>
        /// <returns></returns>
        private IEnumerator ILogin(string _id, string _psd, string tpa)
        {
            string url = AppDataUrl.Url_Login(_id, _psd, tpa);
            // The logged URL is rebuilt with the password masked.
            BDebug.Log("登陆路径: " + AppDataUrl.Url_Login(_id, "******", tpa));
            UnityWebRequest unityweb = UnityWebRequest.Get(url);
            yield return unityweb.SendWebRequest();
            if (unityweb.isDone && string.IsNullOrEmpty(unityweb.error))
            {
                Debug.Log(unityweb.downloadHandler.text);
                loginfo = JsonMapper.ToObject<Logininfo>(unityweb.downloadHandler.text);

                // These statics are written from every parsed reply, including rejected ones,
                // before the result code is checked.
                LogininfoArray.loginId = _id;
                LogininfoArray.loginPsd = _psd;
                LogininfoArray.CurrentLogininfo = this.loginfo;
                // Only code 1000 counts as success; any other code shows the server's message.
                if (loginfo.code == 1000)
                {
                    Debug.Log(loginfo);
                    info.text = "登陆成功";
                    //登录时，存储账户和密码 自动登陆时读取
                    loginId = _id;
                    loginPsd = _psd;
                    PlayerPrefs.SetString("账户", _id);
                    PlayerPrefs.SetString("密码", _psd);
                    PlayerPrefs.SetString("第三方登录", tpa);
                    // Only the password field is cleared; the account text stays for the next
                    // visit.
                    psdInput.text = "";
                    OnLoginSucceed?.Invoke();
                    //实验记录相关
                    RecordLabDataManager.InitRecodLabData();
                    HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验大厅Panel);
                    LabItemControl.instance.LoadLabItem();
                }
                else
                {//登录失败
                    info.text = loginfo.msg;
                    // Removing the saved values stops AutoLogin from retrying them on the next
                    // entry.
                    PlayerPrefs.DeleteKey("账户");
                    PlayerPrefs.DeleteKey("密码");
                    PlayerPrefs.DeleteKey("第三方登录");
                }
            }
            else
            {
                // Transport errors show the request error text and clear the saved credentials in
                // the same way.
                info.text = "登陆失败：" + unityweb.error;
                //登陆失败删掉数据
                PlayerPrefs.DeleteKey("账户");
                PlayerPrefs.DeleteKey("密码");
                PlayerPrefs.DeleteKey("第三方登录");
            }
        }

        private void OnClickChooseSchoolsBtn()
        {
            HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.选择学校Panel);
        }

        private void OnThirdPartyLoginToggleIsOn(bool b)
        {
            // Off restores a grey label and the plain account wording. On uses a blue label, built
            // from RGB bytes 86, 122 and 223 divided by 255, and the ilab wording.
            if (!b)
            {
                thirdPartyLoginToggleLabel.color = new Color(0.6f, 0.6f, 0.6f);
                Lable.text = "账号密码登录";
                iDInputPlaceholder.text = "请输入账号";
                psdInputPlaceholder.text = "请输入密码";
            }
            else
            {
                thirdPartyLoginToggleLabel.color=new Color(86f/255f,122f/255f,223f/255f);
                Lable.text="ilab账号密码登录";
                iDInputPlaceholder.text = "请输入ilab账号";
                psdInputPlaceholder.text = "请输入ilab密码";
                
            }

        }
    }
}
