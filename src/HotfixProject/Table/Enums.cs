/*
 * Declares plain enums in which every member carries an explicit integer value, so reordering
 * members never changes the numbers, while renumbering one changes what any stored integer maps
 * to. Some members carry System.ComponentModel Description attributes that can be read back
 * through reflection.
 */
using ILRuntimeMain;
using System;
using System.ComponentModel;

#pragma warning disable CS1591
namespace HotfixProject.Table
{
	public enum ActivityTriggerType
	{
		ATT_FixedTime = 0,
		ATT_NewPlayer = 1,
	}
	public enum ActivityType
	{
		/// <summary>
		/// The only negative member in this file. Since default(ActivityType) is 0, an unset field
		/// reads as EA_PlayerFirstPay, not EA_Null.
		/// </summary>
		EA_Null = -1,
		EA_PlayerFirstPay = 0,
		EA_SevenDayLogin = 1,
		EA_BattlePass = 2,
		EA_Turntable = 3,
		EA_GrowFund = 4,
		EA_Exchange_RedHeart = 5,
	}
	/// <summary>
	/// Description lookups return text only for members 0 through 14; members 15 through 20 declare
	/// no Description attribute.
	/// </summary>
	public enum AdType
	{
		[Description("局内芯片选择看广告刷新")]
		AT_ResetUpgradeCard = 0,
		[Description("游戏结束看广告多倍磁带")]
		AT_GameOverDoubleBouns = 1,
		[Description("局内看广告复活")]
		AT_Relive = 2,
		[Description("挂机界面每天N次看广告获得物品")]
		AT_DailyAdReward = 3,
		[Description("看广告增加体力")]
		AT_Stamina = 4,
		[Description("商店免费商品")]
		AT_ShopGift = 5,
		[Description("看广告免费抽秘宝")]
		AT_ADFodder = 6,
		[Description("局内看广告增加武器词缀")]
		AT_AddWeaponAffix = 7,
		[Description("局内看广告增加武器等级")]
		AT_UpgradeWeaponLevel = 8,
		[Description("看广告立刻获得N小时挂机奖励")]
		AT_RapidAFK = 9,
		[Description("快速挂机奖励领取时看广告翻倍")]
		AT_RapidAFKDouble = 10,
		[Description("正常挂机奖励领取时看广告翻倍")]
		AT_AFKDouble = 11,
		[Description("日常任务看广告奖励翻倍")]
		AT_DailyAwardDouble = 12,
		[Description("周常任务看广告奖励翻倍")]
		AT_WeeklyAwardDouble = 13,
		[Description("局内芯片选择看广告增加三张")]
		AT_IncreaseUpgradeCard = 14,
		AT_GetCoinInGameShop = 15,
		AT_FullHpInGameShop = 16,
		AT_AdventureLevelUpAwardDouble = 17,
		AT_SevenDayLoginDouble = 18,
		AT_OnlineAwardDouble = 19,
		AT_AdventureGetAll = 20,
	}
	public enum AdventureChooseType
	{
		AdventureChooseCoin = 0,
		AdventureChooseHeart = 1,
		AdventureChooseBomb = 2,
		AdventureChooseWeapon = 3,
		AdventureChooseChip = 4,
		AdventureChooseItem = 5,
		AdventureChooseFixed = 6,
	}
	public enum AwardType
	{
		AwardTypeFirst = 0,
		AwardTypeScore1 = 1,
		AwardTypeScore2 = 2,
		AwardTypeScore3 = 3,
		AwardTypeScore4 = 4,
		AwardTypeScore5 = 5,
	}
	public enum BountyResetType
	{
		ResetByDay = 0,
		ResetByWeek = 1,
	}
	public enum ChestType
	{
		ChestNormal = 0,
		ChestDiamond = 1,
		ChestAll = 2,
	}
	public enum CleanRoomDropType
	{
		CleanRoomDropTypeItem = 0,
		CleanRoomDropTypeWeapon = 1,
		CleanRoomDropTypeCoin = 2,
		CleanRoomDropTypeHeart = 3,
		CleanRoomDropTypeSpecialHeart = 4,
		CleanRoomDropTypeBomb = 5,
		CleanRoomDropTypeEnergy = 6,
	}
	public enum ClubPermission
	{
		ClubDemise = 0,
		ClubPostChange = 1,
		ClubNoticeUpdate = 2,
		ClubMemberManage = 3,
		ClubMemberFire = 4,
		ClubDescUpdate = 5,
	}
	public enum CurrencyType
	{
		CurrencyTypeFree = 0,
		CurrencyTypeRMB = 1,
		CurrencyTypeAd = 2,
		CurrencyTypeItem = 3,
	}
	/// <summary>
	/// DifficultAll is 0, so it is also the value of any unset Difficulty field.
	/// </summary>
	public enum Difficulty
	{
		DifficultAll = 0,
		DifficultNormal = 1,
		DifficultHard = 2,
		DifficultOC = 3,
	}
	public enum ExclusiveActivationType
	{
		Skill = 0,
		Card = 1,
	}
	public enum ExtraAwardFrom
	{
		/// <summary>
		/// EAF_None at 0 is the default for an unset field.
		/// </summary>
		EAF_None = 0,
		EAF_BattlePass = 1,
		EAF_VIPWeekly = 2,
		EAF_VIPMonthly = 3,
		EAF_VIPAllLife = 4,
		EAF_Macus_AFKEnhance = 5,
		EAF_Macus_CassetteRecycle = 6,
		EAF_Ad = 7,
		EAF_AdventureLevel = 8,
		EAF_WarriorPass = 9,
	}
	public enum GachaRarity
	{
		GachaRare = 0,
		GachaRareMaterial = 1,
		GachaEpic = 2,
		GachaEpicMaterial = 3,
		GachaLegend = 4,
		GachaLegendMaterial = 5,
	}
	/// <summary>
	/// Values run 0 to 8 in declaration order, with ItemCC at 2 between ItemC at 1 and ItemB at 3.
	/// </summary>
	public enum ItemRarity
	{
		ItemD = 0,
		ItemC = 1,
		ItemCC = 2,
		ItemB = 3,
		ItemBB = 4,
		ItemA = 5,
		ItemAA = 6,
		ItemS = 7,
		ItemSS = 8,
	}
	/// <summary>
	/// Values run 0 through 32 with no gaps, so an int in that range always casts to a named
	/// member.
	/// </summary>
	public enum ItemType
	{
		Cassette = 0,
		Diamond = 1,
		WeaponTrial = 2,
		ChipUpgrade = 3,
		WeaponUnlock = 4,
		HeroUnlock = 5,
		DiamondChest = 6,
		ItemTypeMod = 7,
		WeaponUpgrade = 8,
		Stamina = 9,
		Common = 10,
		VA = 11,
		Package = 12,
		ItemTypeModExChange = 13,
		VAExChange = 14,
		VAFragment = 15,
		ActivityBattlePassCoin = 16,
		HeroSkinItem = 17,
		AvatarFrame = 18,
		ItemTypeAvatar = 19,
		MasterWeaponFragment = 20,
		AccountExp = 21,
		BountyTicket = 22,
		Gacha = 23,
		ConsumableItem = 24,
		ChipPlate = 25,
		ChipFragment = 26,
		HiggsBoson = 27,
		ExclusiveStuff = 28,
		Fragment = 29,
		Currency = 30,
		Mushroom = 31,
		ClubExp = 32,
	}
	/// <summary>
	/// JPNone is 0 and the default; the rest run 1 through 25 without gaps.
	/// </summary>
	public enum JumpPage
	{
		JPNone = 0,
		JPAgentVA = 1,
		JPAgentMod = 2,
		JPGacha = 3,
		JPFriend = 4,
		JPLabWeaponUpgrade = 5,
		JPLabChipUpgrade = 6,
		JPAFK = 7,
		JPRapidAFK = 8,
		JPLevelMap = 9,
		JPAgentHero = 10,
		JPShop = 11,
		JPTower = 12,
		JPEliteLevel = 13,
		JPMakus = 14,
		JPExclusive = 15,
		JPMission = 16,
		JPStarGate = 17,
		JPGachaChip = 18,
		JPAgentItem = 19,
		JPBounty = 20,
		JPMissionWeekly = 21,
		JPGrowthShop = 22,
		JPExclusiveChip = 23,
		JPClub = 24,
		JPCrystal = 25,
	}
	/// <summary>
	/// Win's Description repeats its name, while Max_Damage's Description differs from its member
	/// name.
	/// </summary>
	public enum LabelCondition
	{
		[Description("Win")]
		Win = 0,
		[Description("最大输出")]
		Max_Damage = 1,
	}
	public enum ModEnhanceType
	{
		AllEnhance = 0,
		HPEnhance = 1,
		DamageEnhance = 2,
	}
	public enum ModType
	{
		ModTypeArms = 0,
		ModTypeProtect = 1,
		ModTypeExplore = 2,
	}
	public enum MushroomType
	{
		Strength = 0,
		Defence = 1,
		Balance = 2,
	}
	/// <summary>
	/// Platform_Unknow is 0, so an unset field reads as unknown.
	/// </summary>
	public enum PlatformType
	{
		Platform_Unknow = 0,
		Platform_Android = 1,
		Platform_iOS = 2,
	}
	public enum RandomType
	{
		Fixed = 0,
		Random = 1,
		Random2 = 2,
	}
	/// <summary>
	/// A separate five-step scale from ItemRarity, where the same letter has another number. For
	/// example, B is 2 here but ItemB is 3, so casting one enum to the other by value gives a
	/// different letter.
	/// </summary>
	public enum Rarity
	{
		D = 0,
		C = 1,
		B = 2,
		A = 3,
		S = 4,
	}
	/// <summary>
	/// PerTwoDay and PerThreeDay come after PerMonth at 4 and 5, so numeric order doesn't follow
	/// interval length.
	/// </summary>
	public enum RefreshTimeType
	{
		Never = 0,
		PerDay = 1,
		PerWeek = 2,
		PerMonth = 3,
		PerTwoDay = 4,
		PerThreeDay = 5,
	}
	public enum RelicObeliskSelectType
	{
		RelicObeliskSelectTypeRarity = 0,
		RelicObeliskSelectTypeSpecialTag = 1,
		RelicObeliskSelectTypeSpecialEveryTag = 2,
		RelicObeliskSelectTypeFirstRoom = 3,
	}
	/// <summary>
	/// CannotRelive is 0 and therefore the default mode.
	/// </summary>
	public enum ReliveMode
	{
		CannotRelive = 0,
		ByDiamond = 1,
		ByReliveCoin = 2,
		ByAd = 3,
	}
	/// <summary>
	/// SceneDropTypeNone at 0 is the default for an unset field.
	/// </summary>
	public enum SceneDropType
	{
		SceneDropTypeNone = 0,
		SceneDropTypeCommon = 1,
		SceneDropTypeEnergy = 2,
		SceneDropTypeItem = 3,
		SceneDropTypeCoin = 4,
		SceneDropTypeHealth = 5,
		SceneDropTypeToken = 6,
		SceneDropTypeExtension = 7,
	}
	/// <summary>
	/// None at 0 is the default for an unset field.
	/// </summary>
	public enum ServerAffix
	{
		None = 0,
		SA_CassetteRecycle = 1,
		SA_AFKEnhance = 2,
	}
	public enum ShareType
	{
		ST_MissionSucceedPerDay = 0,
		ST_MissionFailPerDay = 1,
	}
	public enum ShelfShowType
	{
		SST_ShowAll = 0,
		SST_ShowNext = 1,
	}
	public enum ShopType
	{
		CurrencyShop = 0,
		RMBShop = 1,
	}
	/// <summary>
	/// Its numbers 0 to 2 line up with Never, PerDay and PerWeek in RefreshTimeType.
	/// </summary>
	public enum TCRefreshType
	{
		TCRefreshTypeNever = 0,
		TCRefreshTypeDaily = 1,
		TCRefreshTypeWeekly = 2,
	}
}
