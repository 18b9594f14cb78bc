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
        private const string Detail = "实验详情Panel";
        private const string Buttons = "TopBg/顶部功能按键/";
        private const string Popup = "提示弹框/弹框/";

        private static string Text(string panel, string path)
        {
            return Lab.Get<Text>(panel, path).text;
        }

        [Fact]
        public void TheHallShowsTheExamLabThenTheRecommendedUpToFourCardsAndACardOpensItsLab()
        {
            Lab.EnterHall();

            Assert.Equal(new[] { "Convex Lens", "Simple Pendulum", "Acid-Base Titration", "Flame Test" }, LabScene.HallCards());
            Assert.False(Lab.Shown("实验大厅Panel/大厅资源/推荐/暂无实验"));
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
            Lab.EnterHall(() => Lab.ScreenSized("实验大厅Panel"), labs: labs);
            var prism = new LabPlatform.Lab { scan = "L07", cName = "Prism", type1 = "物理类", type2 = "光学", exam = true, length = 1024 };
            LabPlatform.ServeLabs(labs.Append(prism).ToArray());

            Lab.Drag("实验大厅Panel", "Mouse Y", -100);
            Assert.Equal("正在刷新", Text("实验大厅Panel", "下拉刷新bg/lable"));
            Frames.Run();
            Assert.Equal(new[] { "Convex Lens", "Prism", "Simple Pendulum", "Acid-Base Titration" }, LabScene.HallCards());
            Assert.Equal("下拉刷新", Text("实验大厅Panel", "下拉刷新bg/lable"));
            Assert.False(Lab.Shown("实验大厅Panel/mask"));
        }

        [Fact]
        public void ACategoryShowsItsLabsBySubTypeARowOpensItsLabAndDraggingRightCloses()
        {
            Lab.EnterHall(() =>
            {
                Lab.ScreenSized("实验集合Panel");
                Lab.Buttons("实验类型Panel", "下方Rect/自然科学类", "物理类", "化学类", "生物类");
            });
            const string Rows = "下方Rect/实验集合/Content";

            Lab.Click("实验大厅Panel", "大厅资源/实验分类Node/全部分类Btn");
            Lab.Click("实验类型Panel", "下方Rect/自然科学类/化学类");
            Assert.Equal("化学类", Text("实验集合Panel", "顶部背景/标题区/标题"));
            Assert.Equal(new[] { "分析化学", "无机化学" }, Lab.ShownChildren("实验集合Panel", "下方Rect/分类集合/Viewport/Content", "类型item"));
            Assert.Equal(new[] { "L03" }, Lab.ShownChildren("实验集合Panel", Rows, "实验item"));
            Lab.Click("实验集合Panel", "下方Rect/分类集合/Viewport/Content/无机化学");
            Assert.Equal("「无机化学」", Text("实验集合Panel", "顶部背景/标题区/labtype"));
            Assert.Equal(new[] { "L04", "L05" }, Lab.ShownChildren("实验集合Panel", Rows, "实验item"));
            Assert.Equal("Water Electrolysis", Text("实验集合Panel", Rows + "/L05/Lable"));

            Lab.Click("实验集合Panel", Rows + "/L05");
            Frames.Run(2);
            Assert.Equal("Water Electrolysis", Text(Detail, "详情/实验简介/Name_bg/实验名称"));
            Lab.Click(Detail, "TopBg/返回Btn");
            Frames.Run();

            Lab.Drag("实验集合Panel", "Mouse X", 60);
            Frames.Run();
            Assert.False(Lab.Shown("实验集合Panel"));
            Assert.Equal("实验类型Panel", Lab.Top());
        }

        [Fact]
        public void SearchShowsTheLabsWhoseNameHoldsTheTextOrNoneAndAResultOpensItsLab()
        {
            Lab.EnterHall();
            const string Results = "实验展示面板/ScrollView/Viewport/Content";
            Lab.Click("实验大厅Panel", "顶部背景/Search");
            var input = Lab.Get<InputField>("实验大厅搜索Panel", "TopBg/Search/InputField");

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
    }
}
