/*
 * Shows a first-purchase reward panel with two day-by-day reward tracks: a "cheap" track (first
 * buy) and a "more" track (more spending). The track shown is picked with one toggle. The private
 * Init looks up the UI elements once. RefreshUI then reads the saved activity data and lays out
 * the day slots, hero names, the charged amount and the button states. Both the server refresh and
 * a successful claim write the returned activity data into GameManager's saved data, then call
 * RefreshUI(false) so the current toggle choice is kept.
 */
using QuaviNor;
using QuaviNor.General;
using QuaviNor.Table;
using QuaviNor.UI;
using GameLogic;
using GameManager = GameLogic.GameManager;
using HotfixProject.Component;
using I2.Loc;
using ILRuntimeMain;
using purchase;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
	public class UIFirstPayPanel : PanelBase
	{
		/// <summary>
		/// Track id for the first-buy rewards. Passed as the track id to GetMaxDay, IsEnable,
		/// IsTaken and the slots, and sent as firstPayID when the toggle is on.
		/// </summary>
		public static int firstBuyActivityId = 1;
		/// <summary>
		/// Track id for the more-spending rewards. Sent as firstPayID when the toggle is off.
		/// </summary>
		public static int moreCostActivityId = 2;

		private static int singleConsumeId = 2;
		private static int singleConsumeDay = 1;

		public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
		{
			base.Init(owner);
			// Element lookup is put off until the owner's start callback runs the parameterless
			// Init. RefreshUI dereferences these fields, so it must not run before that.
			Owner.StartCallback = Init;
		}

		private void Init()
		{
			var ob = Owner.AssetReference.GetGameObj("cheapTemplate");
			ob = Owner.AssetReference.GetGameObj("defaultToggle");
			defaultToggle = ob ? ob.GetComponent<Toggle>() : null;
			// The toggle handler calls RefreshUI(false) so the refresh does not force the toggle
			// back on from inside its own change event.
			if (defaultToggle) defaultToggle.onValueChanged.AddListener(on => RefreshUI(false));

			ob = Owner.AssetReference.GetGameObj("reference");

			var spawnedObjs = Owner.AssetReference.GetGameObjList("cheapSpawned");
			// A missing list leaves the slot list as it was. Each object is added only when
			// ComponentManager finds its component, so slot indices follow the order of the found
			// objects.
			if (spawnedObjs != null)
			{
				cheapSpawned.Clear();
				for (int i = 0; i < spawnedObjs.Count; i++)
				{
					var obj = spawnedObjs[i];
					var uiData = obj.GetComponent<ILRuntimeComponent>();
					if (ComponentManager.TryGetComponent(uiData, out var comp))
					{
						cheapSpawned.Add(comp as UIFirstPaySlot);
					}
				}
			}

			spawnedObjs = Owner.AssetReference.GetGameObjList("moreSpawned");
			if (spawnedObjs != null)
			{
				moreSpawned.Clear();
				for (int i = 0; i < spawnedObjs.Count; i++)
				{
					var obj = spawnedObjs[i];
					var uiData = obj.GetComponent<ILRuntimeComponent>();
					if (ComponentManager.TryGetComponent(uiData, out var comp))
					{
						moreSpawned.Add(comp as UIFirstPaySlot);
					}
				}
			}

			cheapHeroName = Owner.AssetReference.GetTMP("cheapHeroName"); 
			moreHeroName = Owner.AssetReference.GetTMP("moreHeroName");  
			cheapPayLabel = Owner.AssetReference.GetTMP("cheapPayLabel");
			morePayLabel = Owner.AssetReference.GetTMP("morePayLabel");

			cheapGoButton = Owner.AssetReference.GetButton("cheapGoButton");
			moreGoButton = Owner.AssetReference.GetButton("moreGoButton");

			cheapTakeButton = Owner.AssetReference.GetButton("cheapTakeButton");
			moreTakeButton = Owner.AssetReference.GetButton("moreTakeButton");

			cheapDetailButton = Owner.AssetReference.GetButton("cheapDetailButton");
			moreDetailButton = Owner.AssetReference.GetButton("moreDetailButton");

			if (cheapGoButton) cheapGoButton.onClick.AddListener(OnClickGoButton);
			if (moreGoButton) moreGoButton.onClick.AddListener(OnClickGoButton);

			if (cheapTakeButton) cheapTakeButton.onClick.AddListener(OnClickTakeButton);
			if (moreTakeButton) moreTakeButton.onClick.AddListener(OnClickTakeButton);

			// The cheap detail button opens the hero detail and the more detail button opens the
			// story and skin panel. Each is keyed by a configured skin id.
			if (cheapDetailButton) cheapDetailButton.onClick.AddListener(() => ShowHeroDetail(QuaviNorConfig.Instance.firstPayFreeHeroSkinID));
			if (moreDetailButton) moreDetailButton.onClick.AddListener(() => ShowSkinDetail(QuaviNorConfig.Instance.advPayFreeHeroSkinID));

			ob = Owner.AssetReference.GetGameObj("cheapGrayButton");
			cheapGrayButton = ob ? ob.GetComponent<PortraitUIMobileGrayButton>() : null;
			ob = Owner.AssetReference.GetGameObj("moreGrayButton");
			moreGrayButton = ob ? ob.GetComponent<PortraitUIMobileGrayButton>() : null;
		}

		protected override void OnWindowShow()
		{
			base.OnWindowShow();
			RefreshUI();

		}

		protected override void OnWindowRefresh()
		{
			base.OnWindowRefresh();

			// Asks the server for changed activity info. On success it stamps the last gift update
			// time in ticks and overwrites each changed entry by key. On any nonzero error nothing
			// is stored and the UI is not refreshed.
			HotfixNetWorkManager.UpdateActivityInfoAsync(new PlayerRequestUpdateActivityInfo(), (head, reply) =>
			{
				if (head.Errno == 0)
				{
					GameManager.Instance.savedData.lastGiftInfoUpdateTime = DateTime.Now.Ticks;
					if (reply.changedActivityInfo != null)
					{
						foreach (var pair in reply.changedActivityInfo)
						{
							GameManager.Instance.savedData.activityInfo[pair.Key] = pair.Value;
						}
					}
					RefreshUI(false);
				}
			});
		}

		List<UIFirstPaySlot> cheapSpawned = new List<UIFirstPaySlot>();
		List<UIFirstPaySlot> moreSpawned = new List<UIFirstPaySlot>();

		/// <summary>
		/// Latest enabled day of each track. It stays -1 until some day is enabled, and RefreshUI
		/// uses -1 to show the go-to-shop button instead of the claim button.
		/// </summary>
		private int nowCheapDay = -1;
		private int nowMoreDay = -1;
		private bool cheapCanGet = false;
		private bool moreCanGet = false;
		/// <summary>
		/// firstOn resets the toggle to the cheap track. It is true only when the window is shown;
		/// every later refresh passes false.
		/// </summary>
		void RefreshUI(bool firstOn = true)
		{
			PlayerSaveData saveData = GameManager.Instance.savedData;

			saveData.TryGetActivity(ActivityType.FirstPayFress, out int key, out var activityInfo, out var activity);
			if (firstOn) defaultToggle.isOn = true;

			// 刷新每日格子
			MethodExtensionGlobal.GetActivityStep(ActivityType.FirstPayFress, out var stepKey, out var stepInfo, out var stepActivity);
			// GetMaxDay gives each track's day count. The loops run that many days even when there
			// are fewer slots, so claim state is still read for days that have no slot.
			firstChargeDays = PortraitUIMobileFirstRecharge.GetMaxDay(stepActivity.AwardID, firstBuyActivityId);
			moreCostDays = PortraitUIMobileFirstRecharge.GetMaxDay(stepActivity.AwardID, moreCostActivityId);

			// All slots are hidden first, so slots beyond the current day count stay hidden after
			// a refresh.
			foreach (var item in cheapSpawned)
			{
				item.Owner.GetMono().gameObject.SetActive(false);
			}
			cheapCanGet = false;
			moreCanGet = false;
			for (int i = 0; i < firstChargeDays; i++)
			{
				if (i < cheapSpawned.Count)
				{
					var item = cheapSpawned[i];

					item.RefrshUI(stepActivity.AwardID, firstBuyActivityId, i + 1);
					item.ShowHighLight(false);
					item.Owner.GetMono().gameObject.SetActive(true);
				}
				// Days are checked in order, so nowCheapDay ends as the highest enabled day. For
				// example, if days 1 and 2 are enabled, it ends at 2.
				if (PortraitUIMobileFirstRecharge.IsEnable(firstBuyActivityId, i + 1))
				{
					nowCheapDay = i + 1;
					cheapCanGet = true;
				}
				if (PortraitUIMobileFirstRecharge.IsTaken(firstBuyActivityId, i + 1))
					lastCheapTakenDay = i + 1;
			}
			foreach (var item in moreSpawned)
			{
				item.Owner.GetMono().gameObject.SetActive(false);
			}
			for (int i = 0; i < moreCostDays; i++)
			{
				if (i < moreSpawned.Count)
				{
					var item = moreSpawned[i];

					item.RefrshUI(stepActivity.AwardID, moreCostActivityId, i + 1);
					item.Owner.GetMono().gameObject.SetActive(true);
					item.ShowHighLight(false);
				}
				if (PortraitUIMobileFirstRecharge.IsEnable(moreCostActivityId, i + 1))
				{
					nowMoreDay = i + 1;
					moreCanGet = true;
				}
				if (PortraitUIMobileFirstRecharge.IsTaken(moreCostActivityId, i + 1))
					lastMoreTakenDay = i + 1;
			}

			var cheapHeroSkin = HeroSkinManager.Instance.GetItem(QuaviNorConfig.Instance.firstPayFreeHeroSkinID);
			var moreHeroSkin = HeroSkinManager.Instance.GetItem(QuaviNorConfig.Instance.advPayFreeHeroSkinID);

			// 刷新英雄名
			cheapHeroName.text = PortraitUIMobieAgentDetailLitePanel.GetHeroName(cheapHeroSkin.HeroID);
			moreHeroName.text = moreHeroSkin.Name;

			// Both labels show the ChargeScore stat as a display price. They fall back to "0" when
			// the stat dictionary is null or has no ChargeScore entry.
			var l = string.Format(LocalizationManager.GetTranslation( "UI_Window_FirstRecharge_Charged"),
					activityInfo.statData != null && activityInfo.statData.TryGetValue((int)PlayerStatType.ChargeScore, out var value) ? value.ChargeScoreToDisplayPrice() : "0"
				);
			cheapPayLabel.text = l;
			morePayLabel.text = l;

			// 刷新领取按钮状态
			if (nowCheapDay > lastCheapTakenDay && nowCheapDay - 1 < cheapSpawned.Count)
			{
				cheapSpawned[nowCheapDay - 1].ShowHighLight(true);
			}
			if (nowMoreDay > lastMoreTakenDay && nowMoreDay - 1 < moreSpawned.Count)
				moreSpawned[nowMoreDay - 1].ShowHighLight(true);

			// Claim button states. nowDay -1 with lastTaken 0 hides the claim button and shows the
			// go button. Equal values show the claim button greyed, because that day is already
			// taken. A larger nowDay shows it active.
			cheapTakeButton.gameObject.SetActive(nowCheapDay >= lastCheapTakenDay);
			moreTakeButton.gameObject.SetActive(nowMoreDay >= lastMoreTakenDay);

			cheapGrayButton.SetGray(nowCheapDay == lastCheapTakenDay);
			moreGrayButton.SetGray(nowMoreDay == lastMoreTakenDay);

			cheapGoButton.gameObject.SetActive(nowCheapDay < 0);
			moreGoButton.gameObject.SetActive(nowMoreDay < 0);
		}

		/// <summary>
		/// The parameter is used as a skin id. The detail view is opened for the hero that owns
		/// that skin.
		/// </summary>
		public void ShowHeroDetail(int heroId)
		{
			var hero = HeroSkinManager.Instance.GetItem(heroId);
			QuaviNor.General.ManagerBase<PortailtHallUIManager>.instance.ShowAgentDetailLite(hero.HeroID);
		}

		public void ShowSkinDetail(int heroId)
		{
			var hero = HeroSkinManager.Instance.GetItem(heroId);
			QuaviNor.General.ManagerBase<PortailtHallUIManager>.instance.ShowAgentStoryAndSkinPanel(hero.HeroID, false);
		}

		/// <summary>
		/// Finds the first-pay activity in the saved data. Its key is both the activityID sent in
		/// the claim request and the slot the reply is stored under.
		/// </summary>
		static bool TryGetActivity(out int key, out ActivityData activityInfo, out Activity activity)
		{
			var saveData = GameManager.Instance.savedData;
			return saveData.TryGetActivity(ActivityType.FirstPayFress, out key, out activityInfo, out activity);
		}

		void OnClickGoButton()
		{
			QuaviNor.General.ManagerBase<PortailtHallUIManager>.instance.LevelMapShowShopPanel(ShopJumpType.Diamond);
		}

		void OnClickTakeButton()
		{
			// Nothing is sent when the activity is not found. The toggle decides both the track id
			// and which current day is claimed.
			if (TryGetActivity(out int key, out var _, out var activity))
			{
				HotfixNetWorkManager.ActivityPlayerFirstPayAsync(new PlayerRequestActivityPlayerFirstPay()
				{
					activityID = key,
					firstPayID = defaultToggle.isOn ? firstBuyActivityId : moreCostActivityId,
					day = defaultToggle.isOn ? nowCheapDay : nowMoreDay,
				},
				((head, reply) =>
				{
					if (head.Errno == 0)
					{
						// On success, the granted items are saved and the stored activity entry is
						// replaced by the reply. The refresh then reads the new taken state.
						GameManager.Instance.savedData.SaveGetItems(reply.getItems, true, true);
						GameManager.Instance.savedData.activityInfo[key] = reply.activityData;
						RefreshUI(false);
					}
				}));
			}
		}

		public UnityEngine.UI.Toggle defaultToggle;

		TextMeshProUGUI cheapHeroName;
		TextMeshProUGUI moreHeroName;
		TextMeshProUGUI cheapPayLabel;
		TextMeshProUGUI morePayLabel;

		UnityEngine.UI.Button cheapGoButton;
		UnityEngine.UI.Button moreGoButton;

		UnityEngine.UI.Button cheapTakeButton;
		UnityEngine.UI.Button moreTakeButton;

		UnityEngine.UI.Button cheapDetailButton;
		UnityEngine.UI.Button moreDetailButton;

		PortraitUIMobileGrayButton cheapGrayButton;
		PortraitUIMobileGrayButton moreGrayButton;

		PortraitUIMobileUIReference reference;

		/// <summary>
		/// Highest taken day of each track. It is 0 until a day is taken, which lets a first
		/// claimable day 1 compare as greater.
		/// </summary>
		int lastCheapTakenDay;
		int lastMoreTakenDay;
		int firstChargeDays;
		int moreCostDays;
	}
}
