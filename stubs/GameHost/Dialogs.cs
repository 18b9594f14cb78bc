// Stand-in for the host's UIManager dialogs and hints the game's screens use (QuaviNor.UI): the confirmation dialog keeps
// each dialog shown with its callbacks, for a test to press OK or Cancel; hints and item details are recorded.
using System;
using System.Collections.Generic;
using QuaviNor.InventoryPro.Dialogs;
using QuaviNor.Table;

namespace QuaviNor.InventoryPro.Dialogs
{
    /// <summary>A dialog on screen: its texts, and Confirm/Cancel, which press its buttons.</summary>
    public partial class InventoryUIDialogBase
    {
        public string Title;
        public string Content;
        internal Action<InventoryUIDialogBase> ok;
        internal Action<InventoryUIDialogBase> cancel;

        public void Confirm()
        {
            if (ok != null)
                ok(this);
        }

        public void Cancel()
        {
            if (cancel != null)
                cancel(this);
        }
    }
}

namespace QuaviNor.UI
{
    public partial class UIManager
    {
        public readonly ConfirmationDialog confirmationDialog = new ConfirmationDialog();

        /// <summary>The window back button: the top window closes.</summary>
        public void OnWindowBackBtnClick()
        {
            Back();
        }

        public void ShowCommonItemDetail(Item item)
        {
            HostCalls.Record("UIManager.ShowCommonItemDetail", item);
        }
    }

    public partial class CommonHint
    {
        public void ShowHint(string text)
        {
            HostCalls.Record("UIManager.commonHint.ShowHint", text);
        }
    }

    public partial class ConfirmationDialog
    {
        /// <summary>The dialogs shown, oldest first.</summary>
        public readonly List<InventoryUIDialogBase> Shown = new List<InventoryUIDialogBase>();

        public InventoryUIDialogBase Last
        {
            get { return Shown.Count == 0 ? null : Shown[Shown.Count - 1]; }
        }

        public void ShowDialog(object owner, string title, string content)
        {
            ShowDialog(owner, title, content, null, null);
        }

        public void ShowDialog(object owner, string title, string content, Action<InventoryUIDialogBase> ok, Action<InventoryUIDialogBase> cancel,
            bool showClose = false, bool oneButton = false, bool keepOpen = false)
        {
            var dialog = new InventoryUIDialogBase { Title = title, Content = content, ok = ok, cancel = cancel };
            Shown.Add(dialog);
            HostCalls.Record("UIManager.confirmationDialog.ShowDialog", title, content);
        }
    }
}
