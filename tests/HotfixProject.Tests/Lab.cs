using System;
using System.Collections.Generic;
using System.Reflection;
using ExampleHost;
using HotFixProject;
using HotFixProject.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace HotfixTests
{
    /// <summary>The lab app started as its host starts it, over a platform serving sample schools and accounts.</summary>
    public static class Lab
    {
        public static readonly LabPlatform.School Riverside = new LabPlatform.School { schoolName = "Riverside College", schoolId = 7, schoolDomain = "http://localhost:8001" };
        public static readonly LabPlatform.School Hillside = new LabPlatform.School { schoolName = "Hillside Institute", schoolId = 9, schoolDomain = "http://127.0.0.1:8002" };

        public static readonly LabPlatform.Account Student = new LabPlatform.Account { password = "pw1", user = new LabPlatform.User { loginID = "s1001", id = 41, name = "Li Lei" } };
        public static readonly LabPlatform.Account IlabStudent = new LabPlatform.Account { password = "pw2", thirdParty = "ilab", user = new LabPlatform.User { loginID = "i2002", id = 42, name = "Han Meimei" } };
        public static readonly LabPlatform.Account TestAccount = new LabPlatform.Account { password = "demo", user = new LabPlatform.User { loginID = "6010011", id = 1, name = "Test" } };

        /// <summary>The sample catalogue, made afresh for each test: by category (type1) and sub-type (type2); L02 is an exam lab
        /// in test state, L01 and L03 (locked) are recommended, L05 carries a warning; packages of 10 and 5 MB.</summary>
        public static LabPlatform.Lab[] Labs()
        {
            return new[]
            {
                new LabPlatform.Lab { scan = "L01", cName = "Simple Pendulum", cjd = "力学", cNote = "Time the swings to find g.", type1 = "物理类", type2 = "力学", recommend = true, length = 10485760 },
                new LabPlatform.Lab { scan = "L02", cName = "Convex Lens", cjd = "光学", type1 = "物理类", type2 = "光学", exam = true, labStatus = 1, length = 5242880 },
                new LabPlatform.Lab { scan = "L03", cName = "Acid-Base Titration", cjd = "分析化学", type1 = "化学类", type2 = "分析化学", recommend = true, labStatus = 2, length = 5242880 },
                new LabPlatform.Lab { scan = "L04", cName = "Flame Test", cjd = "无机化学", type1 = "化学类", type2 = "无机化学", length = 5242880 },
                new LabPlatform.Lab { scan = "L05", cName = "Water Electrolysis", cjd = "无机化学", type1 = "化学类", type2 = "无机化学", labStatus = 3, length = 5242880 },
                new LabPlatform.Lab { scan = "L06", cName = "Onion Cells", cjd = "细胞", type1 = "生物类", type2 = "细胞", length = 5242880 },
            };
        }

        public static readonly LabPlatform.Exam Midterm = new LabPlatform.Exam { paperId = "P7", c_name = "Optics Midterm", c_summary = "Lenses and pendulums.", experMaxTimes = 3, status = "2", labs = new[] { "L01", "L02" } };

        public static GameObject Canvas;

        /// <summary>
        /// A clean host and a fresh load of the DLL; the platform serves the school list (unless told not to) and the login;
        /// `before` runs then (saved PlayerPrefs...); the host lays out its Canvas, registers the panels and starts the UI.
        /// </summary>
        public static void Start(Action before = null, bool serveSchools = true)
        {
            Frames.Reset();
            typeof(HotUIPanelManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            LoginPanel.OnLoginSucceed = null;
            if (serveSchools)
                LabPlatform.ServeSchools(Riverside, Hillside);
            LabPlatform.ServeLogin(Student, IlabStudent, TestAccount);
            before?.Invoke();
            Canvas = LabScene.LayOut();
            AttributeManager.InstanceUIPlaneAttribute();
            HotUIPanelManager.Init();
        }

        /// <summary>Started, the school list loaded, Riverside typed and confirmed: the login panel is shown.</summary>
        public static void ChooseRiverside(Action before = null)
        {
            Start(before);
            Frames.Run();
            Get<InputField>("选择学校Panel", "选择院校背景/院校输入框").text = Riverside.schoolName;
            Get<Button>("选择学校Panel", "选择院校背景/确定Btn").onClick.Invoke();
        }

        /// <summary>Types the account and password and presses the login button.</summary>
        public static void LogIn(string id, string password)
        {
            Get<InputField>("登录账号Panel", "登录背景/账号Input").text = id;
            Get<InputField>("登录账号Panel", "登录背景/密码Input").text = password;
            Get<Button>("登录账号Panel", "登录背景/登录Btn").onClick.Invoke();
        }

        /// <summary>
        /// The platform serves the sample catalogue (or the labs given) and the exam; `before` runs; Riverside is chosen and the
        /// account logs in: the hall shows the loaded catalogue.
        /// </summary>
        public static void EnterHall(Action before = null, string id = "s1001", string password = "pw1", LabPlatform.Lab[] labs = null)
        {
            ChooseRiverside(() =>
            {
                LabPlatform.ServeLabs(labs ?? Labs());
                LabPlatform.ServeExams(Midterm);
                before?.Invoke();
            });
            LogIn(id, password);
            Frames.Run(2);
        }

        /// <summary>Presses a lab's card in the hall, and waits for the detail page's state check and its hint to close.</summary>
        public static void OpenLab(string scan)
        {
            Click("实验大厅Panel", "大厅资源/推荐/实验集合/" + scan);
            Frames.Run(2);
        }

        /// <summary>In `before`: a panel's prefab, to give it what the real one holds.</summary>
        public static Transform Prefab(string panel)
        {
            return Config.UIassetBundle.LoadAsset<GameObject>(panel).transform;
        }

        /// <summary>In `before`: the panel's prefab at the screen's size (drags are measured against it).</summary>
        public static void ScreenSized(string panel)
        {
            ((RectTransform)Prefab(panel)).sizeDelta = new Vector2(1080, 1920);
        }

        /// <summary>In `before`: buttons of these names under a node of the panel's prefab.</summary>
        public static void Buttons(string panel, string node, params string[] names)
        {
            foreach (var name in names)
                Prefab(panel).Find(node + "/" + name).GetComponent<Button>();
        }

        /// <summary>A drag on the panel with the mouse moved along the axis, then released.</summary>
        public static void Drag(string panel, string axis, float by)
        {
            Input.SetAxis(axis, by);
            var drag = Panel(panel).GetComponent<EventSystemsHotFix>();
            drag.OnDrag(new PointerEventData());
            drag.OnEndDrag(new PointerEventData());
        }

        public static void Click(string panel, string path)
        {
            Get<Button>(panel, path).onClick.Invoke();
        }

        /// <summary>The names of the shown children of a node, the template (a row or item the panel copies) left out.</summary>
        public static string[] ShownChildren(string panel, string path, string template)
        {
            var names = new List<string>();
            foreach (Transform child in Panel(panel).Find(path))
                if (child.name != template && child.gameObject.activeSelf)
                    names.Add(child.name);
            return names.ToArray();
        }

        /// <summary>The panel drawn on top (the last shown one under NormalNode).</summary>
        public static string Top()
        {
            string top = null;
            foreach (Transform panel in Canvas.transform.Find("NormalNode"))
                if (panel.gameObject.activeSelf)
                    top = panel.name;
            return top;
        }

        public static Transform Panel(string name)
        {
            return Canvas.transform.Find("NormalNode/" + name);
        }

        public static T Get<T>(string panel, string path)
        {
            return Panel(panel).Find(path).GetComponent<T>();
        }

        public static bool Shown(string panel)
        {
            return Panel(panel).gameObject.activeInHierarchy;
        }
    }
}
