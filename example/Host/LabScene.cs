using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ExampleHost
{
    /// <summary>The lab app's scene as its host lays it out, and what the school choice shows.</summary>
    public static class LabScene
    {
        /// <summary>A Canvas with the NormalNode the lab panels open under.</summary>
        public static GameObject LayOut()
        {
            var canvas = new GameObject("Canvas", typeof(RectTransform));
            new GameObject("NormalNode", typeof(RectTransform)).transform.SetParent(canvas.transform, false);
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
    }
}
