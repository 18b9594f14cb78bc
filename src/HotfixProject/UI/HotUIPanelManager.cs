/*
 * Keeps one instance of each panel and decides how a newly shown panel affects the others.
 * GetPanel creates, initializes and caches panels by HotUIPanelNameEnum. planeStack orders stacked
 * panels for back navigation, and On_ShowplaneDict tracks the panels treated as shown so that
 * ShowNewPage can hide them. ShowPlane dispatches on the panel's uIPlaneType. The static S_ and
 * App_ methods are string- or int-based entry points onto the singleton, and Init opens the first
 * panel and hooks the Escape input.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System;
/// <summary>
/// UI管理器
/// </summary>
namespace HotFixProject.UI
{
    public class HotUIPanelManager
    {
        //单例模式
        private static HotUIPanelManager _instance;

        private Transform canvasTransform;

        //Canvas中最为常规的界面字典
        private Dictionary<HotUIPanelNameEnum, HotUIPanelBase> planeDict;
        //当前正在显示 且不会被弹出界面覆盖的界面 (有可能有多个) 
        private List<HotUIPanelBase> On_ShowplaneDict;
        //当前状态栈(只存储Normal Reverse)不存储 紧急弹出界面和提示界面
        private Stack<HotUIPanelBase> planeStack;

        //初始化
        public static void Init()
        {

            //进入游戏显示主界面
            Instance.ShowPlane(HotUIPanelNameEnum.选择学校Panel);
            // Each call adds another subscription to the Escape event.
            InputActionTools.instance.OnInputEscape += Instance.OnInputEscape;
     
        }



        public static void S_DownCanvasTransform()
        {
            Debug.Log("S_DownCanvasTransform");
            Instance.CanvasTransform.gameObject.SetActive(false);
        }
        public static void S_OpenCanvasTransform()
        {
            Instance.CanvasTransform.gameObject.SetActive(true);
        }
        /// <summary>
        /// The int must be a defined HotUIPanelNameEnum value, because the cast does not check it.
        /// The single-argument PushPanel overload is the one called.
        /// </summary>
        public static void S_PushPanel(int _UIEnum) {
            Debug.Log("S_PushPanel111");
            Instance.PushPanel((HotUIPanelNameEnum)_UIEnum);
        }
        public static void S_ShowPanel(string UIName)
        {
            Instance.ShowPlaneWithName(UIName);
        }
        /// <summary>
        /// The list is copied to an array that becomes the params argument, so each element reaches
        /// the panel's OnEnter(params object[]) as a separate item.
        /// </summary>
        public static void App_ShowPanel(string name,List<System.Object> objects)
        {
            Instance.ShowPlaneWithName( name,objects.ToArray());
        }

        public static void S_ClosePanel(string UIName)
        {
            Instance.ClosePlaneWithName(UIName);
        }


        //单例属性
        public static HotUIPanelManager Instance
        {
            // Created lazily on first access; every static wrapper goes through this one instance.
            get
            {
                if (_instance == null)
                {
                    _instance = new HotUIPanelManager();
                }
                return _instance;
            }
        }
        //获取Canvas变换
        public Transform CanvasTransform
        {
            get
            {
                // Unity's overloaded == also treats a destroyed Transform as null, so a replaced
                // canvas is looked up again by the object name "Canvas".
                if (canvasTransform == null)
                {
                    canvasTransform = GameObject.Find("Canvas").transform;
                }
                return canvasTransform;
            }
        }

        //构造函数
        public HotUIPanelManager()
        {
            On_ShowplaneDict = new List<HotUIPanelBase>();
            //创建界面栈
             planeStack = new Stack<HotUIPanelBase>();
        }

        /// <summary>
        /// Returns the cached panel, or builds one. The registered UIPlaneInfo supplies the class,
        /// whose full name is resolved with Type.GetType; the class is created through its
        /// parameterless constructor and initialized. Each enum value therefore maps to one panel,
        /// and its prefab is loaded at most once until ClearPlaneStack.
        /// </summary>
        public HotUIPanelBase GetPanel(HotUIPanelNameEnum _UIEnum)
        {
            
            if (planeDict == null)
            {
                //创建字典（存储所有实例化过的Canvas中的界面类)
                planeDict = new Dictionary<HotUIPanelNameEnum, HotUIPanelBase>();
            }
            //获取目标名字的面板
            HotUIPanelBase panel = DicTools.GetValue(planeDict, _UIEnum);
            if (panel == null)
            {
                string script_Type_Name = UIAttribute.GetUIPlaneInfoOfUIEnum(_UIEnum).type.ToString();

                panel =(HotUIPanelBase) Activator.CreateInstance(Type.GetType(script_Type_Name)); 
                
                // Init runs before caching, so if it throws, nothing is stored and the next
                // request tries again.
                panel.Init();
                //存储到字典中
                planeDict.Add(_UIEnum, panel);
            }
            return panel;
        }



        //进入新状态
        public void PushPanel( HotUIPanelNameEnum _UIEnum,params object[] objs)
        {
            // This overload pauses any top panel whatever the new panel's type, and it leaves
            // On_ShowplaneDict untouched. ShowPlane reaches it for ReverseChange panels, because
            // an object[] argument binds to the params parameter directly.
            HotUIPanelBase plane=GetPanel(_UIEnum);
            //暂停栈顶状态，把新状态加入栈顶，进入新状态
            if (planeStack.Count > 0)
            {
                HotUIPanelBase topPlane = planeStack.Peek();
                if (topPlane != null)
                {
                    topPlane.OnPause();//暂停上一个界面
                }
            }
            //存储新状态
            planeStack.Push(plane);

            //进入新状态
            plane.OnEnter(objs);
        }
        /// <summary>
        /// 推送面板
        /// </summary>
        /// <param name="obj"></param>
        public void PushPanel( HotUIPanelNameEnum _UIEnum,object obj)
        {
            // Only NewPage and ReverseChange panels hide the top and drop it from the shown list.
            // A PopUpWindow hides it but leaves it listed, and other types leave the panel below
            // visible.
            HotUIPanelBase plane = GetPanel(_UIEnum);

            //暂停栈顶状态，把新状态加入栈顶，进入新状态
            if (planeStack.Count > 0)
            {
                HotUIPanelBase topPlane = planeStack.Peek();
                if (topPlane != null)
                {
                    //换Page类界面和暂停类界面
                    if (plane.uIPlaneType == HotUIPanelType.NewPage || plane.uIPlaneType == HotUIPanelType.ReverseChange)
                    {
                        //暂停上一个界面
                        topPlane.OnPause();
                        //剔除面板
                        if (On_ShowplaneDict.Contains(topPlane))
                        {
                            On_ShowplaneDict.Remove(topPlane);
                        }
                    }
                    //弹出窗口
                    else if (plane.uIPlaneType == HotUIPanelType.PopUpWindow)
                    {
                        topPlane.OnPause();
                    }
                }
            }
            //存储新状态
            planeStack.Push(plane);
            // List.Add does not check for duplicates, so pushing a panel that is already listed
            // adds it again.
            On_ShowplaneDict.Add(plane);

            //进入新状态
            plane.OnEnter(obj);
        }
        /// <summary>
        /// 推送面板
        /// </summary>
        /// <param name="_UIEnum"></param>
        /// <param name="str"></param>
        public void PushPanel( HotUIPanelNameEnum _UIEnum, string str)
        {
            // Same rules as the object overload; only the OnEnter(string) call differs.
            HotUIPanelBase plane = GetPanel(_UIEnum);

            //暂停栈顶状态，把新状态加入栈顶，进入新状态
            if (planeStack.Count > 0)
            {
                HotUIPanelBase topPlane = planeStack.Peek();
                if (topPlane != null)
                {
                    //换Page类界面和暂停类界面
                    if (plane.uIPlaneType == HotUIPanelType.NewPage || plane.uIPlaneType == HotUIPanelType.ReverseChange)
                    {
                        //暂停上一个界面
                        topPlane.OnPause();
                        //剔除面板
                        if (On_ShowplaneDict.Contains(topPlane))
                        {
                            On_ShowplaneDict.Remove(topPlane);
                        }
                    }
                    //弹出窗口
                    else if (plane.uIPlaneType == HotUIPanelType.PopUpWindow)
                    {
                        topPlane.OnPause();
                    }
                }
            }
            //存储新状态
            planeStack.Push(plane);
            On_ShowplaneDict.Add(plane);

            //进入新状态
            plane.OnEnter(str);
        }
        /// <summary>
        /// 推送面板
        /// </summary>
        /// <param name="_UIEnum">要打开的UI界面</param>
        public void PushPanel(HotUIPanelNameEnum _UIEnum)
        {
            // Unlike the typed overloads, this one pauses any non-null top panel and removes it
            // from the shown list, whatever the new panel's type.
            HotUIPanelBase plane = GetPanel(_UIEnum);

            //暂停栈顶状态，把新状态加入栈顶，进入新状态
            if (planeStack.Count > 0)
            {
                HotUIPanelBase topPlane = planeStack.Peek();
                if (topPlane != null)
                {
                    //剔除面板
                    if (On_ShowplaneDict.Contains(topPlane))
                    {
                        On_ShowplaneDict.Remove(topPlane);
                    }
                    topPlane.OnPause();//暂停上一个界面
                }
            }
            //存储新状态
            planeStack.Push(plane);
            On_ShowplaneDict.Add(plane);

            //进入新状态
            plane.OnEnter();
        }
        /// <summary>
        /// 进入指定状态
        /// </summary>
        /// <param name="Plane"></param>
        public void PushPanel(HotUIPanelBase Plane)
        {
            if (Plane == null)
            {
                return;
            }

            //把当前状态出栈
            if (planeStack.Count > 0)
            {
                // The current top is hidden with OnExit but stays on the stack, and neither panel
                // is recorded in On_ShowplaneDict.
                planeStack.Peek().OnExit();
            }

            //把跳转状态压栈
            planeStack.Push(Plane);

            //执行状态的开始活动
            Plane.OnEnter();
        }

        /// <summary>
        /// 弹出状态(只应用于普通界面)
        /// </summary>
        public void PopPanel()
        {
            // Logs each stacked panel's object name, top first, since Stack enumerates in pop
            // order.
            foreach (var item in planeStack)
            {
                Debug.Log(item.goTransform.name);
            }

            // A stack of two or more closes the top and resumes the next. A single entry is only
            // popped and hidden, and it stays in On_ShowplaneDict. An empty stack is left alone.
            if (planeStack == null)
            {
                return;
            }
            //获取栈顶状态)
            if (planeStack.Count >= 2)
            {
                //关闭当前界面
                HotUIPanelBase popPlane = planeStack.Pop();
                // Example: with stack [Home, Settings] and Settings on top, Settings is hidden and
                // unlisted, then Home is resumed and listed again if it was missing.
                On_ShowplaneDict.Remove(popPlane);
                popPlane.OnExit();
                //显示状态
                planeStack.Peek().OnResume();
                if (!On_ShowplaneDict.Contains(planeStack.Peek()))
                {
                    On_ShowplaneDict.Add(planeStack.Peek());
                }
            }
            else if (planeStack.Count == 1)
            {
                //关闭当前界面
                planeStack.Pop().OnExit();
            }
        }
        /// <summary>
        /// 显示以特定规则
        /// 1 显示后，上次非常驻状态以下状态未触发隐藏。应该触发隐藏（PopUpWindow界面不会激发隐藏状态)
        /// </summary>
        /// <param name="_UIEnum"></param>
        public HotUIPanelBase ShowPlane(HotUIPanelNameEnum _UIEnum, params object[] objs)
        {
            // GetPanel builds and initializes the panel if needed, so a panel whose type matches
            // no case below is still created and returned.
            HotUIPanelBase Plane=GetPanel(_UIEnum);
            if (Plane == null)
                return null;

            // NewPage hides the other shown panels. Anaclisis, PopUpWindow and PopUpHint are
            // overlaid without touching the stack, and ReverseChange goes onto the stack. Any
            // other type value shows nothing.
            switch (Plane.uIPlaneType)
            {
                case HotUIPanelType.NewPage:
                    ShowNewPage(Plane, objs);
                    break;
                case HotUIPanelType.Anaclisis:
                    ShowPopUpHint(Plane, objs);
                    break;
                case HotUIPanelType.PopUpWindow:
                    ShowPopUpHint(Plane, objs);
                    break;
                case HotUIPanelType.PopUpHint:
                    ShowPopUpHint(Plane, objs);
                    break;
                case HotUIPanelType.ReverseChange:
                    PushPanel(_UIEnum, objs);
                    break;
            }
            return Plane;        
        }
        /// <summary>
        /// 显示界面(文本隔开)
        /// </summary>
        /// <param name="panelName"></param>
        public HotUIPanelBase ShowPlaneWithName(string panelName, params object[] objs)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not a HotUIPanelNameEnum member.
            HotUIPanelNameEnum _UIEnum=(HotUIPanelNameEnum) Enum.Parse(typeof(HotUIPanelNameEnum),panelName);
            return  ShowPlane(_UIEnum,objs);
        }
        /// <summary>
        /// 以新页面形式显示 (除PopUpHint)
        /// 1 隐藏除PopUpHint界面其他界面
        /// 2 将所有非隐藏界面保存 On_ShowplaneDict
        /// </summary>
        /// <param name="Plane"></param>
        public void ShowNewPage(HotUIPanelBase Plane,params object[] objs)
        {
            if (Plane == null)
            {
                return ;
            }
            //不存在其他界面的影响
            if (On_ShowplaneDict != null)
            {
                // Hidden panels stay in On_ShowplaneDict, and the stack is not touched. Example:
                // with [Home (NewPage), Toast (PopUpHint)] shown and a new page opened, Home
                // hides, Toast stays visible, and the list becomes [Home, Toast, New].
                foreach (var item in On_ShowplaneDict)
                {
                    if (item.uIPlaneType!= HotUIPanelType.PopUpHint)
                    {
                        item.OnExit();
                    }
                }
            }
            Plane.OnEnter(objs);
            // Added without a check, so showing the same page again lists it twice.
            On_ShowplaneDict.Add(Plane);
        }
        /// <summary>
        /// 以弹窗形式显示
        /// </summary>
        /// <param name="Plane"></param>
        public void ShowPopUpHint(HotUIPanelBase Plane,params object[] objs)
        {
            if (Plane == null)
            {
                return;
            }
            Plane.OnEnter(objs);
            // The Contains check keeps an overlay from being listed twice when it is shown
            // repeatedly.
            if (!On_ShowplaneDict.Contains(Plane))
            {
                On_ShowplaneDict.Add(Plane);
            }

        }

        /// <summary>
        /// 关闭界面
        /// 需注意的是 弹出界面的关闭不受界面栈影响
        /// </summary>
        /// <param name="_UIEnum"></param>
        public void ClosePlane( HotUIPanelNameEnum _UIEnum)
        {
            // GetPanel builds the panel if it was never opened, so closing an unopened panel still
            // loads and then hides it.
            HotUIPanelBase Plane = GetPanel(_UIEnum);
            //1 栈中界面关闭状态 调用栈内的状态逻辑
            if (Plane.uIPlaneType == HotUIPanelType.ReverseChange)
            {
                // PopPanel acts on the stack top, not on this particular panel.
                PopPanel();
                return;
            }

            //2 不支持游戏玩法逻辑的界面关闭
            if (On_ShowplaneDict.Contains(Plane))
            {
                // Other types are hidden and unlisted but stay on planeStack if they were pushed.
                On_ShowplaneDict.Remove(Plane);
            }
            Plane.OnExit();
        }
        public void ClosePlaneWithName(string panelName)
        {
            // Same steps as ClosePlane after the name is parsed; an unknown name throws from
            // Enum.Parse.
            HotUIPanelNameEnum _UIEnum =(HotUIPanelNameEnum) Enum.Parse(typeof(HotUIPanelNameEnum), panelName);
            HotUIPanelBase Plane = GetPanel(_UIEnum);
            if (Plane.uIPlaneType == HotUIPanelType.ReverseChange)
            {
                PopPanel();
                return;
            }

            //2 不支持游戏玩法逻辑的界面关闭
            if (On_ShowplaneDict.Contains(Plane))
            {
                On_ShowplaneDict.Remove(Plane);
            }
            Plane.OnExit();

        }


        public void DownCanvasTransform()
        {
            CanvasTransform.gameObject.SetActive(false);
        }
        public void OpenCanvasTransform()
        {
            CanvasTransform.gameObject.SetActive(true);
        }

        //清空界面栈
        public void ClearPlaneStack()
        {
           
            // Destroys each cached panel's root, including scene nodes bound when isLoadUI was
            // false, then resets all three collections, so later requests build fresh panels.
            foreach (var panel in planeDict.Values)
            {
                UnityEngine.Object.DestroyImmediate( panel.goTransform.gameObject);
            }    
            //清如字典
            planeDict.Clear();
            //清除状态栈
            planeStack.Clear();
            On_ShowplaneDict.Clear();
        }

        void OnInputEscape(string sceneName)
        {
      
            // Escape is handled only in the scene named TestAppHall. With more than one stacked
            // panel it steps back one; otherwise it shows the hint panel with a message-box type,
            // a confirmation text and Application.Quit as the confirm action.
            if (sceneName=="TestAppHall")
            {
                if (planeStack.Count > 1)
                {
                    _instance.PopPanel();
                }
                else
                {
                    ShowPlane(HotUIPanelNameEnum.提示弹框Panel, HintPoupPanel.HintType.popupMsgBox, "确认退出慕实？", new UnityAction(Application.Quit));
                }
            }
        }
    }
}
