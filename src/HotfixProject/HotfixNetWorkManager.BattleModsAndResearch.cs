/*
 * Sends player requests for battles, mods, research and mine UAV actions over the shared service
 * connection, and hands each typed reply back to the caller. Every public method passes its
 * request object to ServiceNetworkManager.Instance.Service.InvokeMethod together with a bool flag
 * and an anonymous handler. That handler casts the returned NetCommand to the reply type paired
 * with the request, then gives it and the NetHead to the caller's callback. The methods are static
 * and keep no state of their own, so nothing in this file imposes an order on calls. Most requests
 * come as a pair of overloads: one always passes true as the flag, and the other takes the flag
 * from the caller. The private placeholder methods each send a default-constructed request with a
 * handler that does nothing.
 */
using EvdeRex;
using EvdeRex.Phobos;
using QuaviNor;
using purchase;
using System;

namespace HotfixProject
{        public partial class HotfixNetWorkManager
    {
        /// <summary>
        /// The caller's keepOneInstance goes straight through as InvokeMethod's second argument.
        /// args is neither checked nor changed here, so whatever the caller built is exactly what
        /// the service receives.
        /// </summary>
        public static void BattleStartAsync(bool keepOneInstance, PlayerRequestBattleStart args, Action<NetHead, CallbackBattleStart> callback)
        {
            // The anonymous handler captures only the callback parameter, so each call builds its
            // own closure and separate calls never share one handler.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                // Because ?. short-circuits the whole call, the cast runs only when callback is
                // non-null. With a callback, a reply that is not a CallbackBattleStart throws
                // InvalidCastException here. Without one, the reply is dropped unchecked.
                callback?.Invoke(header, (CallbackBattleStart)reply);
            });
        }

        /// <summary>
        /// Builds a default PlayerRequestBattleStart and sends it with a handler that ignores both
        /// header and reply. No field of the instance is read or written.
        /// </summary>
        private void BattleStartPlaceHolder()
        {
            BattleStartAsync(new PlayerRequestBattleStart(), delegate (NetHead header, CallbackBattleStart reply)
            {
            });
        }

        /// <summary>
        /// isNeedToast is written as a named argument before a positional one, so it must sit in
        /// InvokeMethod's second slot. The overload below fills that same slot with
        /// keepOneInstance, so calling it with true matches this overload.
        /// </summary>
        public static void GenerateBattleFixedRewardAsync(PlayerRequestGenerateBattleFixedReward args, Action<NetHead, CallbackGenerateBattleFixedReward> callback)
        {
            // The flag is fixed to true here. Callers who need to pass false must use the bool
            // overload instead.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                // For example, if the service returns a CallbackGenerateBattleFixedReward, the
                // callback receives it typed as such. Any other reply type throws at this cast,
                // before the callback runs.
                callback?.Invoke(header, (CallbackGenerateBattleFixedReward)reply);
            });
        }

        /// <summary>
        /// The request and reply types are the same as above. Only the second InvokeMethod argument
        /// changes, and it comes from the caller.
        /// </summary>
        public static void GenerateBattleFixedRewardAsync(bool keepOneInstance, PlayerRequestGenerateBattleFixedReward args, Action<NetHead, CallbackGenerateBattleFixedReward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackGenerateBattleFixedReward)reply);
            });
        }

        /// <summary>
        /// Sends an empty PlayerRequestGenerateBattleFixedReward through the fixed-flag overload.
        /// The no-op handler discards whatever comes back.
        /// </summary>
        private void GenerateBattleFixedRewardPlaceHolder()
        {
            GenerateBattleFixedRewardAsync(new PlayerRequestGenerateBattleFixedReward(), delegate (NetHead header, CallbackGenerateBattleFixedReward reply)
            {
            });
        }

        /// <summary>
        /// The clearance-reward request follows the same fixed-flag shape. No field of args is read
        /// or set, so validating it is up to the caller.
        /// </summary>
        public static void ADGainClearanceRewardAsync(PlayerRequestADGainClearanceReward args, Action<NetHead, CallbackADGainClearanceReward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                // The cast and the invocation sit together behind ?., so a null callback turns
                // this handler into a no-op.
                callback?.Invoke(header, (CallbackADGainClearanceReward)reply);
            });
        }

        /// <summary>
        /// The caller chooses the flag. Passing true gives the same call as the two-argument
        /// overload above.
        /// </summary>
        public static void ADGainClearanceRewardAsync(bool keepOneInstance, PlayerRequestADGainClearanceReward args, Action<NetHead, CallbackADGainClearanceReward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackADGainClearanceReward)reply);
            });
        }

        /// <summary>
        /// Sends a default clearance-reward request and ignores the reply.
        /// </summary>
        private void ADGainClearanceRewardPlaceHolder()
        {
            ADGainClearanceRewardAsync(new PlayerRequestADGainClearanceReward(), delegate (NetHead header, CallbackADGainClearanceReward reply)
            {
            });
        }

        /// <summary>
        /// The reply type here is the plain Callback, not a request-specific one. Callers see only
        /// what Callback exposes, even if the service sends a subtype.
        /// </summary>
        public static void StatAssetUsedAsync(PlayerRequestStatAssetUsed args, Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                // A cast to Callback accepts a Callback or any type derived from it, so this check
                // is looser than the casts to specific reply types elsewhere in the file.
                callback?.Invoke(header, (Callback)reply);
            });
        }

        /// <summary>
        /// Same asset-usage request, with the caller's flag in InvokeMethod's second slot.
        /// </summary>
        public static void StatAssetUsedAsync(bool keepOneInstance, PlayerRequestStatAssetUsed args, Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (Callback)reply);
            });
        }

        /// <summary>
        /// Sends an empty PlayerRequestStatAssetUsed and discards the plain Callback reply.
        /// </summary>
        private void StatAssetUsedPlaceHolder()
        {
            StatAssetUsedAsync(new PlayerRequestStatAssetUsed(), delegate (NetHead header, Callback reply)
            {
            });
        }

        /// <summary>
        /// Like StatAssetUsed, this request is answered with the base Callback type, so the handler
        /// carries no request-specific fields.
        /// </summary>
        public static void ChooseAwardInGameAsync(PlayerRequestChooseAwardInGame args, Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                // A null callback skips both the cast and the call. The request has already been
                // handed to the service by this point.
                callback?.Invoke(header, (Callback)reply);
            });
        }

        /// <summary>
        /// Flag-taking variant of ChooseAwardInGameAsync, with the same Callback reply.
        /// </summary>
        public static void ChooseAwardInGameAsync(bool keepOneInstance, PlayerRequestChooseAwardInGame args, Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (Callback)reply);
            });
        }

        /// <summary>
        /// Sends a default ChooseAwardInGame request and ignores the answer.
        /// </summary>
        private void ChooseAwardInGamePlaceHolder()
        {
            ChooseAwardInGameAsync(new PlayerRequestChooseAwardInGame(), delegate (NetHead header, Callback reply)
            {
            });
        }

        /// <summary>
        /// CompleteRiftInGameAsync also replies with plain Callback. It is wired identically to
        /// ChooseAwardInGameAsync, differing only in the request type it passes.
        /// </summary>
        public static void CompleteRiftInGameAsync(PlayerRequestCompleteRiftInGame args, Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (Callback)reply);
            });
        }

        /// <summary>
        /// The caller's flag replaces the fixed true used by the overload above.
        /// </summary>
        public static void CompleteRiftInGameAsync(bool keepOneInstance, PlayerRequestCompleteRiftInGame args, Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (Callback)reply);
            });
        }

        /// <summary>
        /// Sends an empty CompleteRiftInGame request through the fixed-flag overload.
        /// </summary>
        private void CompleteRiftInGamePlaceHolder()
        {
            CompleteRiftInGameAsync(new PlayerRequestCompleteRiftInGame(), delegate (NetHead header, Callback reply)
            {
            });
        }

        /// <summary>
        /// The reply is cast to CallbackChooseMasterWeapon, so the callback gets the weapon-choice
        /// reply type directly.
        /// </summary>
        public static void ChooseMasterWeaponAsync(PlayerRequestChooseMasterWeapon args, Action<NetHead, CallbackChooseMasterWeapon> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackChooseMasterWeapon)reply);
            });
        }

        /// <summary>
        /// Overload where the caller supplies the second InvokeMethod argument for the
        /// weapon-choice request.
        /// </summary>
        public static void ChooseMasterWeaponAsync(bool keepOneInstance, PlayerRequestChooseMasterWeapon args, Action<NetHead, CallbackChooseMasterWeapon> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackChooseMasterWeapon)reply);
            });
        }

        /// <summary>
        /// Sends a default ChooseMasterWeapon request and drops the reply.
        /// </summary>
        private void ChooseMasterWeaponPlaceHolder()
        {
            ChooseMasterWeaponAsync(new PlayerRequestChooseMasterWeapon(), delegate (NetHead header, CallbackChooseMasterWeapon reply)
            {
            });
        }

        /// <summary>
        /// PlayerRequestDummy travels the same path as every other request here, and its reply is
        /// typed as the base Callback.
        /// </summary>
        public static void DummyAsync(PlayerRequestDummy args, Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (Callback)reply);
            });
        }

        /// <summary>
        /// Flag-taking DummyAsync. It is the same as the two-argument form when keepOneInstance is
        /// true.
        /// </summary>
        public static void DummyAsync(bool keepOneInstance, PlayerRequestDummy args, Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (Callback)reply);
            });
        }

        /// <summary>
        /// Sends an empty PlayerRequestDummy and ignores the reply.
        /// </summary>
        private void DummyPlaceHolder()
        {
            DummyAsync(new PlayerRequestDummy(), delegate (NetHead header, Callback reply)
            {
            });
        }

        /// <summary>
        /// The reply is cast to CallbackCheckBattleCheat. Any result fields the caller reads come
        /// from that type, and this method never inspects them.
        /// </summary>
        public static void CheckBattleCheatAsync(PlayerRequestCheckBattleCheat args, Action<NetHead, CallbackCheckBattleCheat> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                // The handler adds no logic of its own, so whatever the reply contains reaches the
                // callback untouched.
                callback?.Invoke(header, (CallbackCheckBattleCheat)reply);
            });
        }

        /// <summary>
        /// Variant of CheckBattleCheatAsync where the caller chooses the flag.
        /// </summary>
        public static void CheckBattleCheatAsync(bool keepOneInstance, PlayerRequestCheckBattleCheat args, Action<NetHead, CallbackCheckBattleCheat> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackCheckBattleCheat)reply);
            });
        }

        /// <summary>
        /// Sends a default cheat-check request with a no-op handler.
        /// </summary>
        private void CheckBattleCheatPlaceHolder()
        {
            CheckBattleCheatAsync(new PlayerRequestCheckBattleCheat(), delegate (NetHead header, CallbackCheckBattleCheat reply)
            {
            });
        }

        /// <summary>
        /// The mod methods from here on each pair one request type with one reply type of matching
        /// name, and they share identical forwarding.
        /// </summary>
        public static void UnEquipAllModAsync(PlayerRequestUnEquipAllMod args, Action<NetHead, CallbackUnEquipAllMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackUnEquipAllMod)reply);
            });
        }

        /// <summary>
        /// Flag-taking UnEquipAllModAsync.
        /// </summary>
        public static void UnEquipAllModAsync(bool keepOneInstance, PlayerRequestUnEquipAllMod args, Action<NetHead, CallbackUnEquipAllMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackUnEquipAllMod)reply);
            });
        }

        /// <summary>
        /// Sends an empty UnEquipAllMod request and ignores the reply.
        /// </summary>
        private void UnEquipAllModPlaceHolder()
        {
            UnEquipAllModAsync(new PlayerRequestUnEquipAllMod(), delegate (NetHead header, CallbackUnEquipAllMod reply)
            {
            });
        }

        /// <summary>
        /// Sends a single unequip request. Which mod it targets is set only by the fields the
        /// caller filled in args.
        /// </summary>
        public static void UnEquipModAsync(PlayerRequestUnEquipMod args, Action<NetHead, CallbackUnEquipMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackUnEquipMod)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of UnEquipModAsync.
        /// </summary>
        public static void UnEquipModAsync(bool keepOneInstance, PlayerRequestUnEquipMod args, Action<NetHead, CallbackUnEquipMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackUnEquipMod)reply);
            });
        }

        private void UnEquipModPlaceHolder()
        {
            UnEquipModAsync(new PlayerRequestUnEquipMod(), delegate (NetHead header, CallbackUnEquipMod reply)
            {
            });
        }

        /// <summary>
        /// The reply is cast to CallbackOneKeyEquipMod before the callback sees it.
        /// </summary>
        public static void OneKeyEquipModAsync(PlayerRequestOneKeyEquipMod args, Action<NetHead, CallbackOneKeyEquipMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackOneKeyEquipMod)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of OneKeyEquipModAsync.
        /// </summary>
        public static void OneKeyEquipModAsync(bool keepOneInstance, PlayerRequestOneKeyEquipMod args, Action<NetHead, CallbackOneKeyEquipMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackOneKeyEquipMod)reply);
            });
        }

        private void OneKeyEquipModPlaceHolder()
        {
            OneKeyEquipModAsync(new PlayerRequestOneKeyEquipMod(), delegate (NetHead header, CallbackOneKeyEquipMod reply)
            {
            });
        }

        /// <summary>
        /// SwitchModAsync uses the fixed-flag form and a CallbackSwitchMod reply.
        /// </summary>
        public static void SwitchModAsync(PlayerRequestSwitchMod args, Action<NetHead, CallbackSwitchMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackSwitchMod)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of SwitchModAsync.
        /// </summary>
        public static void SwitchModAsync(bool keepOneInstance, PlayerRequestSwitchMod args, Action<NetHead, CallbackSwitchMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackSwitchMod)reply);
            });
        }

        private void SwitchModPlaceHolder()
        {
            SwitchModAsync(new PlayerRequestSwitchMod(), delegate (NetHead header, CallbackSwitchMod reply)
            {
            });
        }

        /// <summary>
        /// EquipModAsync forwards the request as given. A reply of the wrong type throws at the
        /// cast only when a callback is supplied.
        /// </summary>
        public static void EquipModAsync(PlayerRequestEquipMod args, Action<NetHead, CallbackEquipMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackEquipMod)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of EquipModAsync.
        /// </summary>
        public static void EquipModAsync(bool keepOneInstance, PlayerRequestEquipMod args, Action<NetHead, CallbackEquipMod> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackEquipMod)reply);
            });
        }

        private void EquipModPlaceHolder()
        {
            EquipModAsync(new PlayerRequestEquipMod(), delegate (NetHead header, CallbackEquipMod reply)
            {
            });
        }

        /// <summary>
        /// The two upgrade paths, on a hero and in the bag, are separate requests with separate
        /// reply types, not one method with a switch.
        /// </summary>
        public static void UpgradeModOnHeroAsync(PlayerRequestUpgradeModOnHero args, Action<NetHead, CallbackUpgradeModOnHero> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackUpgradeModOnHero)reply);
            });
        }

        public static void UpgradeModOnHeroAsync(bool keepOneInstance, PlayerRequestUpgradeModOnHero args, Action<NetHead, CallbackUpgradeModOnHero> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackUpgradeModOnHero)reply);
            });
        }

        private void UpgradeModOnHeroPlaceHolder()
        {
            UpgradeModOnHeroAsync(new PlayerRequestUpgradeModOnHero(), delegate (NetHead header, CallbackUpgradeModOnHero reply)
            {
            });
        }

        /// <summary>
        /// Bag-side upgrade request, answered with CallbackUpgradeModInBag.
        /// </summary>
        public static void UpgradeModInBagAsync(PlayerRequestUpgradeModInBag args, Action<NetHead, CallbackUpgradeModInBag> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackUpgradeModInBag)reply);
            });
        }

        public static void UpgradeModInBagAsync(bool keepOneInstance, PlayerRequestUpgradeModInBag args, Action<NetHead, CallbackUpgradeModInBag> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackUpgradeModInBag)reply);
            });
        }

        private void UpgradeModInBagPlaceHolder()
        {
            UpgradeModInBagAsync(new PlayerRequestUpgradeModInBag(), delegate (NetHead header, CallbackUpgradeModInBag reply)
            {
            });
        }

        /// <summary>
        /// AddModMaxSizeAsync sends the capacity request with the flag fixed to true.
        /// </summary>
        public static void AddModMaxSizeAsync(PlayerRequestAddModMaxSize args, Action<NetHead, CallbackAddModMaxSize> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackAddModMaxSize)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of AddModMaxSizeAsync.
        /// </summary>
        public static void AddModMaxSizeAsync(bool keepOneInstance, PlayerRequestAddModMaxSize args, Action<NetHead, CallbackAddModMaxSize> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackAddModMaxSize)reply);
            });
        }

        private void AddModMaxSizePlaceHolder()
        {
            AddModMaxSizeAsync(new PlayerRequestAddModMaxSize(), delegate (NetHead header, CallbackAddModMaxSize reply)
            {
            });
        }

        /// <summary>
        /// StartResearchAsync and CompleteResearchAsync are independent calls here. Nothing in this
        /// file requires one before the other or tracks whether a research is running.
        /// </summary>
        public static void StartResearchAsync(PlayerRequestStartResearch args, Action<NetHead, CallbackStartResearch> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackStartResearch)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of StartResearchAsync.
        /// </summary>
        public static void StartResearchAsync(bool keepOneInstance, PlayerRequestStartResearch args, Action<NetHead, CallbackStartResearch> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackStartResearch)reply);
            });
        }

        private void StartResearchPlaceHolder()
        {
            StartResearchAsync(new PlayerRequestStartResearch(), delegate (NetHead header, CallbackStartResearch reply)
            {
            });
        }

        /// <summary>
        /// Sends the completion request and passes back a CallbackCompleteResearch.
        /// </summary>
        public static void CompleteResearchAsync(PlayerRequestCompleteResearch args, Action<NetHead, CallbackCompleteResearch> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackCompleteResearch)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of CompleteResearchAsync.
        /// </summary>
        public static void CompleteResearchAsync(bool keepOneInstance, PlayerRequestCompleteResearch args, Action<NetHead, CallbackCompleteResearch> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackCompleteResearch)reply);
            });
        }

        private void CompleteResearchPlaceHolder()
        {
            CompleteResearchAsync(new PlayerRequestCompleteResearch(), delegate (NetHead header, CallbackCompleteResearch reply)
            {
            });
        }

        /// <summary>
        /// MineUAVUpgradeAsync casts its reply to CallbackMineUAVUpgrade.
        /// </summary>
        public static void MineUAVUpgradeAsync(PlayerRequestMineUAVUpgrade args, Action<NetHead, CallbackMineUAVUpgrade> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackMineUAVUpgrade)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of MineUAVUpgradeAsync.
        /// </summary>
        public static void MineUAVUpgradeAsync(bool keepOneInstance, PlayerRequestMineUAVUpgrade args, Action<NetHead, CallbackMineUAVUpgrade> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackMineUAVUpgrade)reply);
            });
        }

        /// <summary>
        /// Sends a default MineUAVUpgrade request with a handler that does nothing.
        /// </summary>
        private void MineUAVUpgradePlaceHolder()
        {
            MineUAVUpgradeAsync(new PlayerRequestMineUAVUpgrade(), delegate (NetHead header, CallbackMineUAVUpgrade reply)
            {
            });
        }

        /// <summary>
        /// MineUAVCollectAsync follows the same fixed-flag path, with the reply typed as
        /// CallbackMineUAVCollect.
        /// </summary>
        public static void MineUAVCollectAsync(PlayerRequestMineUAVCollect args, Action<NetHead, CallbackMineUAVCollect> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, isNeedToast: true, delegate (NetHead header, NetCommand reply)
            {
                callback?.Invoke(header, (CallbackMineUAVCollect)reply);
            });
        }

        /// <summary>
        /// Caller-flag overload of MineUAVCollectAsync. Passing true makes it identical to the
        /// overload above.
        /// </summary>
        public static void MineUAVCollectAsync(bool keepOneInstance, PlayerRequestMineUAVCollect args, Action<NetHead, CallbackMineUAVCollect> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply)
            {
                // As everywhere in this file, the callback gets the service's header and the cast
                // reply, with no extra handling in between.
                callback?.Invoke(header, (CallbackMineUAVCollect)reply);
            });
        }
    }
}
