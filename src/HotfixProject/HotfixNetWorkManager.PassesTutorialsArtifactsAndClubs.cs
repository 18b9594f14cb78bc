/*
 * Static wrappers that each send one typed request through the shared service and return the
 * reply, cast to the matching callback type, to the caller's delegate. Most request kinds come as
 * a pair. One overload hard-codes true for keepOneInstance, and the other forwards the caller's
 * flag. Both pass args unchanged to InvokeMethod and wrap the caller's callback in a lambda. A
 * private instance method after each pair calls the wrapper with a fresh default request and a
 * no-op delegate. The wrappers hold no state, and each call reads
 * ServiceNetworkManager.Instance.Service, so that chain must be ready before any wrapper runs.
 */
using System;
using UnityEngine;

namespace HotfixProject{
	public partial class HotfixNetWorkManager {
    
        /// <summary>
        /// Sends the request with the caller's keepOneInstance passed straight to InvokeMethod.
        /// What the flag changes is decided inside the service, not here. Unlike the other kinds in
        /// this file, no overload that defaults the flag sits beside this one.
        /// </summary>
        public static void EndlessBattlePassAsync(bool keepOneInstance, global::purchase.PlayerRequestEndlessBattlePass args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackEndlessBattlePass> callback) {
            // The singleton and its Service are read on every call, not cached. A request
            // therefore goes to whichever Service is current at call time.
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                // The null-conditional invoke means a null callback still sends the request, and
                // the reply is dropped after the cast. Non-null callbacks receive the header
                // untouched and the reply narrowed to CallbackEndlessBattlePass.
                callback?.Invoke(header, (global::purchase.CallbackEndlessBattlePass)reply);
            });
        }
        // 强制关联
        void EndlessBattlePassPlaceHolder() {
            // Passes a default-constructed request and a lambda that ignores both arguments. If
            // this method ever runs, that empty request really goes out through the service.
            EndlessBattlePassAsync(new global::purchase.PlayerRequestEndlessBattlePass(), (header, reply)=>{});
        }

        /// <summary>
        /// Convenience overload that fixes keepOneInstance to true. For example,
        /// BuyWarriorPassAsync(args, cb) behaves exactly like BuyWarriorPassAsync(true, args, cb).
        /// </summary>
        public static void BuyWarriorPassAsync(global::purchase.PlayerRequestBuyWarriorPass args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackBuyWarriorPass> callback) {
            // The literal true here is the only difference from the overload below, which forwards
            // the caller's flag in the same argument position.
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                // The lambda adapts the service's reply to the typed delegate. The cast runs
                // before the callback, so a reply of another runtime type fails here rather than
                // inside caller code.
                callback?.Invoke(header, (global::purchase.CallbackBuyWarriorPass)reply);
            });
        }
            /// <summary>
            /// Use this overload when the call site must choose keepOneInstance, for example
            /// passing false. The request object is not copied or changed before InvokeMethod
            /// receives it.
            /// </summary>
            public static void BuyWarriorPassAsync(bool keepOneInstance, global::purchase.PlayerRequestBuyWarriorPass args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackBuyWarriorPass> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackBuyWarriorPass)reply);
            });
        }
        // 强制关联
        void BuyWarriorPassPlaceHolder() {
            // Only two arguments are given, so overload resolution picks the version above that
            // passes true. Running this would send an empty BuyWarriorPass request with
            // keepOneInstance set to true.
            BuyWarriorPassAsync(new global::purchase.PlayerRequestBuyWarriorPass(), (header, reply)=>{});
        }

        /// <summary>
        /// Two-argument form: keepOneInstance is always true, and the reply reaches the callback as
        /// CallbackBuyChapterBattlePass.
        /// </summary>
        public static void BuyChapterBattlePassAsync(global::purchase.PlayerRequestBuyChapterBattlePass args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackBuyChapterBattlePass> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackBuyChapterBattlePass)reply);
            });
        }
            /// <summary>
            /// Same path as the overload above, except the caller's flag replaces the fixed true.
            /// </summary>
            public static void BuyChapterBattlePassAsync(bool keepOneInstance, global::purchase.PlayerRequestBuyChapterBattlePass args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackBuyChapterBattlePass> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                // A null callback is allowed; the request is still sent and its reply is
                // discarded.
                callback?.Invoke(header, (global::purchase.CallbackBuyChapterBattlePass)reply);
            });
        }
        // 强制关联
        void BuyChapterBattlePassPlaceHolder() {
            // Resolves to the two-argument overload, so an empty chapter battle pass purchase
            // request would go out with keepOneInstance true.
            BuyChapterBattlePassAsync(new global::purchase.PlayerRequestBuyChapterBattlePass(), (header, reply)=>{});
        }

        /// <summary>
        /// Claims a chapter battle pass award with keepOneInstance fixed to true. Any result
        /// arrives only through the callback, after InvokeMethod reports back; the method itself
        /// returns nothing.
        /// </summary>
        public static void ReceiveChapterBattlePassAwardAsync(global::purchase.PlayerRequestReceiveChapterBattlePassAward args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackReceiveChapterBattlePassAward> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackReceiveChapterBattlePassAward)reply);
            });
        }
            /// <summary>
            /// Caller-controlled flag version; args and callback follow the same path as the
            /// two-argument form.
            /// </summary>
            public static void ReceiveChapterBattlePassAwardAsync(bool keepOneInstance, global::purchase.PlayerRequestReceiveChapterBattlePassAward args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackReceiveChapterBattlePassAward> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                // The header is forwarded as received, so callers can inspect it alongside the
                // typed award reply.
                callback?.Invoke(header, (global::purchase.CallbackReceiveChapterBattlePassAward)reply);
            });
        }
        // 强制关联
        void ReceiveChapterBattlePassAwardPlaceHolder() {
            // Default request plus a discard lambda; by overload resolution this goes through the
            // keepOneInstance-true form.
            ReceiveChapterBattlePassAwardAsync(new global::purchase.PlayerRequestReceiveChapterBattlePassAward(), (header, reply)=>{});
        }

        /// <summary>
        /// Sends a tower sweep request. The two-argument form always passes true for
        /// keepOneInstance.
        /// </summary>
        public static void SweepTowerAsync(global::purchase.PlayerRequestSweepTower args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackSweepTower> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                // The callback receives CallbackSweepTower. Nothing here retries or checks the
                // reply, so handling failure reported in the header is left to the callback.
                callback?.Invoke(header, (global::purchase.CallbackSweepTower)reply);
            });
        }
            /// <summary>
            /// Flag-forwarding variant; the cast and callback handling match the overload above
            /// line for line.
            /// </summary>
            public static void SweepTowerAsync(bool keepOneInstance, global::purchase.PlayerRequestSweepTower args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackSweepTower> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackSweepTower)reply);
            });
        }
        // 强制关联
        void SweepTowerPlaceHolder() {
            // An empty sweep request and a lambda that ignores both arguments, routed through the
            // two-argument overload.
            SweepTowerAsync(new global::purchase.PlayerRequestSweepTower(), (header, reply)=>{});
        }

        /// <summary>
        /// Tutorial step start, fixed to keepOneInstance true. The request is handed to
        /// InvokeMethod as given, with no validation in this wrapper.
        /// </summary>
        public static void StartTutorialStepAsync(global::purchase.PlayerRequestStartTutorialStep args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackStartTutorialStep> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackStartTutorialStep)reply);
            });
        }
            /// <summary>
            /// Same request kind with the caller choosing keepOneInstance.
            /// </summary>
            public static void StartTutorialStepAsync(bool keepOneInstance, global::purchase.PlayerRequestStartTutorialStep args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackStartTutorialStep> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackStartTutorialStep)reply);
            });
        }
        // 强制关联
        void StartTutorialStepPlaceHolder() {
            // Sends an empty start-step request through the fixed-true overload if executed.
            StartTutorialStepAsync(new global::purchase.PlayerRequestStartTutorialStep(), (header, reply)=>{});
        }

        /// <summary>
        /// Tutorial step finish, fixed to keepOneInstance true. Nothing in this file orders it
        /// after StartTutorialStepAsync; any ordering must be kept by the caller.
        /// </summary>
        public static void FinishTutorialStepAsync(global::purchase.PlayerRequestFinishTutorialStep args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackFinishTutorialStep> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackFinishTutorialStep)reply);
            });
        }
            /// <summary>
            /// Variant that passes through the caller's keepOneInstance.
            /// </summary>
            public static void FinishTutorialStepAsync(bool keepOneInstance, global::purchase.PlayerRequestFinishTutorialStep args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackFinishTutorialStep> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                // The reply is narrowed to CallbackFinishTutorialStep before the callback sees it.
                callback?.Invoke(header, (global::purchase.CallbackFinishTutorialStep)reply);
            });
        }
        // 强制关联
        void FinishTutorialStepPlaceHolder() {
            // Default finish-step request and a discard lambda, taking the keepOneInstance-true
            // path.
            FinishTutorialStepAsync(new global::purchase.PlayerRequestFinishTutorialStep(), (header, reply)=>{});
        }

        /// <summary>
        /// The reply type here is the generic purchase.Callback rather than a request-specific
        /// type, so the callback gets only what that base type exposes.
        /// </summary>
        public static void MarkAllTutorialFinishAsync(global::purchase.PlayerRequestMarkAllTutorialFinish args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.Callback> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                // The cast targets purchase.Callback, which is also the target for
                // MarkAllForceTutorialFinish below.
                callback?.Invoke(header, (global::purchase.Callback)reply);
            });
        }
            /// <summary>
            /// Flag-forwarding version; the reply type is still the generic purchase.Callback.
            /// </summary>
            public static void MarkAllTutorialFinishAsync(bool keepOneInstance, global::purchase.PlayerRequestMarkAllTutorialFinish args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.Callback> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.Callback)reply);
            });
        }
        // 强制关联
        void MarkAllTutorialFinishPlaceHolder() {
            // The empty request goes through the two-argument overload with keepOneInstance true.
            MarkAllTutorialFinishAsync(new global::purchase.PlayerRequestMarkAllTutorialFinish(), (header, reply)=>{});
        }

        /// <summary>
        /// Like MarkAllTutorialFinishAsync, this casts the reply to the shared purchase.Callback
        /// type. Only the request type differs, which tells the two calls apart.
        /// </summary>
        public static void MarkAllForceTutorialFinishAsync(global::purchase.PlayerRequestMarkAllForceTutorialFinish args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.Callback> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.Callback)reply);
            });
        }
            /// <summary>
            /// Caller-flag variant with the same generic reply type.
            /// </summary>
            public static void MarkAllForceTutorialFinishAsync(bool keepOneInstance, global::purchase.PlayerRequestMarkAllForceTutorialFinish args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.Callback> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.Callback)reply);
            });
        }
        // 强制关联
        void MarkAllForceTutorialFinishPlaceHolder() {
            // Default request, discard lambda, keepOneInstance true through overload resolution.
            MarkAllForceTutorialFinishAsync(new global::purchase.PlayerRequestMarkAllForceTutorialFinish(), (header, reply)=>{});
        }

        /// <summary>
        /// Equip request for a void artifact, keepOneInstance fixed to true. The callback gets
        /// CallbackEquipVoidArtifact.
        /// </summary>
        public static void EquipVoidArtifactAsync(global::purchase.PlayerRequestEquipVoidArtifact args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackEquipVoidArtifact> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackEquipVoidArtifact)reply);
            });
        }
            /// <summary>
            /// Forwards the caller's flag; otherwise identical to the two-argument form.
            /// </summary>
            public static void EquipVoidArtifactAsync(bool keepOneInstance, global::purchase.PlayerRequestEquipVoidArtifact args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackEquipVoidArtifact> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackEquipVoidArtifact)reply);
            });
        }
        // 强制关联
        void EquipVoidArtifactPlaceHolder() {
            // Routes an empty equip request through the fixed-true overload.
            EquipVoidArtifactAsync(new global::purchase.PlayerRequestEquipVoidArtifact(), (header, reply)=>{});
        }

        /// <summary>
        /// Unequip request, keepOneInstance true. It is independent of EquipVoidArtifactAsync;
        /// nothing here links or orders the two.
        /// </summary>
        public static void UnEquipVoidArtifactAsync(global::purchase.PlayerRequestUnEquipVoidArtifact args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackUnEquipVoidArtifact> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackUnEquipVoidArtifact)reply);
            });
        }
            /// <summary>
            /// Variant taking an explicit keepOneInstance.
            /// </summary>
            public static void UnEquipVoidArtifactAsync(bool keepOneInstance, global::purchase.PlayerRequestUnEquipVoidArtifact args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackUnEquipVoidArtifact> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackUnEquipVoidArtifact)reply);
            });
        }
        // 强制关联
        void UnEquipVoidArtifactPlaceHolder() {
            // An empty unequip request with a no-op callback via the two-argument form.
            UnEquipVoidArtifactAsync(new global::purchase.PlayerRequestUnEquipVoidArtifact(), (header, reply)=>{});
        }

        /// <summary>
        /// Upgrades an artifact that is on the body, as opposed to the in-bag request below. Each
        /// uses its own request and reply type.
        /// </summary>
        public static void UpgradeVoidArtifactOnBodyAsync(global::purchase.PlayerRequestUpgradeVoidArtifactOnBody args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackUpgradeVoidArtifactOnBody> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackUpgradeVoidArtifactOnBody)reply);
            });
        }
            /// <summary>
            /// Flag-forwarding variant of the on-body upgrade.
            /// </summary>
            public static void UpgradeVoidArtifactOnBodyAsync(bool keepOneInstance, global::purchase.PlayerRequestUpgradeVoidArtifactOnBody args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackUpgradeVoidArtifactOnBody> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackUpgradeVoidArtifactOnBody)reply);
            });
        }
        // 强制关联
        void UpgradeVoidArtifactOnBodyPlaceHolder() {
            // Default on-body upgrade request through the fixed-true overload.
            UpgradeVoidArtifactOnBodyAsync(new global::purchase.PlayerRequestUpgradeVoidArtifactOnBody(), (header, reply)=>{});
        }

        /// <summary>
        /// In-bag upgrade with keepOneInstance true; the reply is cast to
        /// CallbackUpgradeVoidArtifactInBag.
        /// </summary>
        public static void UpgradeVoidArtifactInBagAsync(global::purchase.PlayerRequestUpgradeVoidArtifactInBag args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackUpgradeVoidArtifactInBag> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackUpgradeVoidArtifactInBag)reply);
            });
        }
            /// <summary>
            /// Caller chooses the flag; the path is otherwise the same.
            /// </summary>
            public static void UpgradeVoidArtifactInBagAsync(bool keepOneInstance, global::purchase.PlayerRequestUpgradeVoidArtifactInBag args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackUpgradeVoidArtifactInBag> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackUpgradeVoidArtifactInBag)reply);
            });
        }
        // 强制关联
        void UpgradeVoidArtifactInBagPlaceHolder() {
            // Empty in-bag upgrade request and discard lambda, keepOneInstance true.
            UpgradeVoidArtifactInBagAsync(new global::purchase.PlayerRequestUpgradeVoidArtifactInBag(), (header, reply)=>{});
        }

        /// <summary>
        /// Request to add to the artifact max size, keepOneInstance true. Any new size arrives only
        /// in the reply; nothing is stored locally.
        /// </summary>
        public static void AddVoidArtifactMaxSizeAsync(global::purchase.PlayerRequestAddVoidArtifactMaxSize args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackAddVoidArtifactMaxSize> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackAddVoidArtifactMaxSize)reply);
            });
        }
            /// <summary>
            /// Same request with the flag supplied by the caller.
            /// </summary>
            public static void AddVoidArtifactMaxSizeAsync(bool keepOneInstance, global::purchase.PlayerRequestAddVoidArtifactMaxSize args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackAddVoidArtifactMaxSize> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackAddVoidArtifactMaxSize)reply);
            });
        }
        // 强制关联
        void AddVoidArtifactMaxSizePlaceHolder() {
            // Default max-size request via the two-argument overload.
            AddVoidArtifactMaxSizeAsync(new global::purchase.PlayerRequestAddVoidArtifactMaxSize(), (header, reply)=>{});
        }

        /// <summary>
        /// Gacha request, keepOneInstance fixed to true; results reach the caller only as
        /// CallbackGacha through the callback.
        /// </summary>
        public static void GachaAsync(global::purchase.PlayerRequestGacha args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackGacha> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackGacha)reply);
            });
        }
            /// <summary>
            /// Explicit-flag variant; args is passed on as given.
            /// </summary>
            public static void GachaAsync(bool keepOneInstance, global::purchase.PlayerRequestGacha args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackGacha> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackGacha)reply);
            });
        }
        // 强制关联
        void GachaPlaceHolder() {
            // An empty gacha request and a no-op callback, through the fixed-true overload.
            GachaAsync(new global::purchase.PlayerRequestGacha(), (header, reply)=>{});
        }

        /// <summary>
        /// Quick star-up request for a void artifact with keepOneInstance true.
        /// </summary>
        public static void VoidArtifactStarUpQuicklyAsync(global::purchase.PlayerRequestVoidArtifactStarUpQuickly args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackVoidArtifactStarUpQuickly> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackVoidArtifactStarUpQuickly)reply);
            });
        }
            /// <summary>
            /// Caller-flag form of the quick star-up.
            /// </summary>
            public static void VoidArtifactStarUpQuicklyAsync(bool keepOneInstance, global::purchase.PlayerRequestVoidArtifactStarUpQuickly args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackVoidArtifactStarUpQuickly> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackVoidArtifactStarUpQuickly)reply);
            });
        }
        // 强制关联
        void VoidArtifactStarUpQuicklyPlaceHolder() {
            // Default star-up request and discard lambda, keepOneInstance true.
            VoidArtifactStarUpQuicklyAsync(new global::purchase.PlayerRequestVoidArtifactStarUpQuickly(), (header, reply)=>{});
        }

        /// <summary>
        /// Club creation, keepOneInstance fixed to true; the callback receives CallbackCreateClub.
        /// </summary>
        public static void CreateClubAsync(global::purchase.PlayerRequestCreateClub args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackCreateClub> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackCreateClub)reply);
            });
        }
            /// <summary>
            /// Variant forwarding the caller's keepOneInstance.
            /// </summary>
            public static void CreateClubAsync(bool keepOneInstance, global::purchase.PlayerRequestCreateClub args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackCreateClub> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackCreateClub)reply);
            });
        }
        // 强制关联
        void CreateClubPlaceHolder() {
            // Empty create-club request through the two-argument overload.
            CreateClubAsync(new global::purchase.PlayerRequestCreateClub(), (header, reply)=>{});
        }

        /// <summary>
        /// Club filter request, keepOneInstance true. The request object is passed through
        /// unchanged.
        /// </summary>
        public static void FilterClubAsync(global::purchase.PlayerRequestFilterClub args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackFilterClub> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackFilterClub)reply);
            });
        }
            /// <summary>
            /// Caller chooses keepOneInstance for the filter request.
            /// </summary>
            public static void FilterClubAsync(bool keepOneInstance, global::purchase.PlayerRequestFilterClub args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackFilterClub> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackFilterClub)reply);
            });
        }
        // 强制关联
        void FilterClubPlaceHolder() {
            // Default filter request with a no-op callback, keepOneInstance true.
            FilterClubAsync(new global::purchase.PlayerRequestFilterClub(), (header, reply)=>{});
        }

        /// <summary>
        /// Notice update request, keepOneInstance fixed to true; the reply is cast to
        /// CallbackUpdateNotice.
        /// </summary>
        public static void UpdateNoticeAsync(global::purchase.PlayerRequestUpdateNotice args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackUpdateNotice> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackUpdateNotice)reply);
            });
        }
            /// <summary>
            /// Flag-forwarding version of the notice update.
            /// </summary>
            public static void UpdateNoticeAsync(bool keepOneInstance, global::purchase.PlayerRequestUpdateNotice args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackUpdateNotice> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackUpdateNotice)reply);
            });
        }
        // 强制关联
        void UpdateNoticePlaceHolder() {
            // Sends an empty notice update through the fixed-true overload if run.
            UpdateNoticeAsync(new global::purchase.PlayerRequestUpdateNotice(), (header, reply)=>{});
        }

        /// <summary>
        /// Join-club application, keepOneInstance true; the callback receives
        /// CallbackApplyJoinClub.
        /// </summary>
        public static void ApplyJoinClubAsync(global::purchase.PlayerRequestApplyJoinClub args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackApplyJoinClub> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply)=>{
                callback?.Invoke(header, (global::purchase.CallbackApplyJoinClub)reply);
            });
        }
            /// <summary>
            /// Same application request with the caller's flag forwarded to InvokeMethod.
            /// </summary>
            public static void ApplyJoinClubAsync(bool keepOneInstance, global::purchase.PlayerRequestApplyJoinClub args, Action<global::EvdeRex.Phobos.NetHead, global::purchase.CallbackApplyJoinClub> callback) {
            global::QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply)=>{
                // A null callback is skipped by the null-conditional call, but the application is
                // still sent.
                callback?.Invoke(header, (global::purchase.CallbackApplyJoinClub)reply);
            });
        }
        // 强制关联
        void ApplyJoinClubPlaceHolder() {
            // Default application request and discard lambda, resolved to the keepOneInstance-true
            // overload.
            ApplyJoinClubAsync(new global::purchase.PlayerRequestApplyJoinClub(), (header, reply)=>{});
        }
    }
}
