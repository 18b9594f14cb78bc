using System;
using System.Reflection;
using ExampleHost;
using HotFixProject;
using HotFixProject.UI;
using UnityEngine;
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
        public static void ChooseRiverside()
        {
            Start();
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
