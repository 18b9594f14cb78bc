// Stand-in for the host's QuaviNor.UI.UIManager: the window stack, and the host's hints, which are recorded.
using System.Collections.Generic;
using UnityEngine;

namespace QuaviNor.UI
{
    public partial class UIManager
    {
        public static UIManager Instance { get; private set; } = new UIManager();

        static UIManager()
        {
            Frames.Resetting += () => Instance = new UIManager();
        }

        /// <summary>The open windows, the top one last.</summary>
        public readonly List<UIWindowBase> windows = new List<UIWindowBase>();

        public readonly CommonHint commonHint = new CommonHint();

        /// <summary>Puts an inactive window on top and activates it (Awake, OnEnable); it shows after its Start.</summary>
        public void Open(UIWindowBase window)
        {
            windows.Add(window);
            window.showPending = true;
            window.gameObject.SetActive(true);
        }

        /// <summary>The top window hides and is destroyed; the one under it, now on top, refreshes.</summary>
        public void Back()
        {
            if (windows.Count == 0)
                return;
            var top = windows[windows.Count - 1];
            windows.RemoveAt(windows.Count - 1);
            top.OnHide();
            Object.Destroy(top.gameObject);
            if (windows.Count > 0)
                windows[windows.Count - 1].OnRefresh();
        }
    }

    public partial class CommonHint
    {
        public void ShowErrorHint(string text)
        {
            HostCalls.Record("UIManager.commonHint.ShowErrorHint", text);
        }
    }
}
