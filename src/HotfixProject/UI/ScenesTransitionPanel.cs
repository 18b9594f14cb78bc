/*
 * Scene transition panel registered under the NormalNode canvas child. Its prefab is loaded by its
 * enum name, and its "Slider" child's Slider component is bound to slider.
 */
using System;
using HotFixProject.UI;
using UnityEngine;
using UnityEngine.UI;


namespace HotFixProject.UI
{
    /// <summary>
    /// 场景过渡界面
    /// </summary>
    [UIAttribute(HotUIPanelNameEnum.场景过渡Panel,typeof(ScenesTransitionPanel),"NormalNode")]
    class ScenesTransitionPanel : HotUIPanelBase
    {
        /// <summary>
        /// 用于进度显示
        /// </summary>
        [UIComponentPath("Slider", false)]
        Slider slider = null;

        Action<float> OnValueChanged;

        public override void Init()
        {
            // Both values are set before base.Init because Init reads isLoadUI, and the manager
            // reads uIPlaneType right after Init returns.
            uIPlaneType = HotUIPanelType.NewPage;
            isLoadUI = true;
            base.Init();
        }
        public override void OnEnter(params object[] objs)
        {
            base.OnEnter(objs);
        }

    }
}
