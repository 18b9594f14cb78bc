/*
 * Defines a UI panel whose Init points the owner's Unity lifecycle callbacks at empty virtual
 * hooks, and whose window-show handler looks up asset-reference entries by key and writes fixed
 * strings into a TMP text and a legacy Text. The rest is static methods that each call one runtime
 * facility once. These cover Unity logging at each level, List and Dictionary members with several
 * element types, ILRuntimeMessager listener and broadcast calls, UI event AddListener calls,
 * ILRuntimeTimer start and remove calls, and every GetComponent variant on a Component or a
 * GameObject. The static methods share no state, and the message and timer handlers are reached
 * only through the registrations made in PlaceHolder and TestTimer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Common;
using ILRuntimeMain;
using HotfixProject.UI;
using HotfixProject.Table;
using System.ComponentModel;
using FancyScrollView;

namespace HotfixProject
{
    /// <summary>
    /// 界面脚本占位
    /// </summary>
    public class CommonPlaceHolder : UI.PanelBase
    {
       /// <summary>
       /// Calls base.Init first, then assigns each of the owner's six lifecycle delegates to the
       /// matching virtual hook below. A derived panel reacts to Awake, Start, Update, Destroy,
       /// Enable or Disable by overriding only the hooks it needs. Assigning replaces whatever
       /// delegate the owner held for that callback before.
       /// </summary>
       public  override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
            Owner.StartCallback = OnStart;
            Owner.UpdateCallback = OnUpdate;
            Owner.DestroyCallback = OnDestroy;
            Owner.EnableCallback = OnEnable;
            Owner.DisableCallback = OnDisable;
        }

        /// <summary>
        /// The hooks are empty here; an override runs whenever the owner invokes the delegate it
        /// was bound to in Init.
        /// </summary>
        protected virtual void OnAwake()
        {

        }

        protected virtual void OnStart()
        {

        }

        /// <summary>
        /// Receives the delta time that the owner's update callback passes in.
        /// </summary>
        protected virtual void OnUpdate(float deltaTime)
        {

        }

        protected virtual void OnDestroy()
        {

        }

        protected virtual void OnEnable()
        {

        }

        protected virtual void OnDisable()
        {

        }

        /// <summary>
        /// Runs the base show logic before touching any asset, then overwrites the text of the
        /// entries keyed "tmp" and "txt" with fixed strings. The remaining lookups under the key
        /// "sss" call each getter of the asset reference once and discard what they return.
        /// </summary>
        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            TMP_Text testtmp = Owner.AssetReference.GetTMP("tmp");
            Text testtxt = Owner.AssetReference.GetText("txt");
            testtmp.text = "哈哈哈哈";
            testtxt.text = "解决解决军军";
            Owner.AssetReference.GetGameObj("sss");
            Owner.AssetReference.GetDGImage("sss");
            Owner.AssetReference.GetImage("sss");
            Owner.AssetReference.GetButton("sss");
            Owner.AssetReference.GetParam("sss");
            PlayFmodSoundParam param;
            Owner.AssetReference.TryGetAudioEvent("sss",out param);
            Owner.AssetReference.GetSprite("sss");

        }

        

        /// <summary>
        /// 打LOG
        /// </summary>
        public static void Log()
        {
            Debug.Log("在Hotfix工程里");
            Debug.LogWarning("在Hotfix工程里");
            Debug.LogError("在Hotfix工程里");
            // The Format variants substitute 111 for {0}, so each level prints the same text
            // followed by 111.
            Debug.LogFormat("在Hotfix工程里{0}", 111);
            Debug.LogWarningFormat("在Hotfix工程里{0}", 111);
            Debug.LogErrorFormat("在Hotfix工程里{0}", 111);
        }

        /// <summary>
        /// 引用占位
        /// </summary>
        public static void PlaceHolder()
        {

            //list无参变有参函数引用处理
            List<TestB> listtest = new List<TestB>();
            // Each member call below is made once and its result is discarded; the element type is
            // TestB, the private class at the end of this file.
            listtest.Add(null);
            listtest.AddRange(null);
            int count = listtest.Count;
            listtest.Clear();
            listtest.Contains(null);
            listtest.Remove(null);
            listtest.RemoveAt(0);
            listtest.IndexOf(null);
            listtest[0] = null;

            //字典无参变有参函数引用处理
            Dictionary<string, TestB> dicttest = new Dictionary<string, TestB>();
            // Same pattern for a Dictionary with string keys and TestB values, including
            // TryGetValue with an out variable and the Keys and Values collection types.
            dicttest.Add("asd", null);
            count = dicttest.Count;
            dicttest.Clear();
            dicttest.ContainsKey("sda");
            TestB testb;
            dicttest.TryGetValue("aasd", out testb);
            dicttest.Remove("asd");
            Dictionary<string, TestB>.KeyCollection keyCollection = dicttest.Keys;
            Dictionary<string, TestB>.ValueCollection valueCollection = dicttest.Values;

            //list有参无参处理
            List<object> objeclist = new List<object>();
            // Repeats the list calls with object as the element type.
            objeclist.Add(null);
            objeclist.AddRange(null);
            count = objeclist.Count;
            objeclist.Clear();
            objeclist.Contains(null);
            objeclist.Remove(null);
            objeclist.RemoveAt(0);
            objeclist.IndexOf(null);
            objeclist[0] = null;


            //字典有参无变无参处理
            Dictionary<object, object> objectdict = new Dictionary<object, object>();
            // Repeats the dictionary calls with object as both the key and the value type.
            objectdict.Add("asd", null);
            count = objectdict.Count;
            objectdict.Clear();
            objectdict.ContainsKey("sda");
            object obj;
            objectdict.TryGetValue("aasd", out obj);
            objectdict.Remove("asd");
            keyCollection = dicttest.Keys;
            valueCollection = dicttest.Values;

            //字典有参对象处理 TestB不引用
            Dictionary<string, object> dictodict = new Dictionary<string, object>();
            // Repeats the dictionary calls with string keys and object values, so TestB does not
            // appear in this block.
            dictodict.Add("asd", null);
            count = dictodict.Count;
            dictodict.Clear();
            dictodict.ContainsKey("sda");
            object testc;
            dictodict.TryGetValue("aasd", out testc);
            dictodict.Remove("asd");
            Dictionary<string, object>.KeyCollection dictoCollection = dictodict.Keys;
            Dictionary<string, object>.ValueCollection dictovalueCollection = dictodict.Values;

            //消息中心占位
            ILRuntimeMessager.AddListener("test1", MessageTest1);
            ILRuntimeMessager.AddListener("test2", MessageTest2);
            ILRuntimeMessager.AddListener("test1", MessageTest1);

            // The "test1" payload is a dictionary holding "key", which MessageTest1 indexes
            // directly; the "test2" payload is null, which MessageTest2 prints as "null".
            ILRuntimeMessager.Broadcast("test1", new Dictionary<string, object> { { "key", "jkjl" } }, true);
            ILRuntimeMessager.Broadcast("test2", null, true);

            // Removes both listeners using the same method references that added them, before
            // broadcasting both messages again with a null payload and false.
            ILRuntimeMessager.RemoveListener("test1", MessageTest1);
            ILRuntimeMessager.RemoveListener("test2", MessageTest2);

            ILRuntimeMessager.Broadcast("test1", null, false);
            ILRuntimeMessager.Broadcast("test2", null, false);

            //UPDASE事件监听占位
            Slider slider = null;
            // Attaches empty lambdas to a Slider, a Button, a Toggle and a ScrollRect event; the
            // Slider handler takes a float, the Toggle handler a bool and the ScrollRect handler a
            // Vector2.
            slider.onValueChanged.AddListener((value) => { });
            Button button = null;
            button.onClick.AddListener(() => { });
            Toggle toggle = null;
            toggle.onValueChanged.AddListener((value) => { });

            ScrollRect scroll = null;
            scroll.onValueChanged.AddListener((vec) => { });

        }

        public static void TestTimer()
        {
            // Starts a timer bound to OnTimerTest1, a delayed call of OnTimerTest2 whose
            // dictionary holds "key" = 3344, and a third timer whose callback removes OnTimerTest1
            // by its method reference.
            ILRuntimeTimer.Start(5f, 1f, -1, OnTimerTest1);
            ILRuntimeTimer.StartDelay(5f, OnTimerTest2, new Dictionary<string, object> { { "key", 3344 } });
            ILRuntimeTimer.Start(10f, 1f, 1, (param) => 
            {
                ILRuntimeTimer.Remove(OnTimerTest1);
            });
        }

        private static void OnTimerTest1(Dictionary<string, object> param)
        {
            // String concatenation calls the dictionary's ToString, which Dictionary inherits from
            // object, so the output shows the type name rather than the entries.
            Debug.Log("timer test 1 :" + param);
        }

        private static void OnTimerTest2(Dictionary<string, object> param)
        {
            Debug.Log("timer test 2 :" + param);
        }

        public static void MessageTest1(Dictionary<string, object> dic)
        {
            // Indexes "key" directly, so the payload must contain that key; the handler then
            // unregisters itself from "test1".
            Debug.Log(dic["key"]);
            ILRuntimeMessager.RemoveListener("test1", MessageTest1);
        }

        public static void MessageTest2(Dictionary<string, object> dic)
        {
            // Prints "null" for a null payload instead of calling ToString on it, then unregisters
            // itself from "test2".
            Debug.Log(dic == null ?"null": dic.ToString());
            ILRuntimeMessager.RemoveListener("test2", MessageTest2);
        }

        /// <summary>
        /// Performs eighteen GetComponent lookups, single and plural, on self, children and
        /// parents, for both ILRuntimeAssetReference and UIGrowFundPanel. The includeInactive
        /// overloads are used where they appear, and all results are logged. When nothing matches,
        /// Unity returns null from the single lookups and an empty array from the plural ones.
        /// </summary>
        public static void TestGetComponent( Component comp = null)
        {
            //挂载传挂载组件的GameObj,没挂载的传null

            var battleConfig1 = comp.GetComponent <ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig2 = comp.GetComponentInChildren<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig3 = comp.GetComponentInChildren<ILRuntimeMain.ILRuntimeAssetReference>(true);
            var battleConfig4 = comp.GetComponentInParent<ILRuntimeMain.ILRuntimeAssetReference>();

            var battleConfig5 = comp.GetComponents<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig6 = comp.GetComponentsInChildren<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig7 = comp.GetComponentsInChildren<ILRuntimeMain.ILRuntimeAssetReference>(true);
            var battleConfig8 = comp.GetComponentsInParent<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig9 = comp.GetComponentsInParent<ILRuntimeMain.ILRuntimeAssetReference>(true);

            var battleConfig10 = comp.GetComponent<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig11 = comp.GetComponentInChildren<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig12 = comp.GetComponentInChildren<HotfixProject.UI.UIGrowFundPanel>(true);
            var battleConfig13 = comp.GetComponentInParent<HotfixProject.UI.UIGrowFundPanel>();

            var battleConfig14 = comp.GetComponents<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig15 = comp.GetComponentsInChildren<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig16 = comp.GetComponentsInChildren<HotfixProject.UI.UIGrowFundPanel>(true);
            var battleConfig17 = comp.GetComponentsInParent<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig18 = comp.GetComponentsInParent<HotfixProject.UI.UIGrowFundPanel>(true);


            Debug.Log(battleConfig1);
            Debug.Log(battleConfig2);
            Debug.Log(battleConfig3);
            Debug.Log(battleConfig4);
            Debug.Log(battleConfig5);
            Debug.Log(battleConfig6);
            Debug.Log(battleConfig7);
            Debug.Log(battleConfig8);
            Debug.Log(battleConfig9);
            Debug.Log(battleConfig10);
            Debug.Log(battleConfig11);
            Debug.Log(battleConfig12);
            Debug.Log(battleConfig13);
            Debug.Log(battleConfig14);
            Debug.Log(battleConfig15);
            Debug.Log(battleConfig16);
            Debug.Log(battleConfig17);
            Debug.Log(battleConfig18);

        }


        /// <summary>
        /// Runs the same eighteen lookups through the GameObject overloads; the Component overload
        /// above is chosen only when the argument's static type is Component.
        /// </summary>
        public static void TestGetComponent(GameObject obj = null)
        {

            var battleConfig1 = obj.GetComponent<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig2 = obj.GetComponentInChildren<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig3 = obj.GetComponentInChildren<ILRuntimeMain.ILRuntimeAssetReference>(true);
            var battleConfig4 = obj.GetComponentInParent<ILRuntimeMain.ILRuntimeAssetReference>();

            var battleConfig5 = obj.GetComponents<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig6 = obj.GetComponentsInChildren<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig7 = obj.GetComponentsInChildren<ILRuntimeMain.ILRuntimeAssetReference>(true);
            var battleConfig8 = obj.GetComponentsInParent<ILRuntimeMain.ILRuntimeAssetReference>();
            var battleConfig9 = obj.GetComponentsInParent<ILRuntimeMain.ILRuntimeAssetReference>(true);

            var battleConfig10 = obj.GetComponent<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig11 = obj.GetComponentInChildren<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig12 = obj.GetComponentInChildren<HotfixProject.UI.UIGrowFundPanel>(true);
            var battleConfig13 = obj.GetComponentInParent<HotfixProject.UI.UIGrowFundPanel>();

            var battleConfig14 = obj.GetComponents<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig15 = obj.GetComponentsInChildren<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig16 = obj.GetComponentsInChildren<HotfixProject.UI.UIGrowFundPanel>(true);
            var battleConfig17 = obj.GetComponentsInParent<HotfixProject.UI.UIGrowFundPanel>();
            var battleConfig18 = obj.GetComponentsInParent<HotfixProject.UI.UIGrowFundPanel>(true);


            Debug.Log(battleConfig1);
            Debug.Log(battleConfig2);
            Debug.Log(battleConfig3);
            Debug.Log(battleConfig4);
            Debug.Log(battleConfig5);
            Debug.Log(battleConfig6);
            Debug.Log(battleConfig7);
            Debug.Log(battleConfig8);
            Debug.Log(battleConfig9);
            Debug.Log(battleConfig10);
            Debug.Log(battleConfig11);
            Debug.Log(battleConfig12);
            Debug.Log(battleConfig13);
            Debug.Log(battleConfig14);
            Debug.Log(battleConfig15);
            Debug.Log(battleConfig16);
            Debug.Log(battleConfig17);
            Debug.Log(battleConfig18);

        }

        /// <summary>
        /// Private element type for the generic collections in PlaceHolder; its explicit
        /// parameterless constructor does nothing.
        /// </summary>
        private class TestB
        {
            public TestB()
            {

            }
        }

    }
}
