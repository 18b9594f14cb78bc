// Stand-in for the host's ILRuntimeMain.ILRuntimeGridViewCell: a cell of a host grid view that carries a hotfix cell; the
// grid hands each cell its data through UpdateContent.
using System;
using GameLogic;

namespace ILRuntimeMain
{
    public partial class ILRuntimeGridViewCell : ILRuntimeComponent
    {
        public Action<ICellItemData> UpdateContentCallback { get; set; }

        public void UpdateContent(ICellItemData data)
        {
            UpdateContentCallback?.Invoke(data);
        }
    }
}
