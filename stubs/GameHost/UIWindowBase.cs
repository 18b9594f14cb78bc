// Stand-in for the host's QuaviNor.UI.UIWindowBase: a window of the host's window stack (UIManager). A window opened in a frame
// shows after its Start, on the next frame; `window.OnBtnBack()` steps the stack back once.
using ILRuntimeMain;

namespace QuaviNor.UI
{
    public partial class UIWindowBase : ILRuntimeComponent
    {
        internal bool showPending;

        /// <summary>The window's own controls (the back button's handler).</summary>
        public UIWindowBase window
        {
            get { return this; }
        }

        /// <summary>Closes the top window of the stack and refreshes the one under it.</summary>
        public void OnBtnBack()
        {
            UIManager.Instance.Back();
        }

        protected override void Start()
        {
            base.Start();
            if (showPending)
            {
                showPending = false;
                OnShow();
            }
        }

        protected internal virtual void OnShow() { }
        protected internal virtual void OnHide() { }
        protected internal virtual void OnRefresh() { }
    }
}
