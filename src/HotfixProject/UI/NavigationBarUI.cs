/*
 * Navigation bar panel whose only behavior is a search button that opens the 搜索栏 panel through the
 * panel manager's ShowPlane. isLoadUI is false, and the attribute passes a scene path as its
 * fourth argument.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using LitJson;

namespace HotFixProject.UI
{
    /// <summary>
    /// 导航栏
    /// </summary>
    [UIAttribute(HotUIPanelNameEnum.导航栏, typeof(NavigationBarUI), null, "NormalNode/LabHall/实验列表/导航栏")]

    public class NavigationBarUI : HotUIPanelBase
    {
        /// <summary>
        /// 搜索按钮
        /// </summary>
        [UIComponentPath("搜索Btn")]
        Button SearchBtn;







        public override void Init()
        {
            uIPlaneType = HotUIPanelType.Anaclisis;
            isLoadUI = false;
            base.Init();
            SearchBtn.onClick.AddListener(() => { 
                HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.搜索栏);
            });
        }

        /// <summary>
        /// Adds nothing to the base entry behavior.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
        }

    }
}
