/*
 * Drives the lab hall and the pages it leads to through the Lab helper, as a student would. Each
 * test calls Lab.EnterHall, sometimes with a `before` step that edits prefabs, seeds
 * LabItemControl.LocalLabs or serves other labs and exams. It then presses buttons, drags panels
 * or fires input events, and advances simulated time with Frames.Run before asserting on shown
 * children, texts, LocalLabs, saved records and HostCalls. Paths are resolved under the Canvas's
 * NormalNode, so a renamed node in a prefab breaks the matching assert.
 */
using System.Collections.Generic;
using System.Linq;
using ExampleHost;
using HotFixProject.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace HotfixTests
{
    /// <summary>The lab hall and what it leads to, reached after login as a student reaches them.</summary>
    public class LabHallTests
    {
        /// <summary>
        /// Path prefixes joined to Detail with "/" when passed to Lab.Shown, which takes a full
        /// path, but used bare with Lab.Click and Lab.Get, which take the panel separately.
        /// </summary>
        private const string Detail = "实验详情Panel";
        private const string Buttons = "TopBg/顶部功能按键/";
        private const string Popup = "提示弹框/弹框/";

        /// <summary>
        /// Reads the Text component at a path; it throws if the node or component is absent, so a
        /// wrong path fails the test rather than passing quietly.
        /// </summary>
        private static string Text(string panel, string path)
        {
            return Lab.Get<Text>(panel, path).text;
        }

        [Fact]
        public void TheHallShowsTheExamLabThenTheRecommendedUpToFourCardsAndACardOpensItsLab()
        {
            Lab.EnterHall();

            // The expected order is the exam lab (L02) first, then the recommended ones in
            // catalogue order (L01, L03), then the first remaining lab (L04) to reach four; L05
            // and L06 are cut off.
            Assert.Equal(new[] { "Convex Lens", "Simple Pendulum", "Acid-Base Titration", "Flame Test" }, LabScene.HallCards());
            Assert.False(Lab.Shown("实验大厅Panel/大厅资源/推荐/暂无实验"));
            // L03 is the locked sample (labStatus 2), so its card shows the locked badge; its
            // texture is named after its scan.
            var locked = Lab.Panel("实验大厅Panel").Find("大厅资源/推荐/实验集合/L03");
            Assert.True(locked.Find("其他状态/未解锁状态").gameObject.activeSelf);
            Assert.Equal("L03", locked.GetComponent<RawImage>().texture.name);

            Lab.OpenLab("L01");
            Assert.Equal("Simple Pendulum", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
        }

        [Fact]
        public void PullingTheHallDownReloadsTheCatalogueAndRebuildsTheCards()
        {
            var labs = Lab.Labs();
            // The hall prefab is set to screen size first because the pull-down drag is measured
            // against the panel's size.
            Lab.EnterHall(() => Lab.ScreenSized("实验大厅Panel"), labs: labs);
            var prism = new LabPlatform.Lab { scan = "L07", cName = "Prism", type1 = "物理类", type2 = "光学", exam = true, length = 1024 };
            // Serving a new catalogue after entering changes nothing on screen until the refresh
            // reloads it.
            LabPlatform.ServeLabs(labs.Append(prism).ToArray());

            // A downward pull of 100 starts the refresh; the label changes at once, before any
            // frame runs.
            Lab.Drag("实验大厅Panel", "Mouse Y", -100);
            Assert.Equal("正在刷新", Text("实验大厅Panel", "下拉刷新bg/lable"));
            Frames.Run();
            // Prism is a second exam lab, so it goes straight after Convex Lens, ahead of the
            // recommended ones, and pushes Flame Test off the fourth card.
            Assert.Equal(new[] { "Convex Lens", "Prism", "Simple Pendulum", "Acid-Base Titration" }, LabScene.HallCards());
            Assert.Equal("下拉刷新", Text("实验大厅Panel", "下拉刷新bg/lable"));
            Assert.False(Lab.Shown("实验大厅Panel/mask"));
        }

        [Fact]
        public void ACategoryShowsItsLabsBySubTypeARowOpensItsLabAndDraggingRightCloses()
        {
            // The category buttons are added to the prefab so the type panel has something to
            // press under each group.
            Lab.EnterHall(() =>
            {
                Lab.ScreenSized("实验集合Panel");
                Lab.Buttons("实验类型Panel", "下方Rect/自然科学类", "物理类", "化学类", "生物类");
                Lab.Buttons("实验类型Panel", "下方Rect/人文与社会科学类", "历史类");
            });
            const string Rows = "下方Rect/实验集合/Content";

            Lab.Click("实验大厅Panel", "大厅资源/实验分类Node/全部分类Btn");
            Lab.Click("实验类型Panel", "下方Rect/自然科学类/化学类");
            Assert.Equal("化学类", Text("实验集合Panel", "顶部背景/标题区/标题"));
            // Chemistry's sub-types appear in catalogue order, and the first one is selected on
            // opening, so only L03 is listed before any sub-type is clicked.
            Assert.Equal(new[] { "分析化学", "无机化学" }, Lab.ShownChildren("实验集合Panel", "下方Rect/分类集合/Viewport/Content", "类型item"));
            Assert.Equal(new[] { "L03" }, Lab.ShownChildren("实验集合Panel", Rows, "实验item"));
            Lab.Click("实验集合Panel", "下方Rect/分类集合/Viewport/Content/无机化学");
            Assert.Equal("「无机化学」", Text("实验集合Panel", "顶部背景/标题区/labtype"));
            // Both inorganic labs are listed; each row is named by its scan and labelled with the
            // lab's name.
            Assert.Equal(new[] { "L04", "L05" }, Lab.ShownChildren("实验集合Panel", Rows, "实验item"));
            Assert.Equal("Water Electrolysis", Text("实验集合Panel", Rows + "/L05/Lable"));

            Lab.Click("实验集合Panel", Rows + "/L05");
            Frames.Run(2);
            Assert.Equal("Water Electrolysis", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
            Lab.Click(Detail, "TopBg/返回Btn");
            Frames.Run();

            // A rightward drag of 60 on the screen-sized panel closes the collection and leaves
            // the category panel on top.
            Lab.Drag("实验集合Panel", "Mouse X", 60);
            Frames.Run();
            Assert.False(Lab.Shown("实验集合Panel"));
            Assert.Equal("实验类型Panel", Lab.Top());

            // No sample lab has this category, so the list empties and its placeholder shows.
            Lab.Click("实验类型Panel", "下方Rect/人文与社会科学类/历史类");
            Assert.Empty(Lab.ShownChildren("实验集合Panel", Rows, "实验item"));
            Assert.True(Lab.Shown("实验集合Panel/下方Rect/暂无实验"));
        }

        [Fact]
        public void SearchShowsTheLabsWhoseNameHoldsTheTextOrNoneAndAResultOpensItsLab()
        {
            Lab.EnterHall();
            const string Results = "实验展示面板/ScrollView/Viewport/Content";
            Lab.Click("实验大厅Panel", "顶部背景/Search");
            var input = Lab.Get<InputField>("实验大厅搜索Panel", "TopBg/Search/InputField");

            // The search runs on onEndEdit, not on each keystroke. "Lens" matches only "Convex
            // Lens", and result rows are named by the lab's name rather than its scan.
            input.onEndEdit.Invoke("Lens");
            Assert.Equal(new[] { "Convex Lens" }, Lab.ShownChildren("实验大厅搜索Panel", Results, "实验item"));
            Assert.False(Lab.Shown("实验大厅搜索Panel/实验展示面板/暂无实验"));
            input.onEndEdit.Invoke("Magnet");
            Assert.Empty(Lab.ShownChildren("实验大厅搜索Panel", Results, "实验item"));
            Assert.True(Lab.Shown("实验大厅搜索Panel/实验展示面板/暂无实验"));

            input.onEndEdit.Invoke("Lens");
            Lab.Click("实验大厅搜索Panel", Results + "/Convex Lens");
            Frames.Run(2);
            Assert.Equal("Convex Lens", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
        }

        [Fact]
        public void TheDetailChecksTheStateFirstThenShowsTheLabAndItsButtonsAndALockedLabPopsBack()
        {
            Lab.EnterHall();
            // Clicked without running a frame, so the state-check hint is up and the detail's name
            // is still empty.
            Lab.Click("实验大厅Panel", "大厅资源/推荐/实验集合/L01");
            Assert.Equal("正在检查实验状态...", Text("提示弹框Panel", "提示弹框/Text"));
            Assert.Equal("", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
            // Two frames let the state check finish and its hint close; Lab.OpenLab waits the same
            // two frames.
            Frames.Run(2);

            Assert.False(Lab.Shown("提示弹框Panel"));
            Assert.Equal("Simple Pendulum", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
            Assert.Equal("Time the swings to find g.", Text(Detail, "详情/实验简介/Info_bg/实验简介"));
            Assert.Equal("L01", Lab.Get<RawImage>(Detail, "详情/缩略图").texture.name);
            // L01 is not in LocalLabs, so only the download button shows; the delete and update
            // buttons stay hidden.
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "下载Btn"));
            Assert.False(Lab.Shown(Detail + "/" + Buttons + "删除Btn"));
            Assert.False(Lab.Shown(Detail + "/" + Buttons + "更新Btn"));
            Lab.Click(Detail, "TopBg/返回Btn");

            // L03 is locked. Its pop-up's OK closes the detail, so the hall is on top again after
            // one frame.
            Lab.OpenLab("L03");
            Assert.Equal("当前实验未解锁。", Text(Detail, Popup + "HintInfo"));
            Lab.Click(Detail, Popup + "确定Btn");
            Frames.Run();
            Assert.False(Lab.Shown(Detail));
            Assert.Equal("实验大厅Panel", Lab.Top());
        }

        [Fact]
        public void ADownloadShowsItsProgressThenTheLabCanBeStartedAndDeleted()
        {
            Lab.EnterHall();
            Lab.OpenLab("L01");

            Lab.Click(Detail, Buttons + "下载Btn");
            Assert.False(Lab.Shown(Detail + "/" + Buttons + "下载Btn"));
            // With 10 MB and two frames of one second, the text reads 2 MB after the first timed
            // second (2/10 = 0.2 fill). The remaining four one-second frames bring it to 10 MB,
            // when the hint hides and the delete button appears.
            Frames.Run();
            Frames.Run(1, 1f);
            Assert.Equal("2.0M/10.0M", Text(Detail, "详情/缩略图/下载Hint/进度text"));
            Assert.Equal(0.2f, Lab.Get<Image>(Detail, "详情/缩略图/下载Hint/进度icon").fillAmount, 3);
            Frames.Run(4, 1f);

            Assert.False(Lab.Shown(Detail + "/详情/缩略图/下载Hint"));
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "删除Btn"));
            Assert.Contains("已完成", HostCalls.Of("SoundControl.PlayAudio").Select(a => a[0]));
            // A finished download records the lab in LocalLabs with version 1; L01's version is
            // not set in Labs().
            Assert.Equal(1, LabItemControl.LocalLabs["L01"]);
            Lab.Click(Detail, "详情/开始实验区域/开始实验Btn");
            // Starting takes a second of simulated time (two half-second frames) before the host
            // is asked to open the scene.
            Frames.Run(2, 0.5f);
            Assert.Equal("L01", Assert.Single(HostCalls.Of("LoadLabSceneControl.OpenLabScene"))[0]);
        }

        [Fact]
        public void ADownloadedLabIsDeletedOnlyAfterTheConfirm()
        {
            // Seeding LocalLabs in `before` makes the detail pages treat L01 and L02 as downloaded
            // from the moment they open.
            Lab.EnterHall(() => LabItemControl.LocalLabs["L01"] = LabItemControl.LocalLabs["L02"] = 1);
            Lab.OpenLab("L01");
            Assert.False(Lab.Shown(Detail + "/" + Buttons + "下载Btn"));

            Lab.Click(Detail, Buttons + "删除Btn");
            Assert.Equal("确认删除当前实验吗？", Text(Detail, Popup + "HintInfo"));
            // Cancel must keep the lab.
            Lab.Click(Detail, Popup + "取消Btn");
            Assert.True(LabItemControl.LocalLabs.ContainsKey("L01"));
            // The OK of a later pop-up (L02's test-state warning) deletes nothing.
            Lab.Click(Detail, "TopBg/返回Btn");
            Lab.OpenLab("L02");
            // L02 is the test-state exam lab; the OK here closes its warning and must leave L02 in
            // LocalLabs.
            Lab.Click(Detail, Popup + "确定Btn");
            Assert.True(LabItemControl.LocalLabs.ContainsKey("L02"));
            Lab.Click(Detail, "TopBg/返回Btn");
            Lab.OpenLab("L01");
            Lab.Click(Detail, Buttons + "删除Btn");
            Lab.Click(Detail, Popup + "确定Btn");

            Assert.False(LabItemControl.LocalLabs.ContainsKey("L01"));
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "下载Btn"));
            Assert.False(Lab.Shown(Detail + "/" + Buttons + "删除Btn"));
        }

        [Fact]
        public void AFavouriteIsKeptForTheNextVisitAndInTheFavouritesList()
        {
            Lab.EnterHall();
            Lab.OpenLab("L01");
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "收藏Btn/未收藏"));

            // The favourite toggles between the two child icons of the same button, and the saved
            // record is what makes it survive the reopen below.
            Lab.Click(Detail, Buttons + "收藏Btn");
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "收藏Btn/已收藏"));
            Lab.Click(Detail, "TopBg/返回Btn");
            Lab.OpenLab("L01");
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "收藏Btn/已收藏"));
            Assert.Equal("L01", Assert.Single(RecordLabDataManager.GetRecordLabDatas(RecordLabType.Lab)).LabId);

            // Pressing again unfavourites: the icon flips back and the saved list of lab records
            // empties.
            Lab.Click(Detail, Buttons + "收藏Btn");
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "收藏Btn/未收藏"));
            Assert.Empty(RecordLabDataManager.GetRecordLabDatas(RecordLabType.Lab));
        }

        [Fact]
        public void StartingALabShowsTheLoadingPercentageOpensItAndRecordsItAsRecent()
        {
            Lab.EnterHall(() => LabItemControl.LocalLabs["L01"] = 1);
            Lab.OpenLab("L01");

            Lab.Click(Detail, "详情/开始实验区域/开始实验Btn");
            // After the first half second the loading pop-up reads 50%; the second half second
            // closes it, opens the scene through the host once, and saves one recent-lab record.
            Frames.Run(1, 0.5f);
            Assert.True(Lab.Shown(Detail + "/加载弹框"));
            Assert.Equal("50%", Text(Detail, "加载弹框/弹框/进度百分比"));
            Assert.Equal("正在加载实验资源...", Text(Detail, "加载弹框/弹框/Lable"));
            Frames.Run(1, 0.5f);

            Assert.False(Lab.Shown(Detail + "/加载弹框"));
            Assert.Equal("L01", Assert.Single(HostCalls.Of("LoadLabSceneControl.OpenLabScene"))[0]);
            Assert.Equal("L01", Assert.Single(RecordLabDataManager.GetRecordLabDatas(RecordLabType.近期实验)).LabId);
        }

        [Fact]
        public void MyScoreOpensTheScorePageAndTheTestAccountHasNone()
        {
            Lab.EnterHall();
            Lab.OpenLab("L01");
            Lab.Click(Detail, "详情/操作区域/我的成绩Btn");
            // The score page address is built from the chosen school's domain, the logged-in
            // user's id (41 for s1001), the lab's scan and its name.
            Assert.Equal("http://localhost:8001/mooexp/grade/index.html?userid=41&labid=L01&labname=Simple Pendulum", Assert.Single(HostCalls.Of("UniWebViewTools.OpenWebView"))[0]);

            // Entering again as the test account rebuilds the UI from Lab.Start. That account gets
            // no operation area, so its score button is not shown at all.
            Lab.EnterHall(id: "6010011", password: "demo");
            Lab.OpenLab("L01");
            Assert.False(Lab.Shown(Detail + "/详情/操作区域"));
        }

        [Fact]
        public void TheStudyHallsTabsOpenTheLabHallAndThePersonalCentre()
        {
            Lab.EnterHall();
            // The bottom tabs switch between the two halls and the personal centre; Lab.Top
            // reports the last shown panel under NormalNode.
            Lab.Click("实验大厅Panel", "底部菜单/实学Btn");
            Assert.Equal("实学大厅Panel", Lab.Top());

            Lab.Click("实学大厅Panel", "底部菜单/实操Btn");
            Assert.Equal("实验大厅Panel", Lab.Top());
            Lab.Click("实验大厅Panel", "底部菜单/实学Btn");
            Lab.Click("实学大厅Panel", "底部菜单/我的Btn");
            Assert.Equal("我的主界面Panel", Lab.Top());
            Assert.Equal("Li Lei", Text("我的主界面Panel", "详情/个人信息Bg/UserName"));
        }

        [Fact]
        public void TheExamDetailOpenedByPaperShowsTheExamAndItsLabsAndALabOpensItsDetail()
        {
            Lab.EnterHall();
            const string Exam = "考试详情Panel";
            const string Rows = "下方Rect/实验集合/Content";

            // The exam detail takes the paper id as its only argument. Header texts fill at once,
            // with status "2" giving the in-progress text, but the lab rows appear only after a
            // frame.
            HotUIPanelManager.App_ShowPanel(Exam, new List<object> { "P7" });
            Assert.Equal("Optics Midterm", Text(Exam, "顶部背景/Title"));
            Assert.Equal("Lenses and pendulums.", Text(Exam, "顶部背景/简介bg/简介内容bg/Text"));
            Assert.Equal("实验数量:2", Text(Exam, "顶部背景/简介bg/实验数量/Text"));
            Assert.Equal("进行中", Text(Exam, "顶部背景/考试状态/Text"));
            Frames.Run();
            Assert.Equal(new[] { "L01", "L02" }, Lab.ShownChildren(Exam, Rows, "item"));
            Assert.Equal("Convex Lens", Text(Exam, Rows + "/L02/Lable"));
            // L02 has labStatus 1, so its exam row shows the test-state badge.
            Assert.True(Lab.Shown(Exam + "/" + Rows + "/L02/其他状态/测试状态"));

            Lab.Click(Exam, Rows + "/L02");
            Frames.Run(2);
            Assert.Equal("Convex Lens", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
        }

        [Fact]
        public void TheHallSkipsALabInWarningAndStillFillsFourCards()
        {
            var labs = Lab.Labs();
            // L04 is given version 0. The asserts expect it skipped and its place on the fourth
            // card taken by the next lab, L05.
            labs[3].version = 0;
            Lab.EnterHall(labs: labs);

            Assert.Equal(new[] { "Convex Lens", "Simple Pendulum", "Acid-Base Titration", "Water Electrolysis" }, LabScene.HallCards());
        }

        [Fact]
        public void AThirdDownloadAtOnceIsRefused()
        {
            Lab.EnterHall();
            // Two downloads are left in progress by going back without running frames, so both
            // still hold a loading slot.
            foreach (var scan in new[] { "L01", "L04" })
            {
                Lab.OpenLab(scan);
                Lab.Click(Detail, Buttons + "下载Btn");
                Lab.Click(Detail, "TopBg/返回Btn");
            }

            Lab.OpenLab("L02");
            Lab.Click(Detail, Buttons + "下载Btn");
            // The third download is refused with a pop-up, its button stays shown, and only the
            // first two are in the loading list, in start order.
            Assert.Equal("当前已达到最大下载数量，请等待其他实验下载完成后重试。", Text(Detail, Popup + "HintInfo"));
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "下载Btn"));
            Assert.Equal(new[] { "L01", "L04" }, LabItemControl.instance.loadingLabItems.Select(l => l.scan));
        }

        [Fact]
        public void AnOutdatedLabMustBeUpdatedBeforeItStarts()
        {
            var labs = Lab.Labs();
            // The server version 2 against the local 1 makes L01 outdated. Its detail offers
            // update and delete but not download, and starting is blocked with a pop-up.
            labs[0].version = 2;
            Lab.EnterHall(() => LabItemControl.LocalLabs["L01"] = 1, labs: labs);
            Lab.OpenLab("L01");
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "更新Btn"));
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "删除Btn"));
            Assert.False(Lab.Shown(Detail + "/" + Buttons + "下载Btn"));

            Lab.Click(Detail, "详情/开始实验区域/开始实验Btn");
            Assert.Equal("实验需更新或下载，请点击右上角图标更新下载实验！", Text(Detail, Popup + "HintInfo"));
            Lab.Click(Detail, Buttons + "更新Btn");
            // Six one-second frames cover the 10 MB at 2 MB a second and the step that stores the
            // new version.
            Frames.Run(6, 1f);

            Assert.Equal(2, LabItemControl.LocalLabs["L01"]);
            Lab.Click(Detail, "详情/开始实验区域/开始实验Btn");
            Frames.Run(2, 0.5f);
            Assert.Equal("L01", Assert.Single(HostCalls.Of("LoadLabSceneControl.OpenLabScene"))[0]);
        }

        [Fact]
        public void AFailedDownloadAndAMissingPackageShowTheirErrorPopUps()
        {
            var labs = Lab.Labs();
            // L01 is given a package address. The asserts expect the download to fail after one
            // frame, leave the download button shown, and empty the loading list.
            labs[0].package = "http://downloads.example.org/L01.pkg";
            Lab.EnterHall(() => LabItemControl.LocalLabs["L04"] = 1, labs: labs);
            Lab.OpenLab("L01");
            Lab.Click(Detail, Buttons + "下载Btn");
            Frames.Run();
            Assert.Equal("实验下载出错，请检查网络并重试！", Text(Detail, Popup + "HintInfo"));
            Assert.True(Lab.Shown(Detail + "/" + Buttons + "下载Btn"));
            Assert.Empty(LabItemControl.instance.loadingLabItems);
            Lab.Click(Detail, Popup + "确定Btn");
            Lab.Click(Detail, "TopBg/返回Btn");

            Lab.OpenLab("L04");
            // L04 is removed only after its detail has opened as downloaded, so starting it finds
            // no package: the loading pop-up closes, an error shows, and the host is never asked
            // to open a scene.
            LabItemControl.LocalLabs.Remove("L04");
            Lab.Click(Detail, "详情/开始实验区域/开始实验Btn");
            Frames.Run();
            Assert.False(Lab.Shown(Detail + "/加载弹框"));
            Assert.Equal("加载实验资源出错，请重试；或删除实验重新下载。", Text(Detail, Popup + "HintInfo"));
            Assert.Empty(HostCalls.Of("LoadLabSceneControl.OpenLabScene"));
        }

        [Fact]
        public void AnExamRowReusedForAnotherLabShowsOnlyThatLabsBadgeAndAPaperWithoutLabsShowsNone()
        {
            // The final lists L06 then L05, so the row that held L02 under the midterm is reused
            // for L05 and must lose L02's test badge. The quiz has no labs.
            var final = new LabPlatform.Exam { paperId = "P8", c_name = "Chemistry Final", status = "1", labs = new[] { "L06", "L05" } };
            var quiz = new LabPlatform.Exam { paperId = "P9", c_name = "Quiz", status = "1", labs = new string[0] };
            Lab.EnterHall(() => LabPlatform.ServeExams(Lab.Midterm, final, quiz));
            const string Row = "考试详情Panel/下方Rect/实验集合/Content/";
            HotUIPanelManager.App_ShowPanel("考试详情Panel", new List<object> { "P7" });
            Frames.Run();
            Assert.True(Lab.Shown(Row + "L02/其他状态/测试状态"));

            HotUIPanelManager.App_ShowPanel("考试详情Panel", new List<object> { "P8" });
            Frames.Run();
            Assert.True(Lab.Shown(Row + "L05/其他状态/警告状态"));
            Assert.False(Lab.Shown(Row + "L05/其他状态/测试状态"));

            HotUIPanelManager.App_ShowPanel("考试详情Panel", new List<object> { "P9" });
            Frames.Run();
            Assert.Empty(Lab.ShownChildren("考试详情Panel", "下方Rect/实验集合/Content", "item"));
            Assert.True(Lab.Shown("考试详情Panel/下方Rect/暂无实验"));
            // Showing the midterm again hides the empty placeholder at once, before any frame
            // rebuilds the rows.
            HotUIPanelManager.App_ShowPanel("考试详情Panel", new List<object> { "P7" });
            Assert.False(Lab.Shown("考试详情Panel/下方Rect/暂无实验"));
        }
    }
}
