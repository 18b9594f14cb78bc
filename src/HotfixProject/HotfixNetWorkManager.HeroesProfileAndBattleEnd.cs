/*
 * Wraps player request types in static methods that send each request through the shared service
 * at ServiceNetworkManager.Instance and pass the typed reply to a caller's callback. The request
 * object goes to Service.InvokeMethod together with a keepOneInstance flag. The service later
 * calls a lambda with a header and a reply, and the lambda casts the reply to the matching
 * Callback type before forwarding both. Most operations come in two overloads: one forwards the
 * caller's flag and the other fixes it to true. Nothing is stored between calls, and results
 * arrive only through the callback, never as return values.
 */
using EvdeRex;
using EvdeRex.Phobos;
using QuaviNor;
using System;
using purchase;

namespace HotfixProject
{
    public partial class HotfixNetWorkManager
    {
        /// <summary>
        /// This declaration takes keepOneInstance from the caller and forwards it unchanged to
        /// InvokeMethod. The method returns as soon as the request is handed to the service, so any
        /// work that depends on the reply belongs inside callback.
        /// </summary>
        public static void MarkNewHeroSkinClickAsync(bool keepOneInstance, purchase.PlayerRequestMarkNewHeroSkinClick args, Action<NetHead, purchase.CallbackMarkNewHeroSkinClick> callback)
        {
            
            // Instance and Service are read anew on every call. If either is null when this line
            // runs, a NullReferenceException is thrown before InvokeMethod starts, so no request
            // goes out. The lambda captures callback so the reply can reach the caller after this
            // method has returned.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                // The explicit cast throws InvalidCastException if the service hands back a reply
                // of another type, so a mismatched object never reaches the callback. When
                // callback is null the ?. skips the call and the reply is dropped, but the request
                // has still been sent.
                callback?.Invoke(header, (purchase.CallbackMarkNewHeroSkinClick)reply);
            });
        }

        private void MarkNewHeroSkinClickPlaceHolder()
        {

            MarkNewHeroSkinClickAsync(new purchase.PlayerRequestMarkNewHeroSkinClick(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the shorter overload. It does exactly what the three-argument ChangeHeroAsync
        /// does with keepOneInstance set to true. For example, ChangeHeroAsync(req, cb) and
        /// ChangeHeroAsync(true, req, cb) make the same InvokeMethod call.
        /// </summary>
        public static void ChangeHeroAsync(purchase.PlayerRequestChangeHero args,
            Action<NetHead, purchase.CallbackChangeHero> callback)
        {
            
            // The literal true is the only difference from the overload below. Changing it changes
            // the behaviour of every caller that uses the two-argument form, while callers of the
            // three-argument form are unaffected.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // The header is passed through untouched next to the cast reply, so the callback
                // can look at both. The cast target must be the same in both overloads of an
                // operation, or the two forms would fail differently on the same reply.
                callback?.Invoke(header, (purchase.CallbackChangeHero)reply);
            });
        }

        /// <summary>
        /// This overload lets the caller choose the flag. For example, passing false sends false to
        /// InvokeMethod, whereas the two-argument form above always sends true. In every other
        /// respect the two forms match.
        /// </summary>
        public static void ChangeHeroAsync(bool keepOneInstance, purchase.PlayerRequestChangeHero args, Action<NetHead, purchase.CallbackChangeHero> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackChangeHero)reply);
            });
        }

        private void ChangeHeroPlaceHolder()
        {

            ChangeHeroAsync(new purchase.PlayerRequestChangeHero(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This follows the default-true pattern for the upgrade-hero-level request. The request
        /// object is passed on without being read or checked here, so any checks on its fields must
        /// happen before this call.
        /// </summary>
        public static void UpgradeHeroLevelAsync(purchase.PlayerRequestUpgradeHeroLevel args,
            Action<NetHead, purchase.CallbackUpgradeHeroLevel> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // The cast target has to match the reply type the service produces for
                // PlayerRequestUpgradeHeroLevel. A cast is checked only at run time, so a mismatch
                // shows up as an InvalidCastException when a reply arrives, not as a compile
                // error.
                callback?.Invoke(header, (purchase.CallbackUpgradeHeroLevel)reply);
            });
        }

        /// <summary>
        /// This is the flag-taking form of UpgradeHeroLevelAsync. Nothing in this method acts on
        /// keepOneInstance; it only forwards the value, so its effect depends entirely on
        /// InvokeMethod.
        /// </summary>
        public static void UpgradeHeroLevelAsync(bool keepOneInstance, purchase.PlayerRequestUpgradeHeroLevel args, Action<NetHead, purchase.CallbackUpgradeHeroLevel> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUpgradeHeroLevel)reply);
            });
        }

        private void UpgradeHeroLevelPlaceHolder()
        {

            UpgradeHeroLevelAsync(new purchase.PlayerRequestUpgradeHeroLevel(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for the super-level upgrade request, and its reply is
        /// delivered as CallbackUpgradeSuperLevel.
        /// </summary>
        public static void UpgradeSuperLevelAsync(purchase.PlayerRequestUpgradeSuperLevel args,
            Action<NetHead, purchase.CallbackUpgradeSuperLevel> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // As in the other wrappers, the callback runs only when the service calls the
                // lambda. Nothing here retries, times out or reports a missing reply.
                callback?.Invoke(header, (purchase.CallbackUpgradeSuperLevel)reply);
            });
        }

        public static void UpgradeSuperLevelAsync(bool keepOneInstance, purchase.PlayerRequestUpgradeSuperLevel args, Action<NetHead, purchase.CallbackUpgradeSuperLevel> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUpgradeSuperLevel)reply);
            });
        }

        private void UpgradeSuperLevelPlaceHolder()
        {

            UpgradeSuperLevelAsync(new purchase.PlayerRequestUpgradeSuperLevel(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for the buy-unlock-hero request. Its reply is cast to
        /// CallbackBuyUnlockHero, and the method itself does nothing further with that reply.
        /// </summary>
        public static void BuyUnlockHeroAsync(purchase.PlayerRequestBuyUnlockHero args,
            Action<NetHead, purchase.CallbackBuyUnlockHero> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // The reply goes straight to the caller, and nothing in this method keeps or reads
                // it. Any local state that should change after a purchase must be updated inside
                // the callback.
                callback?.Invoke(header, (purchase.CallbackBuyUnlockHero)reply);
            });
        }

        public static void BuyUnlockHeroAsync(bool keepOneInstance, purchase.PlayerRequestBuyUnlockHero args, Action<NetHead, purchase.CallbackBuyUnlockHero> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackBuyUnlockHero)reply);
            });
        }

        private void BuyUnlockHeroPlaceHolder()
        {

            BuyUnlockHeroAsync(new purchase.PlayerRequestBuyUnlockHero(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for resetting a hero's level. It has the same shape as
        /// the other wrappers, with CallbackResetHeroLevel as the reply type.
        /// </summary>
        public static void ResetHeroLevelAsync(purchase.PlayerRequestResetHeroLevel args,
            Action<NetHead, purchase.CallbackResetHeroLevel> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackResetHeroLevel)reply);
            });
        }

        public static void ResetHeroLevelAsync(bool keepOneInstance, purchase.PlayerRequestResetHeroLevel args, Action<NetHead, purchase.CallbackResetHeroLevel> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackResetHeroLevel)reply);
            });
        }

        private void ResetHeroLevelPlaceHolder()
        {

            ResetHeroLevelAsync(new purchase.PlayerRequestResetHeroLevel(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for setting a nickname. The args object is not
        /// inspected here, so length or content checks on the nickname must happen before the call.
        /// </summary>
        public static void SetNicknameAsync(purchase.PlayerRequestSetNickname args,
            Action<NetHead, purchase.CallbackSetNickname> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // A null callback means the nickname request is still sent, but its reply is
                // discarded.
                callback?.Invoke(header, (purchase.CallbackSetNickname)reply);
            });
        }

        public static void SetNicknameAsync(bool keepOneInstance, purchase.PlayerRequestSetNickname args, Action<NetHead, purchase.CallbackSetNickname> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackSetNickname)reply);
            });
        }

        private void SetNicknamePlaceHolder()
        {

            SetNicknameAsync(new purchase.PlayerRequestSetNickname(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for setting an avatar, with CallbackSetAvatar as the
        /// reply type.
        /// </summary>
        public static void SetAvatarAsync(purchase.PlayerRequestSetAvatar args,
            Action<NetHead, purchase.CallbackSetAvatar> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackSetAvatar)reply);
            });
        }

        public static void SetAvatarAsync(bool keepOneInstance, purchase.PlayerRequestSetAvatar args, Action<NetHead, purchase.CallbackSetAvatar> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackSetAvatar)reply);
            });
        }

        private void SetAvatarPlaceHolder()
        {

            SetAvatarAsync(new purchase.PlayerRequestSetAvatar(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for marking a new avatar as clicked. Its reply is cast
        /// to CallbackMarkNewAvatarClick before the callback runs.
        /// </summary>
        public static void MarkNewAvatarClickAsync(purchase.PlayerRequestMarkNewAvatarClick args,
            Action<NetHead, purchase.CallbackMarkNewAvatarClick> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackMarkNewAvatarClick)reply);
            });
        }

        public static void MarkNewAvatarClickAsync(bool keepOneInstance, purchase.PlayerRequestMarkNewAvatarClick args, Action<NetHead, purchase.CallbackMarkNewAvatarClick> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackMarkNewAvatarClick)reply);
            });
        }

        private void MarkNewAvatarClickPlaceHolder()
        {

            MarkNewAvatarClickAsync(new purchase.PlayerRequestMarkNewAvatarClick(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for setting an avatar frame, with
        /// CallbackSetAvatarFrame as the reply type.
        /// </summary>
        public static void SetAvatarFrameAsync(purchase.PlayerRequestSetAvatarFrame args,
            Action<NetHead, purchase.CallbackSetAvatarFrame> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackSetAvatarFrame)reply);
            });
        }

        public static void SetAvatarFrameAsync(bool keepOneInstance, purchase.PlayerRequestSetAvatarFrame args, Action<NetHead, purchase.CallbackSetAvatarFrame> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackSetAvatarFrame)reply);
            });
        }

        private void SetAvatarFramePlaceHolder()
        {

            SetAvatarFrameAsync(new purchase.PlayerRequestSetAvatarFrame(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for marking a new avatar frame as clicked, with
        /// CallbackMarkNewAvatarFrameClick as the reply type.
        /// </summary>
        public static void MarkNewAvatarFrameClickAsync(purchase.PlayerRequestMarkNewAvatarFrameClick args,
            Action<NetHead, purchase.CallbackMarkNewAvatarFrameClick> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackMarkNewAvatarFrameClick)reply);
            });
        }

        public static void MarkNewAvatarFrameClickAsync(bool keepOneInstance, purchase.PlayerRequestMarkNewAvatarFrameClick args, Action<NetHead, purchase.CallbackMarkNewAvatarFrameClick> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackMarkNewAvatarFrameClick)reply);
            });
        }

        private void MarkNewAvatarFrameClickPlaceHolder()
        {

            MarkNewAvatarFrameClickAsync(new purchase.PlayerRequestMarkNewAvatarFrameClick(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for upgrading a chip, with CallbackUpgradeChip as the
        /// reply type.
        /// </summary>
        public static void UpgradeChipAsync(purchase.PlayerRequestUpgradeChip args,
            Action<NetHead, purchase.CallbackUpgradeChip> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUpgradeChip)reply);
            });
        }

        public static void UpgradeChipAsync(bool keepOneInstance, purchase.PlayerRequestUpgradeChip args, Action<NetHead, purchase.CallbackUpgradeChip> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUpgradeChip)reply);
            });
        }

        private void UpgradeChipPlaceHolder()
        {

            UpgradeChipAsync(new purchase.PlayerRequestUpgradeChip(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for upgrading an asset, with CallbackUpgradeAsset as
        /// the reply type.
        /// </summary>
        public static void UpgradeAssetAsync(purchase.PlayerRequestUpgradeAsset args,
            Action<NetHead, purchase.CallbackUpgradeAsset> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUpgradeAsset)reply);
            });
        }

        public static void UpgradeAssetAsync(bool keepOneInstance, purchase.PlayerRequestUpgradeAsset args, Action<NetHead, purchase.CallbackUpgradeAsset> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUpgradeAsset)reply);
            });
        }

        private void UpgradeAssetPlaceHolder()
        {

            UpgradeAssetAsync(new purchase.PlayerRequestUpgradeAsset(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for the get-config-data request. The fetched data is
        /// available only inside the callback, as CallbackGetConfigData.
        /// </summary>
        public static void GetConfigDataAsync(purchase.PlayerRequestGetConfigData args,
            Action<NetHead, purchase.CallbackGetConfigData> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackGetConfigData)reply);
            });
        }

        public static void GetConfigDataAsync(bool keepOneInstance, purchase.PlayerRequestGetConfigData args, Action<NetHead, purchase.CallbackGetConfigData> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackGetConfigData)reply);
            });
        }

        private void GetConfigDataPlaceHolder()
        {

            GetConfigDataAsync(new purchase.PlayerRequestGetConfigData(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// Unlike the other operations here, saving config data uses the general purchase.Callback
        /// as its reply type rather than a request-specific one. Both overloads must keep that
        /// type, or the cast at delivery would throw.
        /// </summary>
        public static void SaveConfigDataAsync(purchase.PlayerRequestSaveConfigData args,
            Action<NetHead, purchase.Callback> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // The cast is to purchase.Callback, so the callback sees only what that type
                // exposes. This holds even if the service returns an object of a type derived from
                // it.
                callback?.Invoke(header, (purchase.Callback)reply);
            });
        }

        public static void SaveConfigDataAsync(bool keepOneInstance, purchase.PlayerRequestSaveConfigData args, Action<NetHead, purchase.Callback> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.Callback)reply);
            });
        }

        private void SaveConfigDataPlaceHolder()
        {

            SaveConfigDataAsync(new purchase.PlayerRequestSaveConfigData(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for doubling an adventure level-up award, with
        /// CallbackAdventureLevelUpAwardDouble as the reply type.
        /// </summary>
        public static void AdventureLevelUpAwardDoubleAsync(purchase.PlayerRequestAdventureLevelUpAwardDouble args,
            Action<NetHead, purchase.CallbackAdventureLevelUpAwardDouble> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackAdventureLevelUpAwardDouble)reply);
            });
        }

        public static void AdventureLevelUpAwardDoubleAsync(bool keepOneInstance, purchase.PlayerRequestAdventureLevelUpAwardDouble args, Action<NetHead, purchase.CallbackAdventureLevelUpAwardDouble> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackAdventureLevelUpAwardDouble)reply);
            });
        }

        private void AdventureLevelUpAwardDoublePlaceHolder()
        {

            AdventureLevelUpAwardDoubleAsync(new purchase.PlayerRequestAdventureLevelUpAwardDouble(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for sending battle-end stats. The method returns
        /// before the server has answered, so code after the call cannot assume the stats were
        /// accepted.
        /// </summary>
        public static void BattleEndStatsAsync(purchase.PlayerRequestBattleEndStats args,
            Action<NetHead, purchase.CallbackBattleEndStats> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // A reply of any type other than CallbackBattleEndStats throws at this cast inside
                // the service's handler, and the callback is not reached.
                callback?.Invoke(header, (purchase.CallbackBattleEndStats)reply);
            });
        }

        public static void BattleEndStatsAsync(bool keepOneInstance, purchase.PlayerRequestBattleEndStats args, Action<NetHead, purchase.CallbackBattleEndStats> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackBattleEndStats)reply);
            });
        }

        private void BattleEndStatsPlaceHolder()
        {

            BattleEndStatsAsync(new purchase.PlayerRequestBattleEndStats(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for using a relive coin, with CallbackUseReliveCoin as
        /// the reply type.
        /// </summary>
        public static void UseReliveCoinAsync(purchase.PlayerRequestUseReliveCoin args,
            Action<NetHead, purchase.CallbackUseReliveCoin> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUseReliveCoin)reply);
            });
        }

        public static void UseReliveCoinAsync(bool keepOneInstance, purchase.PlayerRequestUseReliveCoin args, Action<NetHead, purchase.CallbackUseReliveCoin> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUseReliveCoin)reply);
            });
        }

        private void UseReliveCoinPlaceHolder()
        {

            UseReliveCoinAsync(new purchase.PlayerRequestUseReliveCoin(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for the relive request. It is separate from
        /// UseReliveCoinAsync, and each uses its own request and reply types.
        /// </summary>
        public static void ReliveAsync(purchase.PlayerRequestRelive args,
            Action<NetHead, purchase.CallbackRelive> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // The cast to CallbackRelive keeps this reply distinct from the relive-coin reply
                // handled above. Giving both operations the same cast target would make one of
                // them throw.
                callback?.Invoke(header, (purchase.CallbackRelive)reply);
            });
        }

        public static void ReliveAsync(bool keepOneInstance, purchase.PlayerRequestRelive args, Action<NetHead, purchase.CallbackRelive> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackRelive)reply);
            });
        }

        private void RelivePlaceHolder()
        {

            ReliveAsync(new purchase.PlayerRequestRelive(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// This is the default-true overload for using a chip to refresh gear, with
        /// CallbackUseChipRefreshGear as the reply type.
        /// </summary>
        public static void UseChipRefreshGearAsync(purchase.PlayerRequestUseChipRefreshGear args,
            Action<NetHead, purchase.CallbackUseChipRefreshGear> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUseChipRefreshGear)reply);
            });
        }

        public static void UseChipRefreshGearAsync(bool keepOneInstance, purchase.PlayerRequestUseChipRefreshGear args, Action<NetHead, purchase.CallbackUseChipRefreshGear> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (header, reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackUseChipRefreshGear)reply);
            });
        }

        private void UseChipRefreshGearPlaceHolder()
        {

            UseChipRefreshGearAsync(new purchase.PlayerRequestUseChipRefreshGear(),  (header, reply) =>
            {
            });
        }

        /// <summary>
        /// Only the default overload is declared for battle start, so every battle start sent
        /// through this method carries keepOneInstance set to true.
        /// </summary>
        public static void BattleStartAsync(purchase.PlayerRequestBattleStart args,
            Action<NetHead, purchase.CallbackBattleStart> callback)
        {
            
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (header, reply) =>
            {
                // The reply is cast to CallbackBattleStart and forwarded with its header. A null
                // callback drops the reply, but the battle-start request has still been sent.
                callback?.Invoke(header, (purchase.CallbackBattleStart)reply);
            });
        }
    }
}
