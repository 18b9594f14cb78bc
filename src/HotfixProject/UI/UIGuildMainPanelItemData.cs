/*
 * Plain data item for one guild main-panel grid cell, holding a player's icon, border, VIP flags,
 * name, battle number, online state and apply type.
 */
using QuaviNor.Table;
using QuaviNor.UI;
using GameLogic;
using ILRuntimeMain;
using purchase;
using I2.Loc;
using UnityEngine;
using HotfixProject.Component;

namespace HotfixProject.UI
{
	public class UIGuildMainPanelItemData : ICellItemData
	{
		public object Data;
		public int Icon;
		public int Border;

		public bool VipMon;
		public bool Vip;
		public string PlayerName;
		public string BattleNum;
		public bool IsOnline;
		public long onLineDt;
		public ItemInUI Tpye;
		public ApplyType applyType;
		public int id;
	}
}
