/*
 * Tests how host ILRuntimeComponent objects are bound to hotfix ComponentBase instances through
 * ComponentManager. Wire installs the manager's create, destroy and lookup delegates on
 * ILRuntimeComponent. Create builds a GameObject that then wakes with a class path, so the host's
 * creation hook builds the component. Probe and ProbePanel only record what the host calls on
 * them. The delegates, the manager's map and Frames are static and shared, so every test calls
 * Wire first to start from an empty state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using HotfixProject;
using HotfixProject.Component;
using HotfixProject.UI;
using ILRuntimeMain;
using UnityEngine;
using Xunit;

namespace HotfixTests
{
    /// <summary>A hotfix component as the DLL writes them: hooks set in Init, methods the host calls by name, a coroutine.</summary>
    public class Probe : ComponentBase
    {
        /// <summary>
        /// Counts Init calls; the first test expects 1 even after the create hook runs a second
        /// time for the same owner.
        /// </summary>
        public int inits;
        public int destroys;
        public List<string> steps = new List<string>();

        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            inits++;
            // The owner keeps this callback, so destroys counts how often the host or the manager
            // ran it; the tests expect exactly once per owner.
            owner.DestroyCallback = () => destroys++;
        }

        public int Add(int a, int b) { return a + b; }
        /// <summary>
        /// Private, so InvokeMethod finds no public method by this name and returns null.
        /// </summary>
        private int Secret() { return 1; }
        /// <summary>
        /// Two public overloads share this name, so lookup by name alone throws
        /// AmbiguousMatchException.
        /// </summary>
        public void Twice() { }
        public void Twice(int a) { }

        /// <summary>
        /// The lines before the first yield run inside StartCoroutine itself; the rest runs only
        /// when a frame advances.
        /// </summary>
        public IEnumerator Steps()
        {
            steps.Add("first");
            yield return null;
            steps.Add("next frame");
        }
    }

    public class ProbePanel : PanelBase
    {
        public List<string> calls = new List<string>();
        protected override void OnWindowShow() { calls.Add("show"); }
        protected override void OnWindowHide() { calls.Add("hide"); }
        protected override void OnWindowRefresh() { calls.Add("refresh"); }
    }

    public class ComponentTests
    {
        /// <summary>
        /// Assembly-qualified, so resolving the class path from a string finds this test assembly's
        /// type.
        /// </summary>
        private static readonly string ProbePath = typeof(Probe).AssemblyQualifiedName;

        /// <summary>A clean host with the component hooks wired to ComponentManager, as HotfixManager.Init does.</summary>
        public static void Wire()
        {
            Frames.Reset();
            ComponentManager.Clear();
            ILRuntimeComponent.onComponentCreate = ComponentManager.OnComponentCreate;
            ILRuntimeComponent.onComponentDestroy = ComponentManager.OnComponentDestroy;
            ILRuntimeComponent.getILComponent = ComponentManager.OnGetILComponent;
        }

        /// <summary>What the host does for a prefab object: the class path is set before the object wakes.</summary>
        public static ILRuntimeComponent Create(string classPath, Transform parent = null, string name = "owner")
        {
            var go = new GameObject(name);
            // AddComponent on an active object wakes the component at once, before ClassFullPath
            // below is assigned.
            go.SetActive(false);
            // A null parent leaves the object at the scene root.
            go.transform.SetParent(parent, false);
            var owner = go.AddComponent<ILRuntimeComponent>();
            owner.ClassFullPath = classPath;
            go.SetActive(true);
            return owner;
        }

        [Fact]
        public void TheHostCreatesAComponentFromItsClassPathOnce()
        {
            Wire();
            var owner = Create(ProbePath);
            var probe = Assert.IsType<Probe>(ILRuntimeComponent.getILComponent(owner));
            Assert.Same(owner, probe.Owner);

            // A second create for an owner that already has a component keeps the same instance
            // and does not call Init again.
            ILRuntimeComponent.onComponentCreate(owner);
            Assert.Same(probe, ILRuntimeComponent.getILComponent(owner));
            Assert.Equal(1, probe.inits);

            var errors = new List<string>();
            // Collects only Error-level messages, and only while the three bad creations below
            // run.
            Application.LogCallback listen = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            Application.logMessageReceived += listen;
            var unknown = Create("HotfixTests.NoSuchClass");
            var notComponent = Create("System.Text.StringBuilder");
            // A null path gives no component and logs nothing, since exactly two errors are
            // expected below.
            var noPath = Create(null);
            Application.logMessageReceived -= listen;
            Assert.Null(ILRuntimeComponent.getILComponent(unknown));
            Assert.Null(ILRuntimeComponent.getILComponent(notComponent));
            Assert.Null(ILRuntimeComponent.getILComponent(noPath));
            // Order matters: an unknown type is reported first, then a type that exists but does
            // not derive from ComponentBase.
            Assert.Equal(new[] { "组件类型不存在:HotfixTests.NoSuchClass", "组件System.Text.StringBuilder不是ComponentBase类型:" }, errors);
        }

        [Fact]
        public void DestroyAndClearRunEachDestroyCallbackOnce()
        {
            Wire();
            var a = Create(ProbePath);
            var b = Create(ProbePath);
            var probeA = (Probe)ILRuntimeComponent.getILComponent(a);
            var probeB = (Probe)ILRuntimeComponent.getILComponent(b);

            Object.Destroy(a.gameObject);
            Assert.Equal(1, probeA.destroys);
            Assert.False(ComponentManager.TryGetComponent(a, out _));

            // Clear runs b's callback and empties the map; destroying b's object afterwards must
            // not run it a second time.
            ComponentManager.Clear();
            Assert.Equal(1, probeB.destroys);
            Assert.Null(ILRuntimeComponent.getILComponent(b));
            Object.Destroy(b.gameObject);
            Assert.Equal(1, probeB.destroys);
            Assert.Equal(1, probeA.destroys);
        }

        [Fact]
        public void TheHostCallsAPublicComponentMethodByName()
        {
            Wire();
            var owner = Create(ProbePath);
            // Arguments are passed as a params array; the int result comes back boxed.
            Assert.Equal(5, ComponentManager.InvokeMethod(owner, "Add", 2, 3));
            Assert.Null(ComponentManager.InvokeMethod(owner, "Secret"));
            Assert.Throws<AmbiguousMatchException>(() => ComponentManager.InvokeMethod(owner, "Twice"));
            ComponentManager.OnComponentDestroy(owner);
            // Once the owner is removed from the manager, the call returns null instead of
            // throwing.
            Assert.Null(ComponentManager.InvokeMethod(owner, "Add", 2, 3));
        }

        [Fact]
        public void AWindowPanelGetsTheWindowsShowHideAndRefresh()
        {
            Wire();
            // OpenPanel looks up the component class path for a window name in this map.
            ILRuntimeUtil.Windows["probe_window"] = typeof(ProbePanel).AssemblyQualifiedName;
            // The dictionary passed here is what the owner exposes as InitedData.
            var first = ILRuntimeUtil.OpenPanel("probe_window", new Dictionary<string, object> { { "Page", 1 } });
            var panel = (ProbePanel)ILRuntimeComponent.getILComponent(first);
            Assert.Same(first, panel.Owner);
            Assert.Equal(1, panel.Owner.InitedData["Page"]);
            Frames.Run();
            Assert.Equal(new[] { "show" }, panel.calls);

            var second = ILRuntimeUtil.OpenPanel("probe_window");
            Frames.Run();
            var top = (ProbePanel)ILRuntimeComponent.getILComponent(second);
            // Going back from the top window hides it, removes its component, and refreshes the
            // window beneath without showing it a second time.
            top.Owner.window.OnBtnBack();
            Assert.Equal(new[] { "show", "hide" }, top.calls);
            Assert.Equal(new[] { "show", "refresh" }, panel.calls);
            Assert.Null(ILRuntimeComponent.getILComponent(second));
        }

        [Fact]
        public void AComponentsCoroutinesRunOverFrames()
        {
            Wire();
            var probe = (Probe)ILRuntimeComponent.getILComponent(Create(ProbePath));
            probe.StartCoroutine(probe.Steps());
            Assert.Equal(new[] { "first" }, probe.steps);
            Frames.Run();
            Assert.Equal(new[] { "first", "next frame" }, probe.steps);

            probe.steps.Clear();
            // The first step has already run by the time the coroutine is stopped, so later frames
            // never add "next frame".
            probe.StopCoroutine(probe.StartCoroutine(probe.Steps()));
            Frames.Run(3, 1f);
            Assert.Equal(new[] { "first" }, probe.steps);
        }

        [Fact]
        public void GetOneCompReusesSpawnedItemsAndClonesTheTemplateWhenOut()
        {
            Wire();
            var root = new GameObject("list").transform;
            var template = (Probe)ILRuntimeComponent.getILComponent(Create(ProbePath, root, "item"));
            var spawned = new List<Probe>();
            int index = 0;
            // While index is past the spawned list, GetOneComp clones the template, appends the
            // clone and advances index; the template itself stays inactive.
            var first = template.GetOneComp(ref index, spawned, root);
            var second = template.GetOneComp(ref index, spawned, root);
            Assert.Equal(2, index);
            Assert.Equal(new[] { first, second }, spawned);
            Assert.NotSame(template, first);
            Assert.NotSame(first, second);
            Assert.False(template.Owner.GetMono().gameObject.activeSelf);
            Assert.True(second.Owner.GetMono().gameObject.activeSelf);

            first.Owner.GetMono().transform.SetParent(null);
            index = 0;
            // With index reset, the existing spawned[0] is returned without cloning. This call
            // puts it back under root as the last sibling: root holds template, first and second,
            // so the index is 2.
            Assert.Same(first, template.GetOneComp(ref index, spawned, root, true));
            Assert.Equal(2, spawned.Count);
            Assert.Same(root, first.Owner.GetMono().transform.parent);
            Assert.Equal(root.childCount - 1, first.Owner.GetMono().transform.GetSiblingIndex());
        }
    }
}
