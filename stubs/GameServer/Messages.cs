// Stand-in for the game server's protocol messages (namespace purchase): a PlayerRequest/Callback pair per operation,
// with the fields the game's screens write and read.
using System.Collections.Generic;
using EvdeRex;

namespace purchase
{
    public class PlayerRequestADGainClearanceReward : NetCommand { }
    public class CallbackADGainClearanceReward : NetCommand { }
    public class PlayerRequestActivityBattlePassFillScore : NetCommand { }
    public class CallbackActivityBattlePass : NetCommand { }
    public class PlayerRequestActivityBattlePassGetAward : NetCommand { }
    public class PlayerRequestActivityExchangeGetAward : NetCommand { public int activityID, id, num; }
    public class CallbackActivityExchangeGetAward : NetCommand { public GetItemInfo getItems; public ActivityData activityData; }
    public class PlayerRequestActivityGetCoupon : NetCommand { }
    public class CallbackActivityGetCoupon : NetCommand { }
    public class PlayerRequestActivityGrowFundGetAward : NetCommand { public int activityID, level; }
    public class CallbackActivityGrowFundGetAward : NetCommand { public GetItemInfo getItems; public ActivityData activityData; }
    public class PlayerRequestActivityPlayerFirstPay : NetCommand { public int activityID, firstPayID, day; }
    public class CallbackActivityPlayerFirstPay : NetCommand { public GetItemInfo getItems; public ActivityData activityData; }
    public class PlayerRequestActivitySevenDayLogin : NetCommand { }
    public class CallbackActivitySevenDayLogin : NetCommand { }
    public class PlayerRequestActivityUseCoupon : NetCommand { }
    public class CallbackActivityUseCoupon : NetCommand { }
    public class PlayerRequestAdRewardDaily : NetCommand { }
    public class CallbackAdRewardDaily : NetCommand { }
    public class PlayerRequestAddModMaxSize : NetCommand { }
    public class CallbackAddModMaxSize : NetCommand { }
    public class PlayerRequestAddVoidArtifactMaxSize : NetCommand { }
    public class CallbackAddVoidArtifactMaxSize : NetCommand { }
    public class PlayerRequestAdventureLevelUpAwardDouble : NetCommand { }
    public class CallbackAdventureLevelUpAwardDouble : NetCommand { }
    public class PlayerRequestApplyJoinClub : NetCommand { public int id; }
    public class CallbackApplyJoinClub : NetCommand { }
    public class PlayerRequestAssetRecycle : NetCommand { }
    public class CallbackAssetRecycle : NetCommand { }
    public class PlayerRequestBattleData : NetCommand { }
    public class CallbackBattleData : NetCommand { }
    public class PlayerRequestBattleEndStats : NetCommand { }
    public class CallbackBattleEndStats : NetCommand { }
    public class PlayerRequestBattleStart : NetCommand { }
    public class CallbackBattleStart : NetCommand { }
    public class PlayerRequestBountyEnhanceLevel : NetCommand { }
    public class CallbackBountyEnhanceLevel : NetCommand { }
    public class PlayerRequestBuyActivityBattlePass : NetCommand { }
    public class CallbackBuyActivityBattlePass : NetCommand { }
    public class PlayerRequestBuyActivityGrowFund : NetCommand { public int activityID; }
    public class CallbackBuyActivityGrowFund : NetCommand { public Product product; }
    public class PlayerRequestBuyChapterBattlePass : NetCommand { }
    public class CallbackBuyChapterBattlePass : NetCommand { }
    public class PlayerRequestBuyShopItem : NetCommand { public int shopID, level, shelfIndex, shopItemIndex, shopItemID; }
    public class CallbackBuyShopItem : NetCommand { public Product product; }
    public class PlayerRequestBuyUnlockHero : NetCommand { }
    public class CallbackBuyUnlockHero : NetCommand { }
    public class PlayerRequestBuyVIPCard : NetCommand { }
    public class CallbackBuyVIPCard : NetCommand { }
    public class PlayerRequestBuyWarriorPass : NetCommand { }
    public class CallbackBuyWarriorPass : NetCommand { }
    public class PlayerRequestCalFightValue : NetCommand { }
    public class CallbackCalFightValue : NetCommand { }
    public class PlayerRequestChangeHero : NetCommand { }
    public class CallbackChangeHero : NetCommand { }
    public class PlayerRequestChangePost : NetCommand { public string playerId; public int post; }
    public class CallbackChangePost : NetCommand { public int id; }
    public class PlayerRequestCheat : NetCommand { }
    public class Callback : NetCommand { public ActivityData activityData; public Dictionary<int, long> leftItems; }
    public class PlayerRequestCheatGM : NetCommand { }
    public class PlayerRequestCheckBattleCheat : NetCommand { }
    public class CallbackCheckBattleCheat : NetCommand { }
    public class PlayerRequestCheckBattleData : NetCommand { }
    public class CallbackCheckBattleData : NetCommand { }
    public class PlayerRequestCheckStamina : NetCommand { }
    public class CallbackCheckStamina : NetCommand { }
    public class PlayerRequestChooseAwardInGame : NetCommand { }
    public class PlayerRequestChooseMasterWeapon : NetCommand { }
    public class CallbackChooseMasterWeapon : NetCommand { }
    public class PlayerRequestCommonUpgrade : NetCommand { }
    public class CallbackCommonUpgrade : NetCommand { }
    public class PlayerRequestCompleteResearch : NetCommand { }
    public class CallbackCompleteResearch : NetCommand { }
    public class PlayerRequestCompleteRiftInGame : NetCommand { }
    public class PlayerRequestCreateBountyLobby : NetCommand { }
    public class CallbackCreateBountyLobby : NetCommand { }
    public class PlayerRequestCreateClub : NetCommand { public string name, desc; }
    public class CallbackCreateClub : NetCommand { public GetItemInfo getItems; public int id; }
    public class PlayerRequestDummy : NetCommand { }
    public class PlayerRequestEndlessBattlePass : NetCommand { }
    public class CallbackEndlessBattlePass : NetCommand { }
    public class PlayerRequestEquipConsumableItem : NetCommand { }
    public class CallbackEquipConsumableItem : NetCommand { }
    public class PlayerRequestEquipMod : NetCommand { }
    public class CallbackEquipMod : NetCommand { }
    public class PlayerRequestEquipVoidArtifact : NetCommand { }
    public class CallbackEquipVoidArtifact : NetCommand { }
    public class PlayerRequestExchangeChipFragment : NetCommand { }
    public class CallbackExchangeChipFragment : NetCommand { }
    public class PlayerRequestExclusiveInlayChip : NetCommand { }
    public class CallbackExclusiveInlayChip : NetCommand { }
    public class PlayerRequestExclusiveSkillSelect : NetCommand { }
    public class CallbackExclusiveSkillSelect : NetCommand { }
    public class PlayerRequestExclusiveSkillUnlock : NetCommand { }
    public class CallbackExclusiveSkillUnlock : NetCommand { }
    public class PlayerRequestExclusiveUpgrade : NetCommand { }
    public class CallbackExclusiveUpgrade : NetCommand { }
    public class PlayerRequestExclusiveUpgradeChip : NetCommand { }
    public class CallbackExclusiveUpgradeChip : NetCommand { }
    public class PlayerRequestFilterClub : NetCommand { public string query; public int page, pageNum; }
    public class CallbackFilterClub : NetCommand { public int total; public List<int> ids; }
    public class PlayerRequestFinishExplore : NetCommand { }
    public class CallbackFinishExplore : NetCommand { public long nextExploreTime; public int exploreState; public GetItemInfo getItems; }
    public class PlayerRequestFinishTutorialStep : NetCommand { }
    public class CallbackFinishTutorialStep : NetCommand { }
    public class PlayerRequestFireMember : NetCommand { public string playerId; }
    public class CallbackFireMember : NetCommand { public int id; }
    public class PlayerRequestGacha : NetCommand { }
    public class CallbackGacha : NetCommand { }
    public class PlayerRequestGainADStamina : NetCommand { }
    public class CallbackGainADStamina : NetCommand { }
    public class PlayerRequestGainRegulationTimeStamina : NetCommand { }
    public class CallbackGainRegulationTimeStamina : NetCommand { }
    public class PlayerRequestGenerateBattleFixedReward : NetCommand { }
    public class CallbackGenerateBattleFixedReward : NetCommand { }
    public class PlayerRequestGetConfigData : NetCommand { }
    public class CallbackGetConfigData : NetCommand { }
    public class PlayerRequestGetPlayerFullInfo : NetCommand { }
    public class CallbackGetPlayerFullInfo : NetCommand { }
    public class PlayerRequestGetRefreshTimeInfo : NetCommand { }
    public class CallbackGetRefreshTimeInfo : NetCommand { }
    public class PlayerRequestGetServerTime : NetCommand { }
    public class CallbackGetServerTime : NetCommand { }
    public class PlayerRequestGetShareAward : NetCommand { }
    public class CallbackGetShareAward : NetCommand { }
    public class PlayerRequestGetShopInfo : NetCommand { }
    public class CallbackGetShopInfo : NetCommand { }
    public class PlayerRequestGift : NetCommand { }
    public class CallbackGift : NetCommand { }
    public class PlayerRequestHandleJoinClub : NetCommand { public List<string> playerId; public bool result; }
    public class CallbackHandleJoinClub : NetCommand { public bool isFull; public List<string> failPlayerId; }
    public class PlayerRequestHeartBeat : NetCommand { }
    public class PlayerRequestHotfix : NetCommand { }
    public class CallbackHotfix : NetCommand { }
    public class PlayerRequestInitPublicChat : NetCommand { }
    public class CallbackInitPublicChat : NetCommand { }
    public class PlayerRequestLeaveClub : NetCommand { }
    public class CallbackLeaveClub : NetCommand { public int id; }
    public class PlayerRequestLogin : NetCommand { }
    public class CallbackLogin : NetCommand { }
    public class PlayerRequestMarkAllForceTutorialFinish : NetCommand { }
    public class PlayerRequestMarkAllTutorialFinish : NetCommand { }
    public class PlayerRequestMarkNewAvatarClick : NetCommand { }
    public class CallbackMarkNewAvatarClick : NetCommand { }
    public class PlayerRequestMarkNewAvatarFrameClick : NetCommand { }
    public class CallbackMarkNewAvatarFrameClick : NetCommand { }
    public class PlayerRequestMarkNewHeroSkinClick : NetCommand { }
    public class CallbackMarkNewHeroSkinClick : NetCommand { }
    public class PlayerRequestMarkNewShopClick : NetCommand { }
    public class CallbackMarkNewShopClick : NetCommand { }
    public class PlayerRequestMarkTipWatched : NetCommand { }
    public class CallbackMarkTipWatched : NetCommand { }
    public class PlayerRequestMineUAVCollect : NetCommand { }
    public class CallbackMineUAVCollect : NetCommand { }
    public class PlayerRequestMineUAVUpgrade : NetCommand { }
    public class CallbackMineUAVUpgrade : NetCommand { }
    public class PlayerRequestNodeClicked : NetCommand { }
    public class PlayerRequestOneKeyEquipMod : NetCommand { }
    public class CallbackOneKeyEquipMod : NetCommand { }
    public class PlayerRecharge : NetCommand { public Product product; }
    public class PlayerRequestRapidMineUAVCollect : NetCommand { }
    public class CallbackRapidMineUAVCollect : NetCommand { }
    public class PlayerRequestReceiveAccountTaskAward : NetCommand { }
    public class CallbackReceiveAccountTaskAward : NetCommand { }
    public class PlayerRequestReceiveAdventureDailyTaskAward : NetCommand { }
    public class CallbackReceiveAdventureDailyTaskAward : NetCommand { }
    public class PlayerRequestReceiveChapterBattlePassAward : NetCommand { }
    public class CallbackReceiveChapterBattlePassAward : NetCommand { }
    public class PlayerRequestReceiveDailyActivenessAward : NetCommand { }
    public class CallbackReceiveDailyActivenessAward : NetCommand { }
    public class PlayerRequestReceiveDailyTaskAward : NetCommand { }
    public class CallbackReceiveDailyTaskAward : NetCommand { }
    public class PlayerRequestReceiveFriendStamina : NetCommand { }
    public class CallbackReceiveFriendStamina : NetCommand { }
    public class PlayerRequestReceiveMail : NetCommand { }
    public class CallbackReceiveMail : NetCommand { }
    public class PlayerRequestReceiveMailBatch : NetCommand { }
    public class CallbackReceiveMailBatch : NetCommand { }
    public class PlayerRequestReceiveMainTaskAward : NetCommand { }
    public class CallbackReceiveMainTaskAward : NetCommand { }
    public class PlayerRequestReceiveOnlineAwardDaily : NetCommand { }
    public class CallbackReceiveOnlineAwardDaily : NetCommand { }
    public class PlayerRequestReceiveWeeklyActivenessAward : NetCommand { }
    public class CallbackReceiveWeeklyActivenessAward : NetCommand { }
    public class PlayerRequestReceiveWeeklyTaskAward : NetCommand { }
    public class CallbackReceiveWeeklyTaskAward : NetCommand { }
    public class PlayerRequestRecycleItem : NetCommand { }
    public class CallbackRecycleItem : NetCommand { }
    public class PlayerRequestRefreshShop : NetCommand { }
    public class CallbackRefreshShop : NetCommand { }
    public class PlayerRequestRelive : NetCommand { }
    public class CallbackRelive : NetCommand { }
    public class PlayerRequestResetHeroLevel : NetCommand { }
    public class CallbackResetHeroLevel : NetCommand { }
    public class PlayerRequestResonanceCrystalAddExp : NetCommand { public Dictionary<int, int> items; }
    public class CallbackResonanceCrystalAddExp : NetCommand { public Dictionary<int, long> leftItems; }
    public class PlayerRequestResonanceCrystalClearSlotCd : NetCommand { public int slot; }
    public class CallbackResonanceCrystalClearSlotCd : NetCommand { public Dictionary<int, long> leftItems; }
    public class PlayerRequestResonanceCrystalTakeoffVoidArtifact : NetCommand { public int slot; }
    public class CallbackResonanceCrystalTakeoffVoidArtifact : NetCommand { }
    public class PlayerRequestResonanceCrystalUpgrade : NetCommand { }
    public class CallbackResonanceCrystalUpgrade : NetCommand { public Dictionary<int, long> leftItems; }
    public class PlayerRequestResonanceCrystalWearVoidArtifact : NetCommand { public int slot, voidArtifactId; }
    public class CallbackResonanceCrystalWearVoidArtifact : NetCommand { }
    public class PlayerRequestSaveChatConfig : NetCommand { }
    public class PlayerRequestSaveConfigData : NetCommand { public GameLogic.ConfigData configData; }
    public class PlayerRequestSelectBattleProgress : NetCommand { }
    public class CallbackSelectBattleProgress : NetCommand { }
    public class PlayerRequestSendFriendStamina : NetCommand { }
    public class CallbackSendFriendStamina : NetCommand { }
    public class PlayerRequestSetAvatar : NetCommand { }
    public class CallbackSetAvatar : NetCommand { }
    public class PlayerRequestSetAvatarFrame : NetCommand { }
    public class CallbackSetAvatarFrame : NetCommand { }
    public class PlayerRequestSetHeroSkin : NetCommand { }
    public class CallbackSetHeroSkin : NetCommand { }
    public class PlayerRequestSetNickname : NetCommand { }
    public class CallbackSetNickname : NetCommand { }
    public class PlayerRequestSetStat : NetCommand { }
    public class PlayerRequestStamina : NetCommand { }
    public class CallbackStamina : NetCommand { }
    public class PlayerRequestStartBattleData : NetCommand { }
    public class CallbackStartBattleData : NetCommand { }
    public class PlayerRequestStartExplore : NetCommand { }
    public class CallbackStartExplore : NetCommand { public int todayExploreCount; public long nextExploreTime; public int exploreState; public GetItemInfo getItems; }
    public class PlayerRequestStartResearch : NetCommand { }
    public class CallbackStartResearch : NetCommand { }
    public class PlayerRequestStartTutorialStep : NetCommand { }
    public class CallbackStartTutorialStep : NetCommand { }
    public class PlayerRequestStatAssetUsed : NetCommand { }
    public class PlayerRequestStatistic : NetCommand { }
    public class PlayerRequestSweepTower : NetCommand { }
    public class CallbackSweepTower : NetCommand { }
    public class PlayerRequestSwitchMod : NetCommand { }
    public class CallbackSwitchMod : NetCommand { }
    public class PlayerRequestTestGacha : NetCommand { }
    public class CallbackTestGacha : NetCommand { }
    public class PlayerRequestUnEquipAllMod : NetCommand { }
    public class CallbackUnEquipAllMod : NetCommand { }
    public class PlayerRequestUnEquipConsumableItem : NetCommand { }
    public class CallbackUnEquipConsumableItem : NetCommand { }
    public class PlayerRequestUnEquipMod : NetCommand { }
    public class CallbackUnEquipMod : NetCommand { }
    public class PlayerRequestUnEquipVoidArtifact : NetCommand { }
    public class CallbackUnEquipVoidArtifact : NetCommand { }
    public class PlayerRequestUpdateActivityInfo : NetCommand { }
    public class CallbackUpdateActivityInfo : NetCommand { public Dictionary<int, ActivityData> changedActivityInfo; }
    public class PlayerRequestUpdateClub : NetCommand { public string name, desc; }
    public class CallbackUpdateClub : NetCommand { }
    public class PlayerRequestUpdateGetItemFromServer : NetCommand { }
    public class CallbackUpdateGetItemFromServer : NetCommand { }
    public class PlayerRequestUpdateNotice : NetCommand { public string notice; }
    public class CallbackUpdateNotice : NetCommand { }
    public class PlayerRequestUpgradeAsset : NetCommand { }
    public class CallbackUpgradeAsset : NetCommand { }
    public class PlayerRequestUpgradeChip : NetCommand { }
    public class CallbackUpgradeChip : NetCommand { }
    public class PlayerRequestUpgradeConsumableItemInBag : NetCommand { }
    public class CallbackUpgradeConsumableItemInBag : NetCommand { }
    public class PlayerRequestUpgradeConsumableItemOnBody : NetCommand { }
    public class CallbackUpgradeConsumableItemOnBody : NetCommand { }
    public class PlayerRequestUpgradeHeroLevel : NetCommand { }
    public class CallbackUpgradeHeroLevel : NetCommand { }
    public class PlayerRequestUpgradeModInBag : NetCommand { }
    public class CallbackUpgradeModInBag : NetCommand { }
    public class PlayerRequestUpgradeModOnHero : NetCommand { }
    public class CallbackUpgradeModOnHero : NetCommand { }
    public class PlayerRequestUpgradeSuperLevel : NetCommand { }
    public class CallbackUpgradeSuperLevel : NetCommand { }
    public class PlayerRequestUpgradeVoidArtifactInBag : NetCommand { }
    public class CallbackUpgradeVoidArtifactInBag : NetCommand { }
    public class PlayerRequestUpgradeVoidArtifactOnBody : NetCommand { }
    public class CallbackUpgradeVoidArtifactOnBody : NetCommand { }
    public class PlayerRequestUseAdCard : NetCommand { }
    public class CallbackUseAdCard : NetCommand { }
    public class PlayerRequestUseChipRefreshGear : NetCommand { }
    public class CallbackUseChipRefreshGear : NetCommand { }
    public class PlayerRequestUseFragment : NetCommand { }
    public class CallbackUseFragment : NetCommand { }
    public class PlayerRequestUseMushroom : NetCommand { }
    public class CallbackUseMushroom : NetCommand { }
    public class PlayerRequestUsePackageItem : NetCommand { }
    public class CallbackUsePackageItem : NetCommand { }
    public class PlayerRequestUseReliveCoin : NetCommand { }
    public class CallbackUseReliveCoin : NetCommand { }
    public class PlayerRequestUseVAFragment : NetCommand { }
    public class CallbackUseVAFragment : NetCommand { }
    public class PlayerRequestVoidArtifactStarUpQuickly : NetCommand { }
    public class CallbackVoidArtifactStarUpQuickly : NetCommand { }
}
