/*
 * Loads the list of schools from the server into a dropdown, lets the user pick one, and saves the
 * choice before opening the login panel. Init starts the download coroutine and then binds the
 * dropdown and OK handlers. The coroutine resumes only after the request completes, so both
 * handlers are bound by then. The parsed SchoolInfoArray is kept in a field and read again by the
 * OK handler. If a school id saved in PlayerPrefs still appears in the downloaded list, the login
 * panel is pushed without waiting for a choice.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace HotFixProject.UI
{
    [UI(HotUIPanelNameEnum.ChooseSchool, typeof(GetSchoolInfoUI), "NormalNode")]
    public class GetSchoolInfoUI : HotUIPanelBase
    {
        /// <summary>
        /// 学校信息列表
        /// </summary>
        SchoolInfoArray schoolInfo;
        /// <summary>
        /// 学校按钮列表
        /// </summary>
        List<Dropdown.OptionData> optionDatas = new List<Dropdown.OptionData>();
        List<Button> schoolItemBtns = new List<Button>();

        /*UI控件*/
        [UIComponentPath("OKBtn")]
        Button OkBtn;
        [UIComponentPath("SchoolList/DorpList/Scroll View/Viewport/Content/Item")]
        Button BtnItem;
        [UIComponentPath("ChooseSchool")]
        Dropdown ChooseSchool;


        public override void Init()
        {
            this.uIPlaneType = HotUIPanelType.ReverseChange;
            this.isLoadUI = true;
            base.Init();
            CheckMode();
            // Resets position, scale and size offset of the panel root, so its placement comes
            // only from its parent and anchors.
            goTransform.transform.localPosition = Vector3.zero;
            goTransform.transform.localScale = Vector3.one;
            goTransform.transform.GetComponent<RectTransform>().sizeDelta = Vector2.zero;


            /*事件绑定*/
            ChooseSchool.onValueChanged.AddListener(OnChooseSchool);
            OkBtn.onClick.AddListener(OnClickOKBtn);
        }
        public override void OnEnter()
        {
            base.OnEnter();
        }
        /// <summary>
        /// 切换到生产模式
        /// </summary>
        private void CheckMode()
        {
            IEnumeratorTool.StartCoroutine(IGetAllSchoolInfo(Config.severip + "/appSchoolController/queryAppSchoolInfo"));//生产服
        }


        /// <summary>
        /// 获取学校信息列表
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public IEnumerator IGetAllSchoolInfo(string url)
        {

            UnityWebRequest unityweb = UnityWebRequest.Get(url);
            yield return unityweb.SendWebRequest();
            Debug.Log(unityweb.downloadHandler.text);
            // Parsing and list-building run only when the request finished without an error;
            // otherwise only the error text is logged and the dropdown keeps its existing options.
            if (unityweb.isDone && unityweb.error == null)
            {
                try
                {
                    schoolInfo = JsonMapper.ToObject<SchoolInfoArray>(unityweb.downloadHandler.text);


                }
                catch (System.Exception)
                {
                    BDebug.Log("获取学校信息,json转换时出错!");
                }
                foreach (var item in schoolInfo.schoolInfos)
                {
                    optionDatas.Add(new Dropdown.OptionData(item.schoolName));
                }
                // Options are appended after any the dropdown already holds, in the order the
                // server returned them.
                ChooseSchool.AddOptions(optionDatas);

                //如果本地存起来的学校id和请求到的匹配时进入登录界面（防止以及更换时出现问题）
                int currentSchoolId = PlayerPrefs.GetInt("schoolId");
                // PlayerPrefs.GetInt returns 0 for a missing key, so 0 means no school was saved
                // yet.
                if (currentSchoolId != 0)
                {
                    foreach (var item in schoolInfo.schoolInfos)
                    {
                        if (item.schoolId == currentSchoolId)
                        {
                            SchoolInfoArray.CurrentSchoolInfo = item;
                            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.Login);
                        }
                    }
                }
            }
            else
            {
                BDebug.Log(unityweb.error);
            }
        }

        /// <summary>
        /// 学校切换
        /// </summary>
        /// <param name="i"></param>
        private void OnChooseSchool(int i)
        {
            // Index 0 counts as no selection, so OK is enabled only for indices above 0; for
            // example, value 2 enables it and value 0 disables it.
            if (ChooseSchool.value != 0)
            {
                OkBtn.interactable = true;
            }
            else
            {
                OkBtn.interactable = false;
            }
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        public void OnClickOKBtn()
        {
            //选中的学校保存到数据中
            foreach (SchoolInfo item in schoolInfo.schoolInfos)
            {
                // Matching is by display text; if several schools share the chosen name, each
                // match overwrites the saved values, so the last one in the list wins.
                if (ChooseSchool.options[ChooseSchool.value].text == item.schoolName)
                {
                    PlayerPrefs.SetString("schoolName", item.schoolName);
                    PlayerPrefs.SetInt("schoolId", item.schoolId);
                    SchoolInfoArray.CurrentSchoolInfo = item;
                }
            }

            // Login is pushed whether or not an entry matched.
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.Login);
        }
    }

}
