/*
 * Draws one level row of a grow fund grid. Each row has up to three free and three paid rewards, a
 * claim button, a continue-claim button and the connecting star lines above and below.
 * UIGrowFundCellData carries the row's level, the player's adventure level, the claim flags and
 * the pass flag. OnUpdateContent turns these into locked, taken or claimable states. A successful
 * claim writes the returned activity data back into the save data.
 */
using QuaviNor.Table;
using QuaviNor.UI;
using GameLogic;
using I2.Loc;
using ILRuntimeMain;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
	/// <summary>
	/// freeHightlight and payedHightlight are read at the same index as their award lists, so each
	/// must be at least as long as its award list.
	/// </summary>
	public class UIGrowFundCellData : ICellItemData
	{
		public int level;
		public List<ItemNumPair> freeAwards;
		public List<bool> freeHightlight;
		public List<ItemNumPair> payedAwards;
		public List<bool> payedHightlight;
		public bool freeGet;
		public bool payedGet;
		public int adventureLevel;
		public int activityID;
		public bool buyedPass;
		public bool isFirst;
		public bool isLast;
	}

	public class UIGrowFundCell : UIGridViewCellBase
	{
		PortraitUIMobileAdventureIcon adventureIcon;
		TextMeshProUGUI adventureNameLabel;

		List<PortraitUIMobileUnitDisplay> freeDisplay;
		List<PortraitUIMobileUnitDisplay> payedDisplay;

		Button takeBtn;
		PortraitUIMobileGrayButton takeBtnGray;
		GameObject takeBtnHint;

		Button continueTakeBtn;
		PortraitUIMobileGrayButton continueTakeBtnGray;
		GameObject continueTakeHint;

		GameObject takedAllTip;

		Image lineUpImage;
		Image lineDownImage;
		Sprite starLineNormal;
		Sprite starLineHL;

		public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
		{
			base.Init(owner);
			// Element lookup runs in the owner's awake callback, not in Init. The display list
			// fields stay null until then.
			owner.AwakeCallback = OnAwake;
		}
		protected void OnAwake()
		{
			adventureIcon = Owner.AssetReference.GetGameObj("adventure_icon").GetComponent<PortraitUIMobileAdventureIcon>();
			adventureNameLabel = Owner.AssetReference.GetTMP("adventure_level");

			freeDisplay = new List<PortraitUIMobileUnitDisplay>(3);
			payedDisplay = new List<PortraitUIMobileUnitDisplay>(3);
			// There are exactly three slots per row (free_1 to free_3 and payed_1 to payed_3), so
			// a fourth award in a list is never shown.
			for (int i = 0; i < 3; i++)
			{
				var instance = Owner.AssetReference.GetUniyDisplay("free_" + (i + 1));
				freeDisplay.Add(instance);

				instance = Owner.AssetReference.GetUniyDisplay("payed_" + (i + 1));
				payedDisplay.Add(instance);
			}

			takeBtn = Owner.AssetReference.GetButton("take");
			takeBtnHint = Owner.AssetReference.GetGameObj("take_btn_hint");
			takeBtnGray = takeBtn.GetComponent<PortraitUIMobileGrayButton>();

			continueTakeBtn = Owner.AssetReference.GetButton("continue_take");
			continueTakeHint = Owner.AssetReference.GetGameObj("continue_take_btn_hint");
			continueTakeBtnGray = continueTakeBtn.GetComponent<PortraitUIMobileGrayButton>();

			takedAllTip = Owner.AssetReference.GetGameObj("taked_all_tip");

			lineUpImage = Owner.AssetReference.GetImage("star_line_up");
			lineDownImage = Owner.AssetReference.GetImage("star_line_down");

			starLineNormal = Owner.AssetReference.GetSprite("star_line_normal");
			starLineHL = Owner.AssetReference.GetSprite("star_line_hl");
		}
		protected override void OnUpdateContent(ICellItemData baseCellData)
		{
			var cellData = baseCellData as UIGrowFundCellData;

			adventureIcon.Refresh(cellData.level);
			adventureNameLabel.text = PortraitUIMobileAdventureLevelUpPanel.GetStepFullName(cellData.level);
			for (int i = 0; i < freeDisplay.Count; i++)
			{
				if (freeDisplay[i] != null)
				{
					if (i < cellData.freeAwards.Count)
					{
						freeDisplay[i].gameObject.SetActive(true);
						freeDisplay[i].RefreshUI(cellData.freeAwards[i].ID, cellData.freeAwards[i].Num, false);
						if (cellData.freeHightlight[i])
							freeDisplay[i].SetHighLight();
						// Being below the row's level takes precedence over taken. A free reward
						// shows as taken only once the level is reached and freeGet is set.
						if (cellData.adventureLevel < cellData.level)
							freeDisplay[i].SetLocked();
						else if (cellData.freeGet)
							freeDisplay[i].SetTaken();
					}
					else
						freeDisplay[i].gameObject.SetActive(false);
				}
			}

			for (int i = 0; i < payedDisplay.Count; i++)
			{
				if (payedDisplay[i] != null)
				{
					if (i < cellData.payedAwards.Count)
					{
						payedDisplay[i].gameObject.SetActive(true);
						payedDisplay[i].RefreshUI(cellData.payedAwards[i].ID, cellData.payedAwards[i].Num, false);
						if (cellData.payedHightlight[i])
							payedDisplay[i].SetHighLight();

						// For paid rewards, a reached level with an unbought pass also shows
						// locked. For example, at level reached, payedGet false and buyedPass
						// false, the reward shows locked.
						if (cellData.adventureLevel < cellData.level)
							payedDisplay[i].SetLocked();
						else if (cellData.payedGet)
							payedDisplay[i].SetTaken();
						else if (!cellData.buyedPass)
							payedDisplay[i].SetLocked();
					}
					else
						payedDisplay[i].gameObject.SetActive(false);
				}
			}


			// This runs on every content update of a reused cell, so old handlers are removed
			// before new ones are bound. Otherwise clicks would fire handlers from earlier rows.
			takeBtn.onClick.RemoveAllListeners();
			continueTakeBtn.onClick.RemoveAllListeners();

			// Below the row's level, the claim button is greyed and only shows the level hint.
			if (cellData.adventureLevel < cellData.level)
			{
				takeBtn.gameObject.SetActive(true);
				continueTakeBtn.gameObject.SetActive(false);
				takedAllTip.gameObject.SetActive(false);

				takeBtnHint.SetActive(false);
				takeBtnGray.SetGray(true);

				takeBtn.onClick.AddListener(() => {
					UIManager.Instance.commonHint.ShowHint(LocalizationManager.GetTranslation("Adventure_Pass_Not_Reach_Level"));
				});
			}
			else
			{
				// Once the level is reached, the first claim is the free reward. After that the
				// continue button claims the paid reward. When both are claimed, the all-taken tip
				// replaces both buttons.
				if (!cellData.freeGet)
				{
					takeBtn.gameObject.SetActive(true);
					continueTakeBtn.gameObject.SetActive(false);
					takedAllTip.gameObject.SetActive(false);

					takeBtnHint.SetActive(true);
					takeBtnGray.SetGray(false);

					BindReceive(takeBtn, cellData);
				}
				else
				{
					if (cellData.buyedPass)
					{
						if (!cellData.payedGet)
						{
							takeBtn.gameObject.SetActive(false);
							continueTakeBtn.gameObject.SetActive(true);
							takedAllTip.gameObject.SetActive(false);

							continueTakeHint.SetActive(true);
							continueTakeBtnGray.SetGray(false);

							BindReceive(continueTakeBtn, cellData);
						}
						else
						{
							takeBtn.gameObject.SetActive(false);
							continueTakeBtn.gameObject.SetActive(false);
							takedAllTip.gameObject.SetActive(true);
						}
					}
					else
					{
						// Free reward claimed but pass not bought: the continue button is shown
						// greyed, and tapping it only shows the pass-not-unlocked hint.
						takeBtn.gameObject.SetActive(false);
						continueTakeBtn.gameObject.SetActive(true);
						takedAllTip.gameObject.SetActive(false);

						continueTakeHint.SetActive(false);
						continueTakeBtnGray.SetGray(true);

						continueTakeBtn.onClick.AddListener(() => {
							UIManager.Instance.commonHint.ShowHint(LocalizationManager.GetTranslation("Adventure_Pass_Not_Unlock_Pass"));
						});
					}
				}
			}

			// The top line is hidden on the first row and lit once this level is reached. The
			// bottom line is hidden on the last row and lit only once the player is past this
			// level. For example, adventureLevel 5 on row 5 lights the top line but not the bottom
			// one.
			lineUpImage.gameObject.SetActive(!cellData.isFirst);
			if (!cellData.isFirst)
				lineUpImage.sprite = cellData.adventureLevel >= cellData.level ? starLineHL : starLineNormal;

			lineDownImage.gameObject.SetActive(!cellData.isLast);
			if (!cellData.isLast)
				lineDownImage.sprite = cellData.adventureLevel <= cellData.level ? starLineNormal : starLineHL;
		}

		/// <summary>
		/// Sends the claim for this row's activity and level. On success it saves the items and
		/// replaces the stored activity data. The cell itself is not redrawn here.
		/// </summary>
		void BindReceive(Button btn, UIGrowFundCellData cellData)
		{
			btn.onClick.RemoveAllListeners();

			btn.onClick.AddListener(() =>
			{
				var request = new purchase.PlayerRequestActivityGrowFundGetAward();
				request.activityID = cellData.activityID;
				request.level = cellData.level;

				HotfixNetWorkManager.ActivityGrowFundGetAwardAsync(request, (header, reply) => {
					if (header.Errno == 0)
					{
						var saveData = ILRuntimeUtil.GetSaveData();
						saveData.SaveGetItems(reply.getItems, true, true);
						saveData.activityInfo[cellData.activityID] = reply.activityData;
					}
				});
			});
		}
	}
}
