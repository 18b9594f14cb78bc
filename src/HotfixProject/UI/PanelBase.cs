/*
 * Base for hot-update window panels: it exposes the owner as an ILRuntimeWindow and, in Init,
 * routes that window's show, hide and refresh callbacks to virtual hooks that subclasses override.
 */
using ILRuntimeMain;
using UnityEngine.UI;
using HotfixProject.Component;
using QuaviNor.UI;
namespace HotfixProject.UI
{
    [ILRuntimeNotDisplay]
    public class PanelBase : ComponentBase
    {
        public new ILRuntimeWindow Owner
        {
            // Throws InvalidCastException if the owner is not an ILRuntimeWindow.
            get { return (ILRuntimeWindow) base.Owner; }
        }

        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.showCallback = OnWindowShow;
            Owner.hideCallback = OnWindowHide;
            Owner.refreshCallback = OnWindowRefresh;
        }

        protected virtual void OnWindowShow()
        {
        }

        protected virtual void OnWindowHide()
        {
        }

        protected virtual void OnWindowRefresh()
        {
        }
    }
}
