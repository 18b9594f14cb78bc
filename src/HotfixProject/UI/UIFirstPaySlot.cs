/*
 * Shows one day of a first-purchase track. RefrshUI looks up that day's reward row by award id,
 * track id and day. It sets the day label and the taken marker, then fills reward units. The units
 * are drawn from a reusable pool of units made from a template under a root transform, and some
 * are marked as highlighted. The owning panel turns the day's frame highlight on or off
 * separately.
 */
using QuaviNor.Table;
using QuaviNor.UI;
using GameLogic;
using I2.Loc;
using ILRuntimeMain;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace HotfixProject.UI
{
	public class UIFirstPaySlot : Component.ComponentBase
	{
		PortraitUIMobileUnitDisplay template;
		Transform spawnRoot;
		GameObject getedHint;
		GameObject highLight;
		TextMeshProUGUI dayLabel;

		public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
		{
			base.Init(owner);
			template = Owner.AssetReference.GetUniyDisplay("template");
			var ob = Owner.AssetReference.GetGameObj("spawnRoot");
			spawnRoot = ob ? ob.transform : null;
			getedHint = Owner.AssetReference.GetGameObj("getedHint");
			highLight = Owner.AssetReference.GetGameObj("highLight");
			dayLabel = Owner.AssetReference.GetTMP("dayLabel");
		}

		public void RefrshUI(int awardId, int id, int day)
		{
			var payData = Activity_PlayerFirstPayManager.Instance.GetItem(awardId, id, day);
			bool taken = PortraitUIMobileFirstRecharge.IsTaken(id, day);
			bool canTake = PortraitUIMobileFirstRecharge.IsEnable(id, day);
			dayLabel.text = string.Format(LocalizationManager.GetTranslation("UI_FirstRecharge_Days"), day);
			getedHint.SetActive(taken);

			// 刷新奖励
			foreach (var unit in spawned)
			{
				unit.gameObject.SetActive(false);
			}

			if (payData.Awards != null)
			{
				var spawnIndex = 0;
				for (int i = 0; i < payData.Awards.Count; i++)
				{
					var item = payData.Awards[i];
					var unit = MethodExtensionGlobal.GetOne(template, ref spawnIndex, spawned, spawnRoot, false);

					unit.RefreshUI(item.ID, item.Num, false);

					// A unit is highlighted only if the Highlight list has an entry at that index
					// and it is true. A shorter list leaves the remaining awards unhighlighted.
					if (payData.Highlight.Count > i && payData.Highlight[i])
						unit.SetHighLight();

				}
			}
		}

		public void ShowHighLight(bool showHighLight) 
		{
			highLight.SetActive(showHighLight);
		}

		List<PortraitUIMobileUnitDisplay> spawned = new List<PortraitUIMobileUnitDisplay>();
	}
}
