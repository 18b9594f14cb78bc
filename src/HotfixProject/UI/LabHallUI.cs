/*
 * Hall panel that, when initialized, fills its parent and binds its user and all-categories
 * buttons. Entering also shows the 搜索栏 panel, and exiting closes the 用户界面 panel that the user
 * button may have opened.
 */
using UnityEngine.UI;

namespace HotFixProject.UI
{
    [UIAttribute(HotUIPanelNameEnum.LabHall, typeof(LabHallUI), "NormalNode")]
    public class LabHallUI : HotUIPanelBase
    {
        [UIComponentPath("用户Btn")]
        private Button UserBtn;
        [UIComponentPath("全部分类Btn")]
        private Button AllClassifyBtn;

        public override void Init()
        {
            uIPlaneType = HotUIPanelType.ReverseChange;
            isLoadUI = true;
            base.Init();
            // Resets position and scale and zeroes sizeDelta, so the RectTransform covers exactly
            // the area its anchors define, whatever the prefab was saved with.
            goTransform.localPosition = UnityEngine.Vector3.zero;
            goTransform.localScale = UnityEngine.Vector3.one;
            goTransform.GetComponent<UnityEngine.RectTransform>().sizeDelta = UnityEngine.Vector2.zero;
            UserBtn.onClick.AddListener(OnClickUserBtn);
            AllClassifyBtn.onClick.AddListener(OnClickAllClassifyBtn);
            return;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.搜索栏);
        }

        public override void OnExit()
        {
            // The user panel is closed before the base exit, because OnClickUserBtn may have
            // opened it while this hall was shown.
            HotUIPanelManager.Instance.ClosePlane(HotUIPanelNameEnum.用户界面);
            base.OnExit();
        }

        public void OnClickUserBtn()
        {
            HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.用户界面);
        }

        /// <summary>
        /// Bound to AllClassifyBtn in Init.
        /// </summary>
        public void OnClickAllClassifyBtn()
        {
            HotUIPanelManager.Instance.ShowPlane(HotUIPanelNameEnum.实验类型Panel);
        }
    }
}
