/*
 * Lets the user pick a school before logging in. Init starts a request for the school list. When
 * the list arrives, one button per school is cloned from a template, and if a school id was saved
 * earlier the panel goes straight to login. Typing filters those buttons by name. The OK button
 * accepts only a name that exactly matches a loaded school, and it saves that school's name and id
 * for the next launch.
 */
using DG.Tweening;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    /// <summary>
    /// 选择学校界面
    /// </summary>
    [UI(HotUIPanelNameEnum.选择学校Panel, typeof(SelectSchoolPanel), "NormalNode")]
    public class SelectSchoolPanel : HotUIPanelBase
    {
        /// <summary>
        /// Holds the parsed response. It stays null until the list request succeeds, and both
        /// OnClickOKBtn and AutoLogin read from it.
        /// </summary>
        private SchoolInfoArray schoolInfo;
        [UIComponentPath("选择院校背景/确定Btn")]
        private Button OKBtn;
        [UIComponentPath("选择院校背景/院校列表Node")]
        private Transform schoolListNode;
        [UIComponentPath("选择院校背景/院校列表Node/CloseBtn")]
        private Button schoolListCloseBtn;
        [UIComponentPath("选择院校背景/院校列表Node/院校列表/Scroll View/Viewport/Content/学校名称Btn")]
        private Transform schoolNameBtn;
        [UIComponentPath("选择院校背景/院校输入框")]
        private InputField inputschool;
        [UIComponentPath("提示")]
        private Button HintBtn;
        [UIComponentPath("提示/提示框/Text")]
        private Text HintText;
        /// <summary>
        /// Holds the clones made from the template button, one per school. The template itself is
        /// never added, so the filter leaves it unchanged.
        /// </summary>
        private List<GameObject> SchoolNameBtns;

        public override void Init()
        {
            base.Init();
            // The coroutine reads SchoolNameBtns only after it has awaited the request, so the
            // list assigned on the next line exists by then.
            CheckMode();
            SchoolNameBtns = new List<GameObject>();
            inputschool.onValueChanged.AddListener(OnInputValueChange); //监听输入框的值改变
            OKBtn.onClick.AddListener(OnClickOKBtn);
            HintBtn.onClick.AddListener(ClickHintBtn);
            schoolListCloseBtn.onClick.AddListener(ClickSchoolListCloseBtn);
        }

        public override void OnEnter()
        {
            base.OnEnter();
        }

        /// <summary>
        /// 加载学校列表
        /// </summary>
        private void CheckMode()
        {
            IEnumeratorTool.StartCoroutine(IGetAllSchoolInfo(Config.severip + "/appSchoolController/queryAppSchoolInfo"));
        }

        /// <summary>
        /// 获取学校信息
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private IEnumerator IGetAllSchoolInfo(string url)
        {
            // 创建学校信息的连接
            UnityWebRequest unityweb = UnityWebRequest.Get(url);
            //发送网络请求
            yield return unityweb.SendWebRequest();
            Debug.Log(unityweb.downloadHandler.text);
            // 1.完成网络请求后的操作
            if (unityweb.isDone && unityweb.error == null)
            {
                // 把获取到的json格式转换为实体类对象
                try
                {
                    Debug.Log("加载学校信息");
                    // If parsing fails, schoolInfo keeps its previous value, so on a first load
                    // the null check below ends the coroutine.
                    schoolInfo = JsonMapper.ToObject<SchoolInfoArray>(unityweb.downloadHandler.text);
                }
                catch (System.Exception)
                {
                    Debug.Log("获取学校信息,json转换时出错!");
                }

                if (schoolInfo == null || schoolInfo.schoolInfos == null)
                {
                    yield break;
                }

                foreach (SchoolInfo item in schoolInfo.schoolInfos)
                {
                    //选择院校页面
                    GameObject sbtn = UnityEngine.Object.Instantiate(schoolNameBtn.gameObject, schoolNameBtn.parent);
                    // The GameObject name carries the school name because the input filter matches
                    // against object names, not the label text.
                    sbtn.name = item.schoolName;
                    sbtn.GetComponentInChildren<Text>().text = item.schoolName;
                    // foreach gives each iteration its own item variable, so each button's lambda
                    // passes its own school name.
                    sbtn.GetComponentInChildren<Button>().onClick.AddListener(() => { ClickSchoolNameBtn(item.schoolName); });

                    if (!SchoolNameBtns.Contains(sbtn))
                    {
                        SchoolNameBtns.Add(sbtn);
                    }
                }
                // This runs only after the buttons exist and schoolInfos is non-null, and
                // AutoLogin depends on both.
                AutoLogin();
            }
            else
            {
                // Transport and HTTP errors show the shared hint popup with the error text, and no
                // retry is made.
                HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.hintBox, unityweb.error);
                Debug.Log(unityweb.error);
            }
        }

        private void ClickSchoolNameBtn(string s)
        {
            // Assigning the text raises onValueChanged, which reactivates the list, so the list
            // has to be hidden after this line.
            inputschool.text = s;
            schoolListNode.gameObject.SetActive(false);
            OKBtn.interactable = true;
        }

        /// <summary>
        /// 输入框值改变
        /// </summary>
        /// <param name="str"></param>
        private void OnInputValueChange(string str)
        {
            // Empty input disables OK but leaves the list and each button's visibility as they
            // were.
            if (inputschool.text != "")
            {
                if (!OKBtn.interactable)
                {
                    OKBtn.interactable = true;
                }
                if (!schoolListNode.gameObject.activeSelf)
                {
                    schoolListNode.gameObject.SetActive(true);
                }
                //从学校群中搜索学校
                for (int i = 0; i < SchoolNameBtns.Count; i++)
                {
                    // Escaping turns the input into a literal, case-sensitive substring search.
                    // Typing "Tech" shows "City Tech" but not "city tech", and "a.b" matches only
                    // a real dot.
                    Regex reg = new Regex(Regex.Escape(inputschool.text));
                    if (reg.Match(SchoolNameBtns[i].name).Success)
                    {
                        SchoolNameBtns[i].SetActive(true);
                    }
                    else
                    {
                        SchoolNameBtns[i].SetActive(false);
                    }
                }
            }
            else
            {
                OKBtn.interactable = false;
            }
        }

        private void ClickSchoolListCloseBtn()
        {
            schoolListNode.gameObject.SetActive(false);
        }

        /// <summary>
        /// 通过学校名称获取学校网址
        /// </summary>
        private void OnClickOKBtn()
        {
            // Requires the list to have loaded; a press before that only shows the hint.
            // Only an exact, case-sensitive name match proceeds.
            if (schoolInfo != null && schoolInfo.schoolInfos != null)
            foreach (SchoolInfo item in schoolInfo.schoolInfos)
            {
                if (inputschool.text == item.schoolName)
                {
                    // Saved so that AutoLogin finds the id the next time the list loads.
                    PlayerPrefs.SetString("schoolName", item.schoolName);
                    PlayerPrefs.SetInt("schoolId", item.schoolId);
                    SchoolInfoArray.CurrentSchoolInfo = item;
                    HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.登录账号Panel);
                    return;
                }
            }
            // An empty string leaves the hint's current text unchanged and only shows the hint.
            OpenHint("");
        }

        /// <summary>
        /// 检验是否已保存学校
        /// </summary>
        private bool AutoLogin()
        {
            // GetInt returns 0 for a missing key, so 0 means no school has been saved. If the
            // saved id is not in the new list, the method returns false and the panel stays open.
            int schoolId = PlayerPrefs.GetInt("schoolId");

            if (schoolId != 0)
            {
                foreach (var school in schoolInfo.schoolInfos)
                {
                    if (school.schoolId == schoolId)
                    {
                        SchoolInfoArray.CurrentSchoolInfo = school;
                        HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.登录账号Panel);
                        return true;
                    }
                }
            }
            return false;
        }

        private void OpenHint(string str)
        {
            HintBtn.gameObject.SetActive(true);
            if (!string.IsNullOrEmpty(str))
            {
                HintText.text = str;
            }
        }

        private void ClickHintBtn()
        {
            HintBtn.gameObject.SetActive(false);
        }
    }
}
