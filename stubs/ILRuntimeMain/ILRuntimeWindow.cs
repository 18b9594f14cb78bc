// Stand-in for the host's ILRuntimeMain.ILRuntimeWindow: a window of the host's window stack that carries a hotfix panel.
// The stack shows it (showCallback), goes back from it (hideCallback) and refreshes it when it is on top again (refreshCallback).
using System;
using System.Collections.Generic;
using QuaviNor.UI;

namespace ILRuntimeMain
{
    public partial class ILRuntimeWindow : UIWindowBase
    {
        public Action showCallback;
        public Action hideCallback;
        public Action refreshCallback;

        /// <summary>The data the opener passed (OpenPanel's last argument), set before Awake.</summary>
        public Dictionary<string, object> InitedData;

        public ILRuntimeAssetReference assetReference
        {
            get { return AssetReference; }
        }

        protected internal override void OnShow()
        {
            showCallback?.Invoke();
        }

        protected internal override void OnHide()
        {
            hideCallback?.Invoke();
        }

        protected internal override void OnRefresh()
        {
            refreshCallback?.Invoke();
        }
    }
}
