/*
 * Drives the login panel: two input fields and a login button whose textures switch between an
 * empty and a filled state, a toggle that shows or hides the password, and a coroutine that sends
 * the credentials to the current school's login endpoint. Init loads the textures and wires the
 * listeners, and OnEnter then tries an automatic login from the credentials kept in PlayerPrefs.
 * Every login, manual or automatic, goes through ILogin, which fills LogininfoArray from the
 * reply. On result code 1000 it saves the credentials and pushes the lab hall panel; any other
 * code deletes the saved credentials, so the next OnEnter skips auto-login.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using LitJson;
using UnityEngine.Events;

namespace HotFixProject.UI
{
    [UIAttribute(HotUIPanelNameEnum.Login, typeof(LoginUI), "NormalNode")]
    public class LoginUI : HotUIPanelBase
    {
        //选择学校 按钮
        [UIComponentPath("ChooseSchoolsBtn")]
        Button ChooseSchoolsBtn;

        //ID输入框
        [UIComponentPath("登陆区域/IDInput")]
        InputField iDInput;

        //ID输入框背景图片
        [UIComponentPath("登陆区域/IDInput")]
        RawImage iDInputImg;

        /// <summary>
        /// Index 0 holds the empty-field texture and index 1 the filled one, as the input handlers
        /// use them; psdInputTexs and loginBtnTexs follow the same order.
        /// </summary>
        Texture2D[] iDInputTexs = new Texture2D[2];
        /// <summary>
        /// True whenever the ID text is non-empty; OnClickLoginBtn requires both this and
        /// psdInputed.
        /// </summary>
        bool iDInputed = false;

        //密码输入框
        [UIComponentPath("登陆区域/PasswordInput")]
        InputField psdInput;
        [UIComponentPath("登陆区域/PasswordInput")]
        RawImage psdInputImg;
        Texture2D[] psdInputTexs = new Texture2D[2];
        bool psdInputed = false;
        [UIComponentPath("登陆区域/PasswordInput/PasswordText")]
        Text PasswordText;

        //登陆按钮
        [UIComponentPath("登陆区域/LoginBtn")]
        Button loginBtn;
        [UIComponentPath("登陆区域/LoginBtn")]
        RawImage loginBtnImg;
        Texture2D[] loginBtnTexs = new Texture2D[2];
        //查看密码按钮
        [UIComponentPath("登陆区域/PasswordInput/PasswordEnableBtn")]
        Button HiddenOpenBtn;
        [UIComponentPath("登陆区域/PasswordInput/PasswordEnableBtn")]
        Image HiddenOpenBtnImg;
        Sprite[] HiddenOpenBtnTexs = new Sprite[2];
        /// <summary>
        /// False at start, so the first click switches the field to Password and shows sprite 0.
        /// </summary>
        bool b_HiddenOpenBtn = false;

        //提示信息
        [UIComponentPath("登陆区域/Info")]
        Text info;

        /// <summary>
        /// Written only after a successful login, unlike LogininfoArray.loginId, which ILogin sets
        /// for any parsed reply.
        /// </summary>
        public static string loginId = "";
        public static string loginPsd = "";

        public Logininfo loginfo;

        public override void Init()
        {
            // Both fields are assigned before base.Init() is called, and goTransform is only used
            // after that call.
            uIPlaneType = HotUIPanelType.ReverseChange;
            isLoadUI = true;
            base.Init();
            goTransform.localPosition = Vector3.zero;
            goTransform.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
            goTransform.localScale = Vector3.one;

            ChooseSchoolsBtn.onClick.AddListener(OnClickChooseSchoolsBtn);
            
            iDInput.onValueChanged.AddListener(OnIDInputChanged);
            iDInputTexs[0] = Config.UIassetBundle.LoadAsset<Texture2D>("login_ID_input");
            iDInputTexs[1] = Config.UIassetBundle.LoadAsset<Texture2D>("login_ID_input1");

            psdInput.onValueChanged.AddListener(OnPsdInputChanged);
            psdInputTexs[0] = Config.UIassetBundle.LoadAsset<Texture2D>("login_Password_input");
            psdInputTexs[1] = Config.UIassetBundle.LoadAsset<Texture2D>("login_Password_input1");

            loginBtn.onClick.AddListener(OnClickLoginBtn);
            loginBtnTexs[0] = Config.UIassetBundle.LoadAsset<Texture2D>("login_btn");
            loginBtnTexs[1] = Config.UIassetBundle.LoadAsset<Texture2D>("login_btn1");

            HiddenOpenBtn.onClick.AddListener(OnClickHiddenOpenBtn);
            HiddenOpenBtnTexs[0] = Config.UIassetBundle.LoadAsset<Sprite>("密码隐藏");
            HiddenOpenBtnTexs[1] = Config.UIassetBundle.LoadAsset<Sprite>("密码显示");

        }
        public override void OnEnter()
        {
            base.OnEnter();
            // Runs on every entry, so returning to this panel retries the saved credentials
            // whenever both are still stored.
            AutoLogin();
        }

        void OnIDInputChanged(string s)
        {
            if (string.IsNullOrEmpty(iDInput.text))
            {
                iDInputed = false;
                iDInputImg.texture = iDInputTexs[0];
                // Emptying either field always resets the login button to its inactive texture,
                // whatever the other field holds.
                loginBtnImg.texture = loginBtnTexs[0];
            }
            else
            {
                iDInputed = true;
                iDInputImg.texture = iDInputTexs[1];

                // The button gets its active texture only when the other field is also filled; for
                // example, typing an ID while the password is empty leaves the button at texture
                // 0.
                if (psdInputed) { loginBtnImg.texture = loginBtnTexs[1]; }
            }
        }

        void OnPsdInputChanged(string s)
        {
            if (string.IsNullOrEmpty(psdInput.text))
            {
                psdInputed = false;
                psdInputImg.texture = psdInputTexs[0];
                loginBtnImg.texture = loginBtnTexs[0];
            }
            else
            {
                psdInputed = true;
                psdInputImg.texture = psdInputTexs[1];
                if (iDInputed) { loginBtnImg.texture = loginBtnTexs[1]; }
            }
        }

        void OnClickHiddenOpenBtn()
        {
            if (!b_HiddenOpenBtn)
            {
                b_HiddenOpenBtn = true;
                psdInput.contentType = InputField.ContentType.Password;
                HiddenOpenBtnImg.sprite = HiddenOpenBtnTexs[0];
            }
            else
            {
                b_HiddenOpenBtn = false;
                psdInput.contentType = InputField.ContentType.Standard;
                HiddenOpenBtnImg.sprite = HiddenOpenBtnTexs[1];
            }
            psdInput.Select();
        }

        void OnClickLoginBtn()
        {
            // Clicks do nothing until both fields hold text; the flags mirror the textures set by
            // the change handlers.
            if(iDInputed && psdInputed)
            {
                info.text = "<color=green>登陆中。。。</color>";
                IEnumeratorTool.StartCoroutine(ILogin(iDInput.text, psdInput.text));
            }
        }
        //自动登录
        void AutoLogin()
        {
            string id = PlayerPrefs.GetString("账户");
            string psd = PlayerPrefs.GetString("密码");
            // PlayerPrefs.GetString returns an empty string for a missing key, so auto-login needs
            // both keys, which only a successful ILogin saves.
            if(!string.IsNullOrEmpty(id) && (!string.IsNullOrEmpty(psd)))
            {
                info.text = "<color=green>自动登陆中。。。</color>";
                IEnumeratorTool.StartCoroutine(ILogin(id, psd));
            }
        }

        IEnumerator ILogin(string _id, string _psd)
        {
            // Both values are URL-escaped, so characters such as & or = inside them cannot split
            // the query string.
            string url = string.Format("{0}/loginuser/dologin?name={1}&password={2}&remember=false", SchoolInfoArray.CurrentSchoolInfo.schoolDomain, UnityWebRequest.EscapeURL(_id), UnityWebRequest.EscapeURL(_psd));
            Debug.Log("登录：" + SchoolInfoArray.CurrentSchoolInfo.schoolDomain + "/loginuser/dologin?name=" + _id);
            UnityWebRequest unityweb = UnityWebRequest.Get(url);
            yield return unityweb.SendWebRequest();
            // A transport or HTTP error ends the coroutine here and leaves LogininfoArray and the
            // saved credentials untouched.
            if (!string.IsNullOrEmpty(unityweb.error))
            {
                info.text = "<color=red>" + unityweb.error + "</color>";
                Debug.Log("登陆失败");
                yield break;
            }
            Debug.Log(unityweb.downloadHandler.text);
            loginfo = JsonMapper.ToObject<Logininfo>(unityweb.downloadHandler.text);
            // These are assigned before the code check, so a rejected login still replaces
            // CurrentLogininfo with the failed reply.
            LogininfoArray.loginId = _id;
            LogininfoArray.loginPsd = _psd;
            LogininfoArray.CurrentLogininfo = loginfo;
            // Code 1000 is the only value treated as success; any other code shows the server's
            // msg.
            if (loginfo.code == 1000)
            {
                Debug.Log("登陆成功");
                Debug.Log(loginfo);
                info.text = "<color=green>登陆成功</color>";
                loginId = _id;
                loginPsd = _psd;

                PlayerPrefs.SetString("账户", _id);
                PlayerPrefs.SetString("密码", _psd);

                HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验大厅Panel);
            }
            else
            {
                // Besides showing msg, this branch removes both saved keys, so AutoLogin stops
                // retrying rejected credentials on the next OnEnter.
                info.text = "<color=red>" + loginfo.msg + "</color>";
                //登陆失败

                PlayerPrefs.DeleteKey("账户");
                PlayerPrefs.DeleteKey("密码");
                Debug.Log("登陆失败");
            }

        }

        #region 选择学校
        void OnClickChooseSchoolsBtn()
        {
            // Leaves this panel through the manager's PopPanel instead of pushing a school panel.
            HotUIPanelManager.Instance.PopPanel();
        }
        #endregion

        public override void OnExit()
        {
            // Clears the status text, so a stale message is not shown when the panel is entered
            // again.
            info.text = "";
            base.OnExit();
        }

    }
}
