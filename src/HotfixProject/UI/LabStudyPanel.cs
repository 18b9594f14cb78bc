/*
 * Runs the bottom menu of the lab study hall: the 实操 button plays a click sound and pushes the lab
 * hall panel, and the 我的 button pushes the personal main panel.
 */
using UnityEngine.UI;

namespace HotFixProject.UI
{
    //使用UI特性标记Panel脚本绑定的界面预置，绑定的父节点（这里需要绑定顶层界面），以及创建Panel的名称
    [UI(HotUIPanelNameEnum.实学大厅Panel, typeof(LabStudyPanel), "NormalNode")]

    class LabStudyPanel:HotUIPanelBase
    {
        #region 泛应用组件
        [UIComponentPath("底部菜单/实操Btn", false)]
        private Button labhallbth;
        [UIComponentPath("底部菜单/我的Btn", false)]
        private Button userDatabth;
        #endregion
        public override void Init()
        {
            base.Init();
            // The layer type is assigned after base.Init, as the lab hall search panel also does.
            uIPlaneType = HotUIPanelType.ReverseChange;

            labhallbth.onClick.AddListener(OnClickLabHallBtn);
            userDatabth.onClick.AddListener(OnClickUserDataBtn);
        }

        public void OnClickLabHallBtn()
        {
            SoundControl.instance.PlayAudio("点击");
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验大厅Panel);
        }

        public void OnClickUserDataBtn()
        {
            // Unlike the lab hall button, this one plays no sound.
            HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.我的主界面Panel);
        }
    }
}
