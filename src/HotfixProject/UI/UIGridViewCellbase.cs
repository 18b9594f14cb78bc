/*
 * Abstract base for grid cells. Init routes the owner cell's content-update callback to
 * OnUpdateContent, which each subclass implements to draw its data item. The Owner cast throws if
 * the owner is not an ILRuntimeGridViewCell.
 */
using QuaviNor.UI;
using GameLogic;
using ILRuntimeMain;
using I2.Loc;
using UnityEngine;
using HotfixProject.Component;
using UnityEngine.UI;
using TMPro;

namespace HotfixProject.UI
{
	/// <summary>
	/// Cell UI基类
	/// </summary>
	public abstract class UIGridViewCellBase : Component.ComponentBase
	{
		public new ILRuntimeGridViewCell Owner => (ILRuntimeGridViewCell)base.Owner;

		public override void Init(ILRuntimeComponentInterface owner)
		{
			base.Init(owner);
			Owner.UpdateContentCallback = OnUpdateContent;
		}

		protected abstract void OnUpdateContent(ICellItemData baseCellData);
	}
}
