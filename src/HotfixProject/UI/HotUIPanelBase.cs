/*
 * Base class for hot-fix UI panels. Init either instantiates the panel's prefab from
 * Config.UIassetBundle or binds an existing node under the canvas, then uses reflection to fill
 * fields marked with UIComponentPathAttribute. Layout data comes from
 * UIAttribute.GetUIPlaneInfoOfType, so the panel's attribute must already be registered.
 * HotUIPanelManager creates each panel, reads uIPlaneType and drives OnEnter, OnPause, OnResume
 * and OnExit, which only reorder and toggle goTransform.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace HotFixProject.UI
{
    /// <summary>
    /// UI界面的基类
    /// </summary>
    public abstract class HotUIPanelBase
    {
        /// <summary>
        /// 预制体的变换游戏物体
        /// </summary>
        public Transform goTransform;
        /// <summary>
        /// 界面类型判断值
        /// </summary>
        public HotUIPanelType uIPlaneType;

        /// <summary>
        /// Subclasses set this and uIPlaneType before calling base.Init, because Init reads this
        /// flag to choose between loading a prefab and finding a scene node.
        /// </summary>
        public bool isLoadUI = true;

        private UIPlaneInfo uIPlaneInfo;

        private Transform go_parent;

        /// <summary>
        /// 主要用于进行初始化操作
        /// （进行数据的读取）
        /// </summary>
        public virtual void Init()
        {
            Type script_Type = this.GetType();
            //加载预制体，并获取其Transform变换组件
            if (isLoadUI)
            {
                 uIPlaneInfo = UIAttribute.GetUIPlaneInfoOfType(script_Type);
                 string name_Type = uIPlaneInfo.UIEnum.ToString();
                 string parent = uIPlaneInfo.parent_Node;

                // A non-empty parent_Node is a child path under the canvas;
                // ScenesTransitionPanel's "NormalNode", for example, puts its prefab under
                // Canvas/NormalNode.
                if (parent!="")
                {
                    go_parent = HotUIPanelManager.Instance.CanvasTransform.Find(parent);
                }
                else {
                    go_parent = HotUIPanelManager.Instance.CanvasTransform;
                }
            
                // The asset is loaded by the enum member's name, and the clone is renamed to that
                // name, which drops Unity's "(Clone)" suffix.
                GameObject go = UnityEngine.Object.Instantiate(Config.UIassetBundle.LoadAsset<GameObject>(name_Type), go_parent);
                go.name = name_Type;
                goTransform = go.transform;
            }
            else {
                 uIPlaneInfo = UIAttribute.GetUIPlaneInfoOfType(script_Type);
                 // Without loading, path_Node names an existing node under the canvas, and that
                 // node becomes this panel's root.
                 goTransform = HotUIPanelManager.Instance.CanvasTransform.Find(uIPlaneInfo.path_Node);
            }

            // 获取脚本中定义的所有字段
            foreach (FieldInfo field in script_Type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                // 获取字段类型上的自定义属性
                object[] attributeArray = field.GetCustomAttributes(typeof(UIComponentPathAttribute), false);
                // 如果找到了自定义属性
                if (attributeArray != null && attributeArray.Length > 0)
                {
                    // 获取自定义属性有效数据(该字段相对该组件的路径)
                    string path = ((UIComponentPathAttribute)attributeArray[0]).path;
                    // An empty path binds a component on the root itself; otherwise the child at
                    // that path is searched. Example: a Slider field with path "Slider" gets
                    // goTransform.Find("Slider").GetComponent(typeof(Slider)). GetFields on the
                    // concrete type does not return private fields declared in base classes, so
                    // bound fields belong on the panel class.
                    if (path != "")
                    {
                        if (goTransform.Find(path) == null)
                        {
                            // A missing child is only logged, and the field keeps its previous
                            // value.
                            Debug.Log("不存在当前路径: " + path);
                        }
                        else
                        {
                            Component component = goTransform.Find(path).GetComponent(field.FieldType);
                            field.SetValue(this, component);
                        }
                    }
                    else
                    {
                        Component component = goTransform.GetComponent(field.FieldType);
                        field.SetValue(this, component);
                    }

                }
            }  

        }

        /// <summary>
        /// Each OnEnter overload ignores its argument here and leaves it to overrides. Setting the
        /// sibling index to childCount - 1 makes the panel the last child, which the canvas draws
        /// on top; with four siblings it becomes index 3.
        /// </summary>
        public virtual void OnEnter(string str)
        {
            //将当前界面调整到最上层
            goTransform.SetSiblingIndex(goTransform.parent.childCount-1);
            goTransform.gameObject.SetActive(true);
        }
 
        public virtual void OnEnter(object obj)
        {
            //将当前界面调整到最上层
            goTransform.SetSiblingIndex(goTransform.parent.childCount - 1);
            goTransform.gameObject.SetActive(true);
        }
        public virtual void OnEnter(params object[] objs)
        {
            //将当前界面调整到最上层
            goTransform.SetSiblingIndex(goTransform.parent.childCount - 1);
            goTransform.gameObject.SetActive(true);
        }

        //打开一个界面(每个界面都应该实现自己的OnEnter状态)
        public virtual void OnEnter()
        {
            //将当前界面调整到最上层
            goTransform.SetSiblingIndex(goTransform.parent.childCount-1);
            goTransform.gameObject.SetActive(true);
        }
        //关闭
        public virtual void OnExit()
        {
            //将界面设置为隐藏状态
            goTransform.gameObject.SetActive(false);
        }
        //暂停
        public virtual void OnPause()
        {
            //将界面设置为隐藏状态
            goTransform.gameObject.SetActive(false);

        }
        //继续
        public virtual void OnResume()
        {
            //将界面设置为显示状态
            goTransform.gameObject.SetActive(true);
        }
        /// <summary>
        /// 当销毁面板前会调用该方法 
        /// 用于移除监听
        /// 释放内存操作
        /// </summary>
        public virtual void OnDestory()
        {
           
        }



    }
}
