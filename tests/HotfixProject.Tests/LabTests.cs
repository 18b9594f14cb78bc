/*
 * Drives the hotfix UI through the Lab harness. Lab.Start boots the UI with the school list
 * request outstanding, and Frames.Run advances frames so queued platform replies and timed closes
 * take effect. Lab.Panel, Lab.Get and Lab.Shown look up panels and their children by path.
 * LabPlatform.Received records each outgoing request and HostCalls.Of each call made into the
 * host, so a test checks both the screen and what left it. Every test calls Lab.Start or
 * Lab.ChooseRiverside before touching panels, and a reply shows only after a Frames.Run that
 * follows its request.
 */
using System.Collections.Generic;
using System.Linq;
using HotFixProject.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace HotfixTests
{
    public class LabTests
    {
        /// <summary>
        /// Path, inside the school panel, of the list content whose children are the school
        /// entries, each named by its school name as Find("Riverside College") relies on.
        /// </summary>
        private const string Content = "选择院校背景/院校列表Node/院校列表/Scroll View/Viewport/Content";

        [Fact]
        public void TheStartRegistersEveryPanelAndShowsTheSchoolChoiceUnderNormalNode()
        {
            // Start alone must leave the panels registered, the school panel built and exactly one
            // request sent.
            Lab.Start();

            // ScenesTransitionPanel is fetched by full name from the assembly that defines
            // HotUIPanelBase; all four types must name NormalNode as their parent node.
            foreach (var panel in new[] { typeof(HintPoupPanel), typeof(SelectSchoolPanel), typeof(LoginPanel), typeof(HotUIPanelBase).Assembly.GetType("HotFixProject.UI.ScenesTransitionPanel") })
                Assert.Equal("NormalNode", UIAttribute.GetUIPlaneInfoOfType(panel).parent_Node);
            // The enum-to-type table must map the login entry to LoginPanel.
            Assert.Equal(typeof(LoginPanel), UIAttribute.GetUIPlaneInfoOfUIEnum(HotUIPanelNameEnum.登录账号Panel).type);
            Assert.True(Lab.Shown("选择学校Panel"));
            Assert.IsType<SelectSchoolPanel>(HotUIPanelManager.Instance.GetPanel(HotUIPanelNameEnum.选择学校Panel));
            // Assert.Single fails if Start sent more or fewer than one request, and the one sent
            // must be the school list query.
            Assert.Equal("http://localhost/appSchoolController/queryAppSchoolInfo", Assert.Single(LabPlatform.Received).url);
        }

        [Fact]
        public void TheHostPushesShowsAndClosesPanelsAndHidesTheCanvas()
        {
            Lab.Start();
            // Lets the school list reply land before the panel stack is touched.
            Frames.Run();

            HotUIPanelManager.S_PushPanel((int)HotUIPanelNameEnum.登录账号Panel);
            var login = Lab.Panel("登录账号Panel");
            Assert.True(Lab.Shown("登录账号Panel"));
            // A pushed panel becomes the last sibling of its parent, which Unity UI draws on top
            // of the others.
            Assert.Equal(login.parent.childCount - 1, login.GetSiblingIndex());
            // Pushing a second panel hides the one below it rather than leaving both shown.
            HotUIPanelManager.S_PushPanel((int)HotUIPanelNameEnum.场景过渡Panel);
            Assert.False(Lab.Shown("登录账号Panel"));
            Assert.True(Lab.Shown("场景过渡Panel"));

            HotUIPanelManager.S_ShowPanel("场景过渡Panel");
            Assert.False(Lab.Shown("选择学校Panel"));
            // Closing by name hides the panel that was just shown by name.
            HotUIPanelManager.S_ClosePanel("场景过渡Panel");
            Assert.False(Lab.Shown("场景过渡Panel"));

            // App_ShowPanel takes its arguments as a list, the hint type first and then the text,
            // which for hintBox lands in 提示弹框/Text.
            HotUIPanelManager.App_ShowPanel("提示弹框Panel", new List<object> { HintPoupPanel.HintType.hintBox, "Welcome" });
            Assert.Equal("Welcome", Lab.Get<Text>("提示弹框Panel", "提示弹框/Text").text);

            // Down and Open toggle the active flag of the canvas root itself, not of single
            // panels.
            HotUIPanelManager.S_DownCanvasTransform();
            Assert.False(Lab.Canvas.activeSelf);
            HotUIPanelManager.S_OpenCanvasTransform();
            Assert.True(Lab.Canvas.activeSelf);
        }

        [Fact]
        public void EscapeInTheHallScenePopsThePanelStackThenAsksToQuit()
        {
            Lab.Start();
            HotUIPanelManager.S_PushPanel((int)HotUIPanelNameEnum.登录账号Panel);
            HotUIPanelManager.S_PushPanel((int)HotUIPanelNameEnum.场景过渡Panel);

            // Escape in any scene other than TestAppHall leaves the stack alone.
            InputActionTools.instance.PressEscape("AnotherScene");
            Assert.True(Lab.Shown("场景过渡Panel"));
            // In TestAppHall, Escape pops the top panel and shows the one below it again.
            InputActionTools.instance.PressEscape("TestAppHall");
            Assert.False(Lab.Shown("场景过渡Panel"));
            Assert.True(Lab.Shown("登录账号Panel"));

            // With the transition panel already popped, a second Escape keeps the login panel and
            // opens the confirm box with the quit prompt instead.
            InputActionTools.instance.PressEscape("TestAppHall");
            Assert.True(Lab.Shown("登录账号Panel"));
            Assert.Equal("确认退出慕实？", Lab.Get<Text>("提示弹框Panel", "操作弹框/HintInfo").text);
            // The host quit runs only once the confirm button is pressed, not when the box opens.
            Assert.Empty(HostCalls.Of("Application.Quit"));
            Lab.Get<Button>("提示弹框Panel", "操作弹框/确定Btn").onClick.Invoke();
            Assert.Single(HostCalls.Of("Application.Quit"));

            // The login panel popped back to is on show again, so a new page hides it.
            HotUIPanelManager.S_ShowPanel("场景过渡Panel");
            Assert.False(Lab.Shown("登录账号Panel"));
        }

        [Fact]
        public void ASchoolIsPickedFromThePlatformsListFilteredByTypingAndSaved()
        {
            // The setup action turns off the 提示 child in the loaded school panel asset, so the
            // test can see it switched on later.
            Lab.Start(() => Config.UIassetBundle.LoadAsset<GameObject>("选择学校Panel").transform.Find("提示").gameObject.SetActive(false));
            Frames.Run();
            var content = Lab.Panel("选择学校Panel").Find(Content);
            var input = Lab.Get<InputField>("选择学校Panel", "选择院校背景/院校输入框");
            var ok = Lab.Get<Button>("选择学校Panel", "选择院校背景/确定Btn");

            // The filter matches part of a name: "side Inst" occurs in Hillside Institute but not
            // in Riverside College, so Riverside College is hidden and Hillside Institute kept.
            input.text = "side Inst";
            Assert.False(content.Find("Riverside College").gameObject.activeSelf);
            Assert.True(content.Find("Hillside Institute").gameObject.activeSelf);
            // A typed name that matches no school makes the confirm button show 提示 and open no
            // login panel, which Lab.Panel reports as null.
            input.text = "Nowhere";
            ok.onClick.Invoke();
            Assert.True(Lab.Shown("选择学校Panel/提示"));
            Assert.Null(Lab.Panel("登录账号Panel"));

            // Picking an entry copies its name into the field, overwriting the partial text, and
            // folds the list away.
            input.text = "River";
            content.Find("Riverside College").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("Riverside College", input.text);
            Assert.False(Lab.Shown("选择学校Panel/" + "选择院校背景/院校列表Node"));
            // Confirming a listed school saves its name and id to PlayerPrefs, sets
            // CurrentSchoolInfo to the platform's entry for id 7, and swaps the school panel for
            // the login panel.
            ok.onClick.Invoke();
            Assert.Equal("Riverside College", PlayerPrefs.GetString("schoolName"));
            Assert.Equal(7, PlayerPrefs.GetInt("schoolId"));
            Assert.Equal("http://localhost:8001", SchoolInfoArray.CurrentSchoolInfo.schoolDomain);
            Assert.True(Lab.Shown("登录账号Panel"));
            Assert.False(Lab.Shown("选择学校Panel"));
        }

        [Fact]
        public void AFailedSchoolListRequestShowsItsErrorInTheHintPopUp()
        {
            // The false passed after the setup action makes the school list request fail, so after
            // the next frame its status line appears in the hint box.
            Lab.Start(() => Config.UIassetBundle.LoadAsset<GameObject>("选择学校Panel").transform.Find("提示").gameObject.SetActive(false), false);
            Frames.Run();

            Assert.True(Lab.Shown("提示弹框Panel"));
            Assert.Equal("HTTP/1.1 404 Not Found", Lab.Get<Text>("提示弹框Panel", "提示弹框/Text").text);
            // With no list received, even an exact school name is refused with 提示.
            Lab.Get<InputField>("选择学校Panel", "选择院校背景/院校输入框").text = "Riverside College";
            Lab.Get<Button>("选择学校Panel", "选择院校背景/确定Btn").onClick.Invoke();
            Assert.True(Lab.Shown("选择学校Panel/提示"));
        }

        [Fact]
        public void TheAccountLogsInWithBothFieldsSavesThemAndTellsTheHost()
        {
            Lab.ChooseRiverside();
            int succeeded = 0;
            // OnLoginSucceed is a static hook; the counter proves it fires once for the one
            // successful reply.
            LoginPanel.OnLoginSucceed = () => succeeded++;
            var info = Lab.Get<Text>("登录账号Panel", "登录背景/Info");

            // A blank password sends nothing, so the single recorded request is still the one made
            // before LogIn.
            Lab.LogIn("s1001", "");
            Assert.Single(LabPlatform.Received);
            // A full login first shows the in-progress text, then sends to the chosen school's
            // domain; the URL is cut at '?' so only the endpoint is compared.
            Lab.LogIn("s1001", "pw1");
            Assert.Equal("登陆中。。。", info.text);
            var sent = LabPlatform.Received.Last();
            Assert.Equal("http://localhost:8001/appSchoolController/loginToApp", sent.url.Substring(0, sent.url.IndexOf('?')));
            // The login reply is applied only on this frame.
            Frames.Run();

            Assert.Equal("登陆成功", info.text);
            Assert.Equal(1, succeeded);
            // On success the account and password are saved under their PlayerPrefs keys, the
            // password field is emptied, and the user from the reply becomes CurrentLogininfo.
            Assert.Equal("s1001", PlayerPrefs.GetString("账户"));
            Assert.Equal("pw1", PlayerPrefs.GetString("密码"));
            Assert.Equal("", Lab.Get<InputField>("登录账号Panel", "登录背景/密码Input").text);
            Assert.Equal("Li Lei", LogininfoArray.CurrentLogininfo.user.name);
            Assert.Equal(41, LogininfoArray.CurrentLogininfo.user.id);
            // The host's record data is initialised exactly once, and the hall panel is shown.
            Assert.Single(HostCalls.Of("RecordLabDataManager.InitRecodLabData"));
            Assert.True(Lab.Shown("实验大厅Panel"));
        }

        [Fact]
        public void ASavedSchoolAndAccountLogInByThemselvesOnEntry()
        {
            Lab.Start(() =>
            {
                PlayerPrefs.SetInt("schoolId", 9);
                PlayerPrefs.SetString("账户", "s1001");
                PlayerPrefs.SetString("密码", "pw1");
            });
            // The first frame brings the school list, which turns saved id 9 into Hillside
            // Institute and starts the automatic login; the login reply waits for the second
            // frame.
            Frames.Run();
            Assert.True(Lab.Shown("登录账号Panel"));
            Assert.Equal("Hillside Institute", SchoolInfoArray.CurrentSchoolInfo.schoolName);
            Assert.Equal("自动登陆中。。。", Lab.Get<Text>("登录账号Panel", "登录背景/Info").text);
            Frames.Run();

            Assert.Equal("登陆成功", Lab.Get<Text>("登录账号Panel", "登录背景/Info").text);
            // loginId holds the account that logged in automatically.
            Assert.Equal("s1001", LogininfoArray.loginId);
        }

        [Fact]
        public void ARefusedLoginShowsThePlatformsMessageAndForgetsTheSavedKeys()
        {
            // The saved keys carry a password of "changed" and an empty third-party flag;
            // Frames.Run(2) brings both the school list reply and the refused login reply.
            Lab.Start(() =>
            {
                PlayerPrefs.SetInt("schoolId", 7);
                PlayerPrefs.SetString("账户", "s1001");
                PlayerPrefs.SetString("密码", "changed");
                PlayerPrefs.SetString("第三方登录", "");
            });
            Frames.Run(2);

            Assert.Equal("账号或密码错误", Lab.Get<Text>("登录账号Panel", "登录背景/Info").text);
            // The refusal code lands in CurrentLogininfo, and both saved keys read back as empty,
            // which is also PlayerPrefs' default for a missing string.
            Assert.Equal(1001, LogininfoArray.CurrentLogininfo.code);
            Assert.Equal("", PlayerPrefs.GetString("账户"));
            Assert.Equal("", PlayerPrefs.GetString("密码"));
        }

        [Fact]
        public void TheEyeHidesAndShowsThePasswordAndTheIlabToggleLogsInAnIlabAccount()
        {
            Lab.ChooseRiverside();
            var password = Lab.Get<InputField>("登录账号Panel", "登录背景/密码Input");
            var eye = Lab.Get<Button>("登录账号Panel", "登录背景/密码开关Btn");

            // The first press switches the field to Password and shows the 关 icon instead of 开;
            // the second press restores Standard.
            eye.onClick.Invoke();
            Assert.Equal(InputField.ContentType.Password, password.contentType);
            Assert.False(Lab.Shown("登录账号Panel/登录背景/密码开关Btn/开"));
            Assert.True(Lab.Shown("登录账号Panel/登录背景/密码开关Btn/关"));
            eye.onClick.Invoke();
            Assert.Equal(InputField.ContentType.Standard, password.contentType);
            Assert.True(Lab.Shown("登录账号Panel/登录背景/密码开关Btn/开"));

            // Turning the toggle on relabels the title and the account placeholder for ilab
            // accounts, and the next login carries thirdParty=ilab in its query.
            Lab.Get<Toggle>("登录账号Panel", "登录背景/第三方登录Toggle").isOn = true;
            Assert.Equal("ilab账号密码登录", Lab.Get<Text>("登录账号Panel", "登录背景/Lable").text);
            Assert.Equal("请输入ilab账号", Lab.Get<Text>("登录账号Panel", "登录背景/账号Input/Placeholder").text);
            Lab.LogIn("i2002", "pw2");
            Assert.Equal("ilab", LabPlatform.Received.Last().query["thirdParty"]);
            Frames.Run();
            Assert.Equal("Han Meimei", LogininfoArray.CurrentLogininfo.user.name);
            Assert.Equal("ilab", PlayerPrefs.GetString("第三方登录"));
        }

        [Fact]
        public void TheConfirmBoxRunsOnlyTheActionPressedAndTheToastClosesByItself()
        {
            Lab.Start();
            var calls = new List<string>();
            var manager = HotUIPanelManager.Instance;
            // This confirm box gets its text plus an ok and a cancel action; cancel runs its
            // action at once, but the box stays shown until the next frame.
            manager.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.popupMsgBox, "Delete?", new UnityAction(() => calls.Add("ok 1")), new UnityAction(() => calls.Add("cancel 1")));
            Assert.Equal("Delete?", Lab.Get<Text>("提示弹框Panel", "操作弹框/HintInfo").text);
            Lab.Get<Button>("提示弹框Panel", "操作弹框/取消Btn").onClick.Invoke();
            Assert.True(Lab.Shown("提示弹框Panel"));
            Frames.Run();
            Assert.False(Lab.Shown("提示弹框Panel"));

            // This box has no cancel action, so pressing cancel adds nothing to calls.
            manager.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.popupMsgBox, "Again?", new UnityAction(() => calls.Add("ok 2")));
            Assert.True(Lab.Shown("提示弹框Panel/操作弹框"));
            Lab.Get<Button>("提示弹框Panel", "操作弹框/取消Btn").onClick.Invoke();
            Frames.Run();
            manager.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.popupMsgBox, "Sure?", new UnityAction(() => calls.Add("ok 3")));
            Lab.Get<Button>("提示弹框Panel", "操作弹框/确定Btn").onClick.Invoke();
            // Only the actions of pressed buttons ran: ok 1 and ok 2 never did, and no action
            // carried over from an earlier box.
            Assert.Equal(new[] { "cancel 1", "ok 3" }, calls);
            Frames.Run();

            // A hintBox closes by itself: after one Frames.Run(2, 0.45f) it is still up, and after
            // a second such call it is gone.
            manager.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.hintBox, "Saved");
            Frames.Run(2, 0.45f);
            Assert.True(Lab.Shown("提示弹框Panel"));
            Assert.Equal("Saved", Lab.Get<Text>("提示弹框Panel", "提示弹框/Text").text);
            Frames.Run(2, 0.45f);
            Assert.False(Lab.Shown("提示弹框Panel"));

            // A box opened while a toast's timer runs, or just after a box closed, stays open.
            manager.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.hintBox, "Saved");
            Frames.Run();
            manager.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.popupMsgBox, "Leave?");
            Lab.Get<Button>("提示弹框Panel", "操作弹框/取消Btn").onClick.Invoke();
            manager.ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.popupMsgBox, "Leave now?");
            // The box opened after the cancel press survives the frames that close the earlier
            // toast and box.
            Frames.Run(3, 0.45f);
            Assert.True(Lab.Shown("提示弹框Panel/操作弹框"));
        }

        [Fact]
        public void TheTransitionPanelOpensByNameAndTheTestAccountIsTold()
        {
            Lab.ChooseRiverside();
            // Opening the transition panel by name hides the login panel.
            HotUIPanelManager.S_ShowPanel("场景过渡Panel");
            Assert.True(Lab.Shown("场景过渡Panel"));
            Assert.False(Lab.Shown("登录账号Panel"));

            // IsTestID is a static method without parameters on HotFixProject.LoginInfoTool,
            // reached by reflection and checked after each login's reply.
            var isTestId = typeof(HotUIPanelBase).Assembly.GetType("HotFixProject.LoginInfoTool").GetMethod("IsTestID");
            Lab.LogIn("s1001", "pw1");
            Frames.Run();
            Assert.False((bool)isTestId.Invoke(null, null));
            // The account 6010011 counts as a test account, while s1001 does not.
            Lab.LogIn("6010011", "demo");
            Frames.Run();
            Assert.True((bool)isTestId.Invoke(null, null));
        }
    }
}
