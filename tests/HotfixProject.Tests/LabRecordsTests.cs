/*
 * Drives the personal centre, the screens it opens and the older school, login and hall screens
 * through the Lab helpers. Each test clicks controls by their hierarchy path and advances frames
 * with Frames.Run. It then asserts on shown text, which panel is on top (Lab.Top), PlayerPrefs,
 * the static RecordLabDataManager lists, and what LabPlatform received or saved. Most tests begin
 * with OpenCentre, which logs in through Lab.EnterHall, runs hall-side setup and then opens the
 * centre. Profile tests go through OpenProfile, which also serves a login for the account they
 * build. Visible list changes are asserted straight after a click, while platform saves and
 * replies are asserted only after Frames.Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using belnelorLib.Tool;
using HotFixProject.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace HotfixTests
{
    /// <summary>The personal centre and what it leads to (records, profile, help), and the older screens the host opens.</summary>
    public class LabRecordsTests
    {
        /// <summary>
        /// Panel key of the personal centre, used both for Lab lookups and when comparing against
        /// Lab.Top.
        /// </summary>
        private const string Centre = "我的主界面Panel";
        private const string Detail = "实验详情Panel";
        /// <summary>
        /// Row container shared by the recent, favourite, download and exam panels; tests append
        /// "/" plus a scan to reach one row.
        /// </summary>
        private const string Rows = "详情/bg/ListContainer/List";

        /// <summary>
        /// Reads the text of the UI Text component at path inside panel.
        /// </summary>
        private static string Text(string panel, string path)
        {
            return Lab.Get<Text>(panel, path).text;
        }

        /// <summary>Logged in with the platform keeping posted records, `inHall` run in the hall, then the personal centre opened
        /// from the hall (its three recent-lab slots given to the prefab).</summary>
        private static void OpenCentre(Action before = null, Action inHall = null, string id = "s1001", string password = "pw1")
        {
            // Setup that has to exist before the hall is entered goes in the callback handed to
            // EnterHall. `before` runs last inside it, after records are served, so a test can add
            // platform responses on top.
            Lab.EnterHall(() =>
            {
                // Three slots, matching the three newest labs the first test expects the centre to
                // show.
                for (int i = 0; i < 3; i++)
                    Lab.Prefab(Centre).Find("详情/实验记录/有记录/记录" + i);
                // Makes the platform keep posted record lists; tests read them back through
                // LabPlatform.SavedRecords.
                LabPlatform.ServeRecords();
                before?.Invoke();
            }, id, password);
            // inHall runs after login and before the centre is opened, so records added or labs
            // started here are already present when the centre builds its list.
            inHall?.Invoke();
            Lab.Click("实验大厅Panel", "底部菜单/我的Btn");
        }

        /// <summary>Records the host keeps from earlier sessions, oldest first.</summary>
        private static void Recorded(RecordLabType type, params string[] scans)
        {
            // Each scan becomes a RecordLabData for the lab item found by that scan, added in
            // argument order. For example, Recorded(History, "L01", "L04", "L06") adds L01 first,
            // so the recent list later shows L06, L04, L01, newest first.
            foreach (var scan in scans)
                RecordLabDataManager.AddRecordLabs(new RecordLabData(LabItemControl.GetLabItem(scan)), type);
        }

        /// <summary>Turns one tab of a record list on and the others off, as their toggle group does.</summary>
        private static void Tab(string panel, string group, string tab)
        {
            // Iterating a Transform walks its direct children. Every sibling except tab is
            // switched off before tab is switched on, so exactly one toggle ends up on.
            foreach (Transform t in Lab.Panel(panel).Find(group))
                if (t.name != tab)
                    t.GetComponent<Toggle>().isOn = false;
            Lab.Get<Toggle>(panel, group + "/" + tab).isOn = true;
        }

        /// <summary>
        /// Closes a panel through its back button.
        /// </summary>
        private static void Back(string panel)
        {
            Lab.Click(panel, "TopBg/返回Btn");
            // One frame after the click, because callers check Lab.Top straight afterwards.
            Frames.Run();
        }

        /// <summary>
        /// Traces the recent order. History gets L06, L05, L04 in that order, then L01 is started
        /// from its detail page. The newest three are therefore L01, L04, L05, and L06, the oldest,
        /// drops out.
        /// </summary>
        [Fact]
        public void TheCentreShowsTheUserAndThreeNewestLabsEachOpeningItsLabAndItsButtonsOpenTheirScreensAndPages()
        {
            // L01 is put in LocalLabs during login setup, before it is opened and started in the
            // hall.
            OpenCentre(() => LabItemControl.LocalLabs["L01"] = 1, () =>
            {
                Recorded(RecordLabType.History, "L06", "L05", "L04");
                Lab.OpenLab("L01");
                Lab.Click(Detail, "详情/开始实验区域/开始实验Btn");
                Frames.Run(2, 0.5f);
                Back(Detail);
            });

            Assert.Equal("Li Lei", Text(Centre, "详情/个人信息Bg/UserName"));
            Assert.Equal(new[] { "L01", "L04", "L05" }, Lab.ShownChildren(Centre, "详情/实验记录/有记录", null));
            Assert.Equal("Simple Pendulum", Text(Centre, "详情/实验记录/有记录/L01/实验名称"));
            // A recent slot in the centre opens the detail page of its own lab, not of the first
            // slot.
            Lab.Click(Centre, "详情/实验记录/有记录/L04");
            Frames.Run(2);
            Assert.Equal("Flame Test", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
            Back(Detail);

            // Maps each centre control path to the panel it should bring to the top. Each panel is
            // opened and closed in turn, and the centre must be on top again after every Back.
            var screens = new Dictionary<string, string>
            {
                { "详情/个人信息Bg", "个人信息Panel" }, { "详情/实验记录/最近Btn", "最近实验Panel" }, { "详情/操作区/我的下载Btn", "实验下载Panel" },
                { "详情/操作区/我的考试Btn", "我的考试Panel" }, { "详情/操作区/我的收藏Btn", "我的收藏Panel" }, { "详情/操作区/帮助与反馈Btn", "帮助与反馈Panel" },
            };
            foreach (var button in screens)
            {
                Lab.Click(Centre, button.Key);
                Assert.Equal(button.Value, Lab.Top());
                Back(button.Value);
                Assert.Equal(Centre, Lab.Top());
            }
            // Terms and privacy do not push panels here; they go to the host as OpenWebView calls.
            // The first argument of each call is checked in click order. The iOS test account
            // below gets panels instead.
            Lab.Click(Centre, "详情/操作区/使用条款Btn");
            Lab.Click(Centre, "详情/操作区/隐私政策Btn");
            Assert.Equal(new[] { "http://localhost/mooexp/rules/index.html", "http://localhost/mooexp/privacy/index.html" },
                HostCalls.Of("UniWebViewTools.OpenWebView").Select(a => a[0]));
        }

        /// <summary>An account made for one test (the platform may change it).</summary>
        private static LabPlatform.Account Account()
        {
            return new LabPlatform.Account
            {
                password = "pw3",
                user = new LabPlatform.User { loginID = "s3003", id = 43, name = "Wang Fang", zhuanName = "Physics", banName = "Class 2", zwName = "Monitor", tel = "13800000000" },
            };
        }

        /// <summary>The account logs in and opens its profile from the personal centre.</summary>
        private static void OpenProfile(LabPlatform.Account account, Action before)
        {
            // The login for this account is served inside the hall setup, and the same id and
            // password are then used to log in. `before` follows ServeLogin so it can serve a
            // profile or account closing for that account.
            OpenCentre(() =>
            {
                LabPlatform.ServeLogin(account);
                before();
            }, null, account.user.loginID, account.password);
            Lab.Click(Centre, "详情/个人信息Bg");
        }

        /// <summary>
        /// Walks the edit flow. A too-short phone shows the format tip and puts back the stored
        /// number. A rejected mail resets to 无. Two accepted values are then posted on 完成, and a
        /// later post with no profile served fails.
        /// </summary>
        [Fact]
        public void TheProfileShowsTheUserRefusesABadPhoneOrMailAndPostsAGoodChange()
        {
            const string Profile = "个人信息Panel";
            var me = Account();
            OpenProfile(me, () => LabPlatform.ServeProfile(me));
            Assert.Equal("Wang Fang", Text(Profile, "详情/个人信息Bg/UserName"));
            Assert.Equal("Riverside College", Text(Profile, "详情/操作区/学校/InfoText"));
            Assert.Equal("Class 2", Text(Profile, "详情/操作区/班级/InfoText"));
            Assert.Equal("43", Text(Profile, "详情/操作区/ID/InfoText"));
            // Account() sets no mail, so the profile shows 无.
            Assert.Equal("无", Text(Profile, "详情/操作区/邮箱/InfoText"));
            var phone = Lab.Get<InputField>(Profile, "详情/操作区/电话/InputField");
            var mail = Lab.Get<InputField>(Profile, "详情/操作区/邮箱/InputField");

            Lab.Click(Profile, "TopBg/编辑Btn");
            phone.text = "1380000";
            // Setting InputField.text from code does not raise onEndEdit in Unity, so the test
            // invokes it to run the check the panel hooks there.
            phone.onEndEdit.Invoke(phone.text);
            Assert.Equal("格式错误，请重新输入", Text(Profile, "提示/Text"));
            Assert.Equal("13800000000", phone.text);
            mail.text = "wang@school";
            mail.onEndEdit.Invoke(mail.text);
            Assert.Equal("无", mail.text);
            phone.text = "13912345678";
            phone.onEndEdit.Invoke(phone.text);
            mail.text = "wang@school.edu";
            mail.onEndEdit.Invoke(mail.text);
            Lab.Click(Profile, "TopBg/完成Btn");
            Frames.Run();

            // The new values reaching the account object shows they were posted to the platform,
            // not only shown.
            Assert.Equal("修改成功", Text(Profile, "提示/Text"));
            Assert.Equal("13912345678", Text(Profile, "详情/操作区/电话/InfoText"));
            Assert.Equal("wang@school.edu", me.user.mail);
            Assert.Equal("13912345678", me.user.tel);
            Back(Profile);
            // Reopening the profile must show the saved values.
            Lab.Click(Centre, "详情/个人信息Bg");
            Assert.Equal("13912345678", Text(Profile, "详情/操作区/电话/InfoText"));
            Assert.Equal("wang@school.edu", Text(Profile, "详情/操作区/邮箱/InfoText"));

            // With no account served, the next save is expected to fail. The shown phone stays at
            // the last saved value, not the one typed.
            LabPlatform.ServeProfile();
            Lab.Click(Profile, "TopBg/编辑Btn");
            phone.text = "13700000000";
            phone.onEndEdit.Invoke(phone.text);
            Lab.Click(Profile, "TopBg/完成Btn");
            Frames.Run();
            Assert.Equal("修改失败，请联系管理员修改", Text(Profile, "提示/Text"));
            Assert.Equal("13912345678", Text(Profile, "详情/操作区/电话/InfoText"));
        }

        [Fact]
        public void LoggingOutAfterTheConfirmForgetsTheSchoolAccountAndRecordsAndReturnsToTheSchoolChoice()
        {
            const string Profile = "个人信息Panel";
            OpenProfile(Lab.Student, () => { });
            // The record is added after the profile opens, so the empty list checked below comes
            // from logging out.
            Recorded(RecordLabType.Collect, "L01");
            Assert.Equal("s1001", PlayerPrefs.GetString("账户"));

            Lab.Click(Profile, "详情/退出登录Bth");
            Assert.Equal("退出登录将返回选择学校界面重新登录，是否退出登录？", Text(Profile, "Mask/Bg/提示"));
            Lab.Click(Profile, "Mask/Bg/确定");
            Frames.Run();

            Assert.Equal("选择学校Panel", Lab.Top());
            // The centre panel is gone, not just hidden.
            Assert.Null(Lab.Panel(Centre));
            Assert.Empty(RecordLabDataManager.recordLabDataArrayList.recordLabDataArrays);
            // GetString returns "" and GetInt returns 0 for a missing key, so these checks hold
            // whether the keys were deleted or overwritten.
            foreach (var key in new[] { "schoolName", "账户", "密码" })
                Assert.Equal("", PlayerPrefs.GetString(key));
            Assert.Equal(0, PlayerPrefs.GetInt("schoolId"));
        }

        [Fact]
        public void ClosingTheAccountTellsThePlatformAfterTheSecondConfirmThenLogsOut()
        {
            const string Profile = "个人信息Panel";
            var me = Account();
            OpenProfile(me, () => LabPlatform.ServeAccountClosing(me));

            Lab.Click(Profile, "详情/注销账号Bth");
            Assert.Equal("确认注销账户？注销账户将丢失所有成绩信息，请谨慎操作！", Text(Profile, "Mask/Bg/提示"));
            Lab.Click(Profile, "Mask/Bg/确定");
            Assert.Equal("真的要注销账户？", Text(Profile, "Mask/Bg/提示"));
            // Still valid after the first confirm, so nothing is closed until the second confirm.
            Assert.True(me.valid);
            Lab.Click(Profile, "Mask/Bg/确定");
            // The request leaves on the click itself and carries the id set in Account().
            // Frames.Run(2) then lets its reply invalidate the account and log out.
            Assert.Equal("43", LabPlatform.Received.Last().form["id"]);
            Frames.Run(2);

            Assert.False(me.valid);
            Assert.Equal("选择学校Panel", Lab.Top());
            Assert.Equal("", PlayerPrefs.GetString("账户"));
        }

        /// <summary>
        /// History holds L01, L04, L06 and 练习 holds L05. The 实验 tab lists history newest first and
        /// the 学习 tab lists the 练习 record. Deletion then keeps only L04 in history and leaves the
        /// 练习 list as it was.
        /// </summary>
        [Fact]
        public void RecentLabsShowByTabSearchByNameAndDeleteTheSelectedRecordsThenARowOpensItsLab()
        {
            const string Recent = "最近实验Panel";
            OpenCentre(inHall: () =>
            {
                Recorded(RecordLabType.History, "L01", "L04", "L06");
                Recorded(RecordLabType.练习, "L05");
            });
            Lab.Click(Centre, "详情/实验记录/最近Btn");
            Assert.Equal(new[] { "L06", "L04", "L01" }, Lab.ShownChildren(Recent, Rows, "item"));
            Assert.Equal("细胞", Text(Recent, Rows + "/L06/实验信息/实验分类/Text"));
            Tab(Recent, "详情/实验类型", "学习");
            Assert.Equal(new[] { "L05" }, Lab.ShownChildren(Recent, Rows, "item"));
            Tab(Recent, "详情/实验类型", "实验");

            var search = Lab.Get<InputField>(Recent, "详情/bg/Search/InputField");
            // "Fl" leaves only L04, the lab whose name is checked as the flame test elsewhere.
            search.onEndEdit.Invoke("Fl");
            Assert.Equal(new[] { "L04" }, Lab.ShownChildren(Recent, Rows, "item"));
            // An empty search shows all three rows again.
            search.onEndEdit.Invoke("");
            Assert.Equal(3, Lab.ShownChildren(Recent, Rows, "item").Length);

            Lab.Click(Recent, "TopBg/编辑Btn");
            Lab.Click(Recent, "底部菜单/全选");
            Assert.Equal("全不选", Text(Recent, "底部菜单/全选/Label"));
            // In edit mode a row click toggles its selection instead of opening the lab. With one
            // row off, the select-all label goes back to 全选.
            Lab.Click(Recent, Rows + "/L04");
            Assert.Equal("全选", Text(Recent, "底部菜单/全选/Label"));
            Lab.Click(Recent, "底部菜单/Button");
            Lab.Click(Recent, "Mask/Bg/确定");
            Assert.Equal("删除成功", Text(Recent, "提示/Text"));
            // The rows change as soon as the delete is confirmed, while the saved lists are
            // checked only after a frame.
            Assert.Equal(new[] { "L04" }, Lab.ShownChildren(Recent, Rows, "item"));
            Frames.Run();
            Assert.Equal(new[] { "L04" }, LabPlatform.SavedRecords[41][(int)RecordLabType.History]);
            Assert.Equal(new[] { "L05" }, LabPlatform.SavedRecords[41][(int)RecordLabType.练习]);

            // After the delete, a row click opens that lab's detail page.
            Lab.Click(Recent, Rows + "/L04");
            Frames.Run(2);
            Assert.Equal("Flame Test", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
        }

        [Fact]
        public void ADownloadAFavouriteAndAStartMadeOnTheDetailPageShowInTheirListsAndDeletingTheDownloadRemovesThePackage()
        {
            OpenCentre(inHall: () =>
            {
                Lab.OpenLab("L01");
                Lab.Click(Detail, "TopBg/顶部功能按键/下载Btn");
                // Enough frames pass for the download to reach the download list checked below.
                Frames.Run(6, 1f);
                Lab.Click(Detail, "TopBg/顶部功能按键/收藏Btn");
                Lab.Click(Detail, "详情/开始实验区域/开始实验Btn");
                Frames.Run(2, 0.5f);
                Back(Detail);
            });
            var lists = new Dictionary<string, string> { { "详情/实验记录/最近Btn", "最近实验Panel" }, { "详情/操作区/我的收藏Btn", "我的收藏Panel" }, { "详情/操作区/我的下载Btn", "实验下载Panel" } };
            foreach (var list in lists)
            {
                Lab.Click(Centre, list.Key);
                Assert.Equal(new[] { "L01" }, Lab.ShownChildren(list.Value, Rows, "item"));
                // A list left in edit mode opens again with 编辑 shown.
                Lab.Click(list.Value, "TopBg/编辑Btn");
                Back(list.Value);
                Lab.Click(Centre, list.Key);
                Assert.True(Lab.Shown(list.Value + "/TopBg/编辑Btn"));
                // The download panel stays open after the loop for the delete that follows.
                if (list.Value != "实验下载Panel")
                    Back(list.Value);
            }

            Lab.Click("实验下载Panel", "TopBg/编辑Btn");
            Lab.Click("实验下载Panel", "底部菜单/全选");
            Lab.Click("实验下载Panel", "底部菜单/Button");
            Lab.Click("实验下载Panel", "Mask/Bg/确定");
            // Deleting the download empties the list, drops L01 from LocalLabs and resets its
            // state at once.
            Assert.True(Lab.Shown("实验下载Panel/详情/暂无实验"));
            Assert.False(LabItemControl.LocalLabs.ContainsKey("L01"));
            Assert.Equal(LabItem.LabItemState.None, LabItemControl.GetLabItem("L01")._LabItemState);
            Frames.Run();
            // The posted download list is empty while the favourite list still holds L01, so
            // deleting a download leaves the favourite alone.
            Assert.Empty(LabPlatform.SavedRecords[41][(int)RecordLabType.Downloaded]);
            Assert.Equal(new[] { "L01" }, LabPlatform.SavedRecords[41][(int)RecordLabType.Collect]);
        }

        /// <summary>
        /// 收藏实验 records show under the default tab, 已考 is empty and 考试记录 records show under 过期. A
        /// search made while on 过期 keeps filtering that tab.
        /// </summary>
        [Fact]
        public void ExamRecordsShowUnderTheirTabsAndSearchStaysOnTheTabShown()
        {
            const string Exams = "我的考试Panel";
            OpenCentre(inHall: () =>
            {
                Recorded(RecordLabType.收藏实验, "L02");
                Recorded(RecordLabType.考试记录, "L01", "L06");
                // GetRecordLabDatas hands back the live list, since changing endTime on its first
                // entry shows up in the panel. The time text is the record's start, a dash, then
                // this endTime.
                RecordLabDataManager.GetRecordLabDatas(RecordLabType.收藏实验)[0].endTime = "2024-01-01 14:00";
            });
            Lab.Click(Centre, "详情/操作区/我的考试Btn");
            Assert.Equal(new[] { "L02" }, Lab.ShownChildren(Exams, Rows, "item"));
            Assert.Equal("2024-01-01 12:00-2024-01-01 14:00", Text(Exams, Rows + "/L02/实验信息/实验时间/Text"));
            Tab(Exams, "详情/考试类型", "已考");
            Assert.True(Lab.Shown(Exams + "/详情/暂无实验"));
            Tab(Exams, "详情/考试类型", "过期");
            Assert.Equal(new[] { "L06", "L01" }, Lab.ShownChildren(Exams, Rows, "item"));

            var search = Lab.Get<InputField>(Exams, "详情/bg/Search/InputField");
            search.onEndEdit.Invoke("Onion");
            // The second search replaces the first; only L01, the pendulum lab, stays, still under
            // 过期.
            search.onEndEdit.Invoke("Pendulum");
            Assert.Equal(new[] { "L01" }, Lab.ShownChildren(Exams, Rows, "item"));
        }

        /// <summary>
        /// Everything is selected and then left with Back. On the next visit only L01 is selected,
        /// and deleting must remove just L01, so the earlier selection does not carry over.
        /// </summary>
        [Fact]
        public void DownloadsSelectedThenLeftAreNotDeletedWithTheNextVisitsSelection()
        {
            const string Downloads = "实验下载Panel";
            OpenCentre(inHall: () => Recorded(RecordLabType.Downloaded, "L04", "L01"));
            Lab.Click(Centre, "详情/操作区/我的下载Btn");
            Lab.Click(Downloads, "TopBg/编辑Btn");
            Lab.Click(Downloads, "底部菜单/全选");
            Back(Downloads);

            Lab.Click(Centre, "详情/操作区/我的下载Btn");
            Lab.Click(Downloads, "TopBg/编辑Btn");
            Lab.Click(Downloads, Rows + "/L01");
            Lab.Click(Downloads, "底部菜单/Button");
            Lab.Click(Downloads, "Mask/Bg/确定");

            Assert.Equal(new[] { "L04" }, Lab.ShownChildren(Downloads, Rows, "item"));
        }

        [Fact]
        public void RecordsLeftSelectedByDoneAreNotDeletedWithTheNextSelection()
        {
            const string Recent = "最近实验Panel";
            // Three extra labs beyond Lab.Labs() are served during login, so the history holds
            // more records than the list shows.
            var labs = Lab.Labs().Concat(new[] { "L07", "L08", "L09" }.Select(scan => new LabPlatform.Lab { scan = scan, cName = scan, cjd = "细胞", type1 = "生物类", type2 = "细胞" })).ToArray();
            var scans = labs.Select(l => l.scan).ToArray();
            OpenCentre(() => LabPlatform.ServeLabs(labs), () => Recorded(RecordLabType.History, scans));
            Lab.Click(Centre, "详情/实验记录/最近Btn");
            Lab.Click(Recent, "TopBg/编辑Btn");
            Lab.Click(Recent, "底部菜单/全选");
            // 完成 ends edit mode with every shown row still selected.
            Lab.Click(Recent, "TopBg/完成Bth");

            // L01, the oldest, has no row of the eight on screen.
            Lab.Click(Recent, "TopBg/编辑Btn");
            Lab.Click(Recent, Rows + "/L09");
            Lab.Click(Recent, "底部菜单/Button");
            Lab.Click(Recent, "Mask/Bg/确定");
            Frames.Run();
            // scans is oldest first, and the saved history must equal its first eight. Only the
            // row picked after re-entering edit mode is deleted, not the select-all that 完成 left
            // behind.
            Assert.Equal(scans.Take(8), LabPlatform.SavedRecords[41][(int)RecordLabType.History]);
        }

        [Fact]
        public void HelpAndFeedbackSaysSentAndTheTestAccountOnIosReadsTheTermsAndPrivacyScreens()
        {
            // Application.platform is shared by every test, so it is put back in finally even when
            // an assertion fails.
            var platform = Application.platform;
            Application.platform = RuntimePlatform.IPhonePlayer;
            try
            {
                OpenCentre(id: "6010011", password: "demo");
                Lab.Click(Centre, "详情/操作区/帮助与反馈Btn");
                Lab.Get<InputField>("帮助与反馈Panel", "详情/反馈内容/反馈内容").text = "The pendulum lab froze.";
                // The count taken before sending shows that, for this account, the sent tip
                // appears without any request reaching the platform.
                int sent = LabPlatform.Received.Count;
                Lab.Click("帮助与反馈Panel", "详情/反馈内容/发送反馈意见");
                Assert.Equal("发送成功", Text("帮助与反馈Panel", "提示/Text"));
                Assert.True(Lab.Shown("帮助与反馈Panel/提示"));
                Assert.Equal(sent, LabPlatform.Received.Count);
                Back("帮助与反馈Panel");

                // For this account on iPhone, terms and privacy open their own panels, and no web
                // view call is made.
                Lab.Click(Centre, "详情/操作区/使用条款Btn");
                Assert.Equal("使用条款Panel", Lab.Top());
                Back("使用条款Panel");
                Lab.Click(Centre, "详情/操作区/隐私政策Btn");
                Assert.Equal("隐私政策Panel", Lab.Top());
                Back("隐私政策Panel");
                Assert.Equal(Centre, Lab.Top());
                Assert.Empty(HostCalls.Of("UniWebViewTools.OpenWebView"));
            }
            finally
            {
                Application.platform = platform;
            }
        }

        [Fact]
        public void TheOlderScreensChooseASchoolLogInAndLogOutFromTheUserScreenBackToTheSchoolChoice()
        {
            // The dropdown starts with one placeholder option added through Lab.Start. The
            // platform's schools are expected after it, so index 1 is the first school.
            Lab.Start(() => Lab.Prefab("ChooseSchool").Find("ChooseSchool").GetComponent<Dropdown>().options.Add(new Dropdown.OptionData("请选择学校")));
            HotUIPanelManager.S_ShowPanel("ChooseSchool");
            Frames.Run();
            // The reference is kept and used again after logout, when the school choice is shown
            // once more.
            var schools = Lab.Get<Dropdown>("ChooseSchool", "ChooseSchool");
            Assert.Equal(new[] { "请选择学校", "Riverside College", "Hillside Institute" }, schools.options.Select(o => o.text));
            schools.value = 1;
            Lab.Click("ChooseSchool", "OKBtn");
            Assert.Equal("Riverside College", PlayerPrefs.GetString("schoolName"));
            Assert.Equal("Login", Lab.Top());

            Lab.Get<InputField>("Login", "登陆区域/IDInput").text = "s1001";
            Lab.Get<InputField>("Login", "登陆区域/PasswordInput").text = "pw1";
            Lab.Click("Login", "登陆区域/LoginBtn");
            // The login request goes out on the click; its reply is handled after the next frame.
            Assert.Equal("/loginuser/dologin", LabPlatform.Received.Last().path);
            Frames.Run();
            Assert.Equal("<color=green>登陆成功</color>", Text("Login", "登陆区域/Info"));
            Assert.Equal("s1001", PlayerPrefs.GetString("账户"));
            Assert.Equal("实验大厅Panel", Lab.Top());

            HotUIPanelManager.S_PushPanel((int)HotUIPanelNameEnum.LabHall);
            Lab.Click("LabHall", "用户Btn");
            Assert.Equal("Li Lei", Text("LabHall", "用户界面/面板/用户名/Lable"));
            // Logout needs two clicks. The first only shows the double-click hint, and the second
            // clears the account and returns to the school choice.
            Lab.Click("LabHall", "用户界面/面板/退出登陆");
            Assert.Equal("快速双击退出登陆!", HostCalls.Of("Hint_Top_UI.OpenHint").Last()[0]);
            Lab.Click("LabHall", "用户界面/面板/退出登陆");
            Assert.Equal("", PlayerPrefs.GetString("账户"));
            Assert.Equal("ChooseSchool", Lab.Top());

            schools.value = 2;
            Lab.Click("ChooseSchool", "OKBtn");
            Assert.Equal("Hillside Institute", SchoolInfoArray.CurrentSchoolInfo.schoolName);
            // The login screen's school button leads back to the school choice.
            Lab.Click("Login", "ChooseSchoolsBtn");
            Assert.Equal("ChooseSchool", Lab.Top());
        }

        [Fact]
        public void TheOlderHallsSearchBarAndNavigationBarSearchTheLabsAndItsUserScreenClearsTheLabData()
        {
            Lab.EnterHall(() =>
            {
                LabItemControl.LocalLabs["L01"] = 1;
                // 10485760 bytes is 10 × 1024 × 1024, which the user screen shows as "(10MB)".
                APIO.Files[LabItemControl.PackagePath("L01")] = 10485760;
                // The search bar prefab starts fully transparent, and the hall is expected to make
                // it opaque on open.
                Lab.Prefab("搜索栏").GetComponent<Image>().color = new Color(1, 1, 1, 0);
            });
            HotUIPanelManager.S_PushPanel((int)HotUIPanelNameEnum.LabHall);
            const string Bar = "实验列表/搜索栏";
            Assert.Equal(1f, Lab.Get<Image>("LabHall", Bar).color.a);
            Lab.Click("LabHall", Bar);
            Assert.True(Lab.Shown("LabHall/" + Bar + "/搜索输入框"));
            var input = Lab.Get<InputField>("LabHall", Bar + "/搜索输入框");
            input.onEndEdit.Invoke("Lens");
            Assert.Equal(new[] { "L02" }, LabItemControl.SearchedLabs.Select(l => l.scan));
            Assert.False(Lab.Shown("LabHall/" + Bar + "/ShowInfoText"));
            // A search with no match shows the info text. While searching the type list is hidden,
            // and cancelling restores it and clears SearchedLabs to null.
            input.onEndEdit.Invoke("Magnet");
            Assert.True(Lab.Shown("LabHall/" + Bar + "/ShowInfoText"));
            Assert.False(belneLor.LabItemParentNode.TypesShown);
            Lab.Click("LabHall", Bar + "/搜索输入框/取消Btn");
            Assert.True(belneLor.LabItemParentNode.TypesShown);
            Assert.Null(LabItemControl.SearchedLabs);

            // The navigation bar's search button brings the same search bar back.
            HotUIPanelManager.S_ShowPanel("导航栏");
            Lab.Click("LabHall", "实验列表/导航栏/搜索Btn");
            Assert.True(Lab.Shown("LabHall/" + Bar));

            Lab.Click("LabHall", "用户Btn");
            const string Panel = "用户界面/面板/";
            Assert.Equal("L", Text("LabHall", Panel + "头像/Lable"));
            Assert.Equal("Riverside College", Text("LabHall", Panel + "学校/Lable"));
            Assert.Equal("(10MB)", Text("LabHall", Panel + "清除数据/Lable"));
            // The first click only warns and keeps L01. The second click deletes every local lab,
            // resets L01's state and brings the label to "(0MB)".
            Lab.Click("LabHall", Panel + "清除数据");
            Assert.True(LabItemControl.LocalLabs.ContainsKey("L01"));
            Lab.Click("LabHall", Panel + "清除数据");
            Assert.Equal("已删除所有实验数据!", HostCalls.Of("Hint_Top_UI.OpenHint").Last()[0]);
            Assert.Equal("(0MB)", Text("LabHall", Panel + "清除数据/Lable"));
            Assert.Empty(LabItemControl.LocalLabs);
            Assert.Equal(LabItem.LabItemState.None, LabItemControl.GetLabItem("L01")._LabItemState);

            // The all-types button shows the lab-type panel.
            Lab.Click("LabHall", "全部分类Btn");
            Assert.True(Lab.Shown("实验类型Panel"));
        }

        [Fact]
        public void AClosingThePlatformRefusesSaysSoAndKeepsTheUserLoggedIn()
        {
            const string Profile = "个人信息Panel";
            // With no account given to ServeAccountClosing, the closing is refused. The tip says
            // so, the profile stays on top and the saved account is kept.
            OpenProfile(Account(), () => LabPlatform.ServeAccountClosing());
            Lab.Click(Profile, "详情/注销账号Bth");
            Lab.Click(Profile, "Mask/Bg/确定");
            Lab.Click(Profile, "Mask/Bg/确定");
            Frames.Run(2);

            Assert.Equal("注销失败", Text(Profile, "提示/Text"));
            Assert.Equal(Profile, Lab.Top());
            Assert.Equal("s3003", PlayerPrefs.GetString("账户"));
        }

        [Fact]
        public void TheOlderLoginWithASavedSchoolAndARefusedAccountShowsTheMessageAndForgetsTheAccount()
        {
            Lab.Start();
            Frames.Run();
            // A saved school id and account make the school choice go straight to Login and try
            // the saved password. When it is refused, the red message shows and the saved account
            // is cleared.
            PlayerPrefs.SetInt("schoolId", 9);
            PlayerPrefs.SetString("账户", "s1001");
            PlayerPrefs.SetString("密码", "old");
            HotUIPanelManager.S_ShowPanel("ChooseSchool");
            Frames.Run();
            Assert.Equal("Login", Lab.Top());
            Assert.Equal("Hillside Institute", SchoolInfoArray.CurrentSchoolInfo.schoolName);
            Frames.Run();

            Assert.Equal("<color=red>账号或密码错误</color>", Text("Login", "登陆区域/Info"));
            Assert.Equal("", PlayerPrefs.GetString("账户"));
            Assert.Equal("Login", Lab.Top());
        }

        [Fact]
        public void TheOlderLoginShowsTheErrorOfAFailedRequest()
        {
            // This school's domain leads to a request that fails. The login shows the HTTP status
            // line in red in place of a login reply.
            Lab.Start(() => LabPlatform.ServeSchools(new LabPlatform.School { schoolName = "Lakeside", schoolId = 11, schoolDomain = "http://localhost:8003/closed" }));
            Frames.Run();
            PlayerPrefs.SetInt("schoolId", 11);
            PlayerPrefs.SetString("账户", "s1001");
            PlayerPrefs.SetString("密码", "pw1");
            HotUIPanelManager.S_ShowPanel("ChooseSchool");
            Frames.Run(2);

            Assert.Equal("<color=red>HTTP/1.1 404 Not Found</color>", Text("Login", "登陆区域/Info"));
        }

        [Fact]
        public void AClearDataClickMoreThanASecondAfterTheFirstOnlyWarnsAgain()
        {
            Lab.EnterHall(() => LabItemControl.LocalLabs["L01"] = 1);
            HotUIPanelManager.S_PushPanel((int)HotUIPanelNameEnum.LabHall);
            Lab.Click("LabHall", "用户Btn");
            Lab.Click("LabHall", "用户界面/面板/清除数据");
            // The frames run between the two clicks space them far enough apart that the second
            // counts as a first click again. Both clicks show the warning and L01 is kept.
            Frames.Run(3, 0.5f);
            Lab.Click("LabHall", "用户界面/面板/清除数据");

            Assert.Equal(new[] { "快速双击将删除所有实验数据!", "快速双击将删除所有实验数据!" }, HostCalls.Of("Hint_Top_UI.OpenHint").Select(a => a[0]));
            Assert.True(LabItemControl.LocalLabs.ContainsKey("L01"));

            // A logout click between two clear clicks a second apart leaves only a warning too.
            Lab.Click("LabHall", "用户界面/面板/退出登陆");
            // The same spacing after a logout click; the clear click that follows still only
            // warns.
            Frames.Run(3, 0.5f);
            Lab.Click("LabHall", "用户界面/面板/清除数据");
            Assert.True(LabItemControl.LocalLabs.ContainsKey("L01"));
        }
    }
}
