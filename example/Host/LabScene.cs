using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ExampleHost
{
    /// <summary>The lab app's scene as its host lays it out, and what the school choice and the hall show.</summary>
    public static class LabScene
    {
        /// <summary>A Canvas with the NormalNode the lab panels open under, and the scene's event system.</summary>
        public static GameObject LayOut()
        {
            var canvas = new GameObject("Canvas", typeof(RectTransform));
            new GameObject("NormalNode", typeof(RectTransform)).transform.SetParent(canvas.transform, false);
            new GameObject("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
            return canvas;
        }

        /// <summary>The school buttons the school choice shows (the template button left out).</summary>
        public static List<string> ShownSchools()
        {
            var names = new List<string>();
            var content = GameObject.Find("Canvas/NormalNode/选择学校Panel/选择院校背景/院校列表Node/院校列表/Scroll View/Viewport/Content");
            foreach (Transform button in content.transform)
                if (button.name != "学校名称Btn" && button.gameObject.activeSelf)
                    names.Add(button.GetComponent<Text>().text);
            return names;
        }

        /// <summary>The user types the school and confirms it, then types the account and password and logs in.</summary>
        public static void LogIn(string school, string id, string password)
        {
            var panels = GameObject.Find("Canvas/NormalNode").transform;
            panels.Find("选择学校Panel/选择院校背景/院校输入框").GetComponent<InputField>().text = school;
            panels.Find("选择学校Panel/选择院校背景/确定Btn").GetComponent<Button>().onClick.Invoke();
            panels.Find("登录账号Panel/登录背景/账号Input").GetComponent<InputField>().text = id;
            panels.Find("登录账号Panel/登录背景/密码Input").GetComponent<InputField>().text = password;
            panels.Find("登录账号Panel/登录背景/登录Btn").GetComponent<Button>().onClick.Invoke();
        }

        /// <summary>The names of the labs on the hall's cards, in order (the template card left out).</summary>
        public static List<string> HallCards()
        {
            var names = new List<string>();
            var cards = GameObject.Find("Canvas/NormalNode/实验大厅Panel/大厅资源/推荐/实验集合");
            foreach (Transform card in cards.transform)
                if (card.name != "实验Item")
                    names.Add(card.GetComponentInChildren<Text>().text);
            return names;
        }
    }
}
