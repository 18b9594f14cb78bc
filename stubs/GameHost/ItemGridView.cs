// Stand-in for the game's QuaviNor.UI.UIMobileItemGridView: a list view that makes one cell per data item, a clone of
// the cell prefab (Resources "UICells/" + the cell class, a placeholder unless the host put one there) carrying an
// ILRuntimeGridViewCell of the class CellClasses names for the data's type, and hands each cell its data. Cells are
// reused on the next update; cells past the data are hidden.
using System.Collections.Generic;
using FancyScrollView.Example08;
using GameLogic;
using ILRuntimeMain;
using UnityEngine;

namespace QuaviNor.UI
{
    public partial class UIMobileItemGridView : MonoBehaviour
    {
        /// <summary>Cell data type -> the hotfix cell class that shows it (the cell prefab the list's prefab names).</summary>
        public static readonly Dictionary<string, string> CellClasses = new Dictionary<string, string>
        {
            { "HotfixProject.UI.UIGuildMainPanelItemData", "HotfixProject.UI.UIGuildMainPanelItem" },
            { "HotfixProject.UI.UIGuildRecuitItemData", "HotfixProject.UI.UIGuildRecuitItem" },
            { "HotfixProject.UI.UIActivityExchangeCellData", "HotfixProject.UI.UIActivityExchangeCell" },
            { "HotfixProject.UI.UIGrowFundCellData", "HotfixProject.UI.UIGrowFundCell" },
            { "HotfixProject.UI.UIPrivacyPersonalInfoCollectSettingCellData", "HotfixProject.UI.UIPrivacyPersonalInfoCollectSettingCell" },
        };

        /// <summary>The cells made so far, in list order.</summary>
        public readonly List<ILRuntimeGridViewCell> Cells = new List<ILRuntimeGridViewCell>();

        /// <summary>The data shown, and the cell the list was last jumped to.</summary>
        public ICellItemData[] Data = new ICellItemData[0];
        public int JumpedTo;

        public void UpdateContents(ICellItemData[] items, bool keepPosition = true)
        {
            Data = items;
            for (int i = 0; i < items.Length; i++)
            {
                if (i == Cells.Count)
                    Cells.Add(MakeCell(items[i]));
                Cells[i].gameObject.SetActive(true);
                Cells[i].UpdateContent(items[i]);
            }
            for (int i = items.Length; i < Cells.Count; i++)
                Cells[i].gameObject.SetActive(false);
        }

        public void JumpTo(int index, Alignment alignment)
        {
            JumpedTo = index;
        }

        public void Relayout()
        {
        }

        private ILRuntimeGridViewCell MakeCell(ICellItemData data)
        {
            string cellClass;
            CellClasses.TryGetValue(data.GetType().FullName, out cellClass);
            var prefab = Resources.Load<GameObject>("UICells/" + cellClass);
            prefab.SetActive(false);
            var cell = prefab.GetComponent<ILRuntimeGridViewCell>() ?? prefab.AddComponent<ILRuntimeGridViewCell>();
            cell.ClassFullPath = cellClass;
            var go = Object.Instantiate(prefab, transform);
            go.name = "cell_" + Cells.Count;
            return go.GetComponent<ILRuntimeGridViewCell>();
        }
    }
}
