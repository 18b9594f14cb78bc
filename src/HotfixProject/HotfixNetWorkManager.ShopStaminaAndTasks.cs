/*
 * Wraps shop, VIP, recharge, stamina, ad-reward and task-award requests in static methods. Each
 * method forwards a typed request object to ServiceNetworkManager.Instance.Service.InvokeMethod.
 * When the service calls back, the method casts the generic NetCommand reply to the matching reply
 * type and passes it, with the NetHead, to the caller's callback. Most requests have two
 * overloads: one always passes true as InvokeMethod's second argument, and the other lets the
 * caller choose that value through keepOneInstance. Private instance methods ending in PlaceHolder
 * call the two-argument forms with an empty request and an empty callback. No state is kept here
 * beyond the service reached through that static Instance.
 */
using System;
using EvdeRex;
using EvdeRex.Phobos;
using CitrusNet = EvdeRex;
using QuaviNor;
using UnityEngine;

namespace HotfixProject
{
    public partial class HotfixNetWorkManager
    {
        ///服务器收集基地无人机
        private void MineUAVCollectPlaceHolder()
        {
            // Builds a PlayerRequestMineUAVCollect with no fields set and passes a lambda with an
            // empty body, so any reply that arrives is discarded. Calling the two-argument form
            // means no keepOneInstance value is supplied here.
            MineUAVCollectAsync(new purchase.PlayerRequestMineUAVCollect{}, (NetHead header, purchase.CallbackMineUAVCollect reply) =>
            {
                
            });
        }

        /// <summary>
        /// 加急收集
        /// </summary>
        public static void RapidMineUAVCollectAsync(purchase.PlayerRequestRapidMineUAVCollect args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackRapidMineUAVCollect> callback)
        {
            // The literal true is the fixed value of the flag that the second overload exposes as
            // keepOneInstance, so a caller who needs false must use that overload instead. The
            // service answers with the base NetCommand plus its NetHead, and this lambda adapts
            // that pair to the typed callback.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // Because the call is null-conditional, a null callback skips the whole
                // invocation, including the cast. InvokeMethod is still called, but its reply is
                // dropped. When a callback is given, the reply must really be a
                // CallbackRapidMineUAVCollect for the cast to succeed.
                callback?.Invoke(header, (purchase.CallbackRapidMineUAVCollect)reply);
            });
        }

        /// <summary>
        /// 加急收集
        /// </summary>
        public static void RapidMineUAVCollectAsync(bool keepOneInstance, purchase.PlayerRequestRapidMineUAVCollect args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackRapidMineUAVCollect> callback)
        {
            // Same path as the overload above, except the caller's keepOneInstance is passed
            // through unchanged. Calling this overload with true does exactly what the shorter
            // overload does.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                // The NetHead reaches the caller untouched; only the reply object is narrowed from
                // NetCommand to the rapid-collect reply type.
                callback?.Invoke(header, (purchase.CallbackRapidMineUAVCollect)reply);
            });
        }

        /// <summary>
        /// Takes no arguments and returns nothing. It exists only to issue the call below.
        /// </summary>
        private void RapidMineUAVCollectPlaceHolder()
        {
            // Sends an empty rapid-collect request through the overload that fixes the flag to
            // true, and ignores both header and reply.
            RapidMineUAVCollectAsync(new purchase.PlayerRequestRapidMineUAVCollect{}, (NetHead header, purchase.CallbackRapidMineUAVCollect reply) =>
            {
                
            });
        }

        /// <summary>
        /// 标记商店new闪烁
        /// </summary>
        public static void MarkNewShopClickAsync(purchase.PlayerRequestMarkNewShopClick args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackMarkNewShopClick> callback)
        {
            // Each static wrapper reads ServiceNetworkManager.Instance.Service at call time
            // without any check, so both Instance and Service must be non-null whenever a
            // mark-click request is made. Otherwise the member access throws before anything is
            // sent.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // Narrows the reply to CallbackMarkNewShopClick only when a callback exists; with
                // a null callback neither the cast nor the invocation runs.
                callback?.Invoke(header, (purchase.CallbackMarkNewShopClick)reply);
            });
        }

        /// <summary>
        /// 标记商店new闪烁
        /// </summary>
        public static void MarkNewShopClickAsync(bool keepOneInstance, purchase.PlayerRequestMarkNewShopClick args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackMarkNewShopClick> callback)
        {
            // Passes the caller's keepOneInstance straight to InvokeMethod. This is the only
            // difference from the overload above, which hard-codes true.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                // A reply of any type other than CallbackMarkNewShopClick would make this explicit
                // cast fail inside the service's callback, not at the caller.
                callback?.Invoke(header, (purchase.CallbackMarkNewShopClick)reply);
            });
        }

        private void MarkNewShopClickPlaceHolder()
        {
            // Uses an object initializer with no members, so every field of the request keeps its
            // default value.
            MarkNewShopClickAsync(new purchase.PlayerRequestMarkNewShopClick{}, (NetHead header, purchase.CallbackMarkNewShopClick reply) =>
            {
                
            });
        }

        /// <summary>
        /// 刷新商店
        /// </summary>
        public static void RefreshShopAsync(purchase.PlayerRequestRefreshShop args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackRefreshShop> callback)
        {
            // Sends the refresh-shop request with the flag fixed to true. Any refreshed shop
            // contents can only be read from the reply handed to the callback.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // The cast target, CallbackRefreshShop, pairs with PlayerRequestRefreshShop.
                // Changing one of these types without the other breaks the cast.
                callback?.Invoke(header, (purchase.CallbackRefreshShop)reply);
            });
        }

        /// <summary>
        /// 刷新商店
        /// </summary>
        public static void RefreshShopAsync(bool keepOneInstance, purchase.PlayerRequestRefreshShop args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackRefreshShop> callback)
        {
            // Variant of the refresh-shop wrapper for callers that pick the InvokeMethod flag
            // themselves through keepOneInstance.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                // Header and typed reply are forwarded in the same order as the callback's type
                // parameters: NetHead first, then the CallbackRefreshShop.
                callback?.Invoke(header, (purchase.CallbackRefreshShop)reply);
            });
        }

        private void RefreshShopPlaceHolder()
        {
            // Issues an empty refresh-shop request through the two-argument overload and discards
            // the result.
            RefreshShopAsync(new purchase.PlayerRequestRefreshShop{}, (NetHead header, purchase.CallbackRefreshShop reply) =>
            {
                
            });
        }

        /// <summary>
        /// 购买商品
        /// </summary>
        public static void BuyShopItemAsync(purchase.PlayerRequestBuyShopItem args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackBuyShopItem> callback)
        {
            // Sends the purchase request built by the caller; nothing here validates or changes
            // args before InvokeMethod receives it.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // The buy-item result is exposed to the caller only as a CallbackBuyShopItem, cast
                // from the NetCommand the service returned.
                callback?.Invoke(header, (purchase.CallbackBuyShopItem)reply);
            });
        }

        /// <summary>
        /// 购买商品
        /// </summary>
        public static void BuyShopItemAsync(bool keepOneInstance, purchase.PlayerRequestBuyShopItem args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackBuyShopItem> callback)
        {
            // Identical to the buy-item overload above apart from forwarding keepOneInstance
            // instead of the constant true.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackBuyShopItem)reply);
            });
        }

        private void BuyShopItemPlaceHolder()
        {
            // Creates an empty PlayerRequestBuyShopItem and an empty callback, so the buy-item
            // reply is ignored.
            BuyShopItemAsync(new purchase.PlayerRequestBuyShopItem{}, (NetHead header, purchase.CallbackBuyShopItem reply) =>
            {
                
            });
        }

        /// <summary>
        /// 购买VIP卡
        /// </summary>
        public static void BuyVIPCardAsync(purchase.PlayerRequestBuyVIPCard args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackBuyVIPCard> callback)
        {
            // VIP card purchase follows the same request-and-callback path as the shop wrappers,
            // with the flag fixed to true.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // Narrows the reply to CallbackBuyVIPCard; a null callback skips the narrowing
                // entirely.
                callback?.Invoke(header, (purchase.CallbackBuyVIPCard)reply);
            });
        }

        /// <summary>
        /// 购买VIP卡
        /// </summary>
        public static void BuyVIPCardAsync(bool keepOneInstance, purchase.PlayerRequestBuyVIPCard args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackBuyVIPCard> callback)
        {
            // Lets the caller supply the InvokeMethod flag for the VIP purchase through
            // keepOneInstance.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackBuyVIPCard)reply);
            });
        }

        private void BuyVIPCardPlaceHolder()
        {
            BuyVIPCardAsync(new purchase.PlayerRequestBuyVIPCard{}, (NetHead header, purchase.CallbackBuyVIPCard reply) =>
            {
                
            });
        }

        /// <summary>
        /// 充值
        /// </summary>
        public static void PlayerRechargeAsync(purchase.PlayerRecharge args , Action<CitrusNet.Phobos.NetHead, purchase.Callback> callback)
        {
            // Unlike the other wrappers, the request type is PlayerRecharge rather than a
            // PlayerRequest type. The reply is cast to the general purchase.Callback instead of a
            // request-specific type, so recharge callers receive that general type.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // The cast only requires the reply to be a purchase.Callback, so any reply of that
                // type reaches the caller.
                callback?.Invoke(header, (purchase.Callback)reply);
            });
        }

        /// <summary>
        /// 充值
        /// </summary>
        public static void PlayerRechargeAsync(bool keepOneInstance, purchase.PlayerRecharge args , Action<CitrusNet.Phobos.NetHead, purchase.Callback> callback)
        {
            // Recharge overload that forwards the caller's keepOneInstance; otherwise identical to
            // the one above.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.Callback)reply);
            });
        }

        private void PlayerRechargePlaceHolder()
        {
            // The empty lambda's second parameter is typed purchase.Callback to match the recharge
            // wrapper's general reply type.
            PlayerRechargeAsync(new purchase.PlayerRecharge{}, (NetHead header, purchase.Callback reply) =>
            {
                
            });
        }

        /// <summary>
        /// 获取商店信息
        /// </summary>
        public static void GetShopInfoAsync(purchase.PlayerRequestGetShopInfo args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackGetShopInfo> callback)
        {
            // Requests shop information with the flag fixed to true. Any shop data returned can
            // only be read from the CallbackGetShopInfo passed to the callback.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackGetShopInfo)reply);
            });
        }

        /// <summary>
        /// 获取商店信息
        /// </summary>
        public static void GetShopInfoAsync(bool keepOneInstance, purchase.PlayerRequestGetShopInfo args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackGetShopInfo> callback)
        {
            // Same shop-info request, but the InvokeMethod flag comes from keepOneInstance.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackGetShopInfo)reply);
            });
        }

        private void GetShopInfoPlaceHolder()
        {
            // Sends an empty shop-info request and discards the reply.
            GetShopInfoAsync(new purchase.PlayerRequestGetShopInfo{}, (NetHead header, purchase.CallbackGetShopInfo reply) =>
            {
                
            });
        }
        
        /// 购买体力
        public static void StaminaAsync(purchase.PlayerRequestStamina args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackStamina> callback)
        {
            // Stamina purchase wrapper with the flag fixed to true; the reply is delivered as
            // CallbackStamina.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackStamina)reply);
            });
        }

        /// 购买体力
        public static void StaminaAsync(bool keepOneInstance, purchase.PlayerRequestStamina args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackStamina> callback)
        {
            // Forwards keepOneInstance for the stamina purchase; otherwise the same as the short
            // form.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackStamina)reply);
            });
        }

        private void StaminaPlaceHolder()
        {
            // Sends an empty stamina purchase request and ignores the reply.
            StaminaAsync(new purchase.PlayerRequestStamina{}, (NetHead header, purchase.CallbackStamina reply) =>
            {
                
            });
        }

        /// <summary>
        /// Short form of the ad-stamina request. It fixes the flag to true, while the overload
        /// below takes the flag from the caller.
        /// </summary>
        public static void GainADStaminaAsync(purchase.PlayerRequestGainADStamina args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackGainADStamina> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // The reply is narrowed to CallbackGainADStamina before the callback sees it.
                callback?.Invoke(header, (purchase.CallbackGainADStamina)reply);
            });
        }

        /// 看广告得体力
        public static void GainADStaminaAsync(bool keepOneInstance, purchase.PlayerRequestGainADStamina args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackGainADStamina> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackGainADStamina)reply);
            });
        }

        private void GainADStaminaPlaceHolder()
        {
            // Sends an empty ad-stamina request through the short overload and discards the reply.
            GainADStaminaAsync(new purchase.PlayerRequestGainADStamina{}, (NetHead header, purchase.CallbackGainADStamina reply) =>
            {
                
            });
        }

        /// <summary>
        /// Short form of the timed-stamina claim, fixed to true. The documented overload below lets
        /// the caller choose the flag.
        /// </summary>
        public static void GainRegulationTimeStaminaAsync(purchase.PlayerRequestGainRegulationTimeStamina args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackGainRegulationTimeStamina> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // A null callback leaves the CallbackGainRegulationTimeStamina cast unevaluated.
                callback?.Invoke(header, (purchase.CallbackGainRegulationTimeStamina)reply);
            });
        }

        /// 领取定时体力
        public static void GainRegulationTimeStaminaAsync(bool keepOneInstance, purchase.PlayerRequestGainRegulationTimeStamina args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackGainRegulationTimeStamina> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackGainRegulationTimeStamina)reply);
            });
        }

        private void GainRegulationTimeStaminaPlaceHolder()
        {
            // Issues an empty timed-stamina claim and ignores what comes back.
            GainRegulationTimeStaminaAsync(new purchase.PlayerRequestGainRegulationTimeStamina{}, (NetHead header, purchase.CallbackGainRegulationTimeStamina reply) =>
            {
                
            });
        }

        /// <summary>
        /// Stamina check wrapper with the flag fixed to true. Any stamina state the service reports
        /// reaches the caller only through the CallbackCheckStamina reply.
        /// </summary>
        public static void CheckStaminaAsync(purchase.PlayerRequestCheckStamina args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackCheckStamina> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackCheckStamina)reply);
            });
        }

        /// <summary>
        /// Second stamina-check overload. It differs from the first only by passing keepOneInstance
        /// through to InvokeMethod.
        /// </summary>
        public static void CheckStaminaAsync(bool keepOneInstance, purchase.PlayerRequestCheckStamina args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackCheckStamina> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackCheckStamina)reply);
            });
        }

        private void CheckStaminaPlaceHolder()
        {
            // Sends an empty stamina-check request and discards the reply.
            CheckStaminaAsync(new purchase.PlayerRequestCheckStamina{}, (NetHead header, purchase.CallbackCheckStamina reply) =>
            {
                
            });
        }

        /// <summary>
        /// 领取广告日常奖励
        /// </summary>
        public static void AdRewardDailyAsync(purchase.PlayerRequestAdRewardDaily args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackAdRewardDaily> callback)
        {
            // Sends the daily ad-reward claim with the flag fixed to true; the reply arrives as
            // CallbackAdRewardDaily.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackAdRewardDaily)reply);
            });
        }

        /// <summary>
        /// 领取广告日常奖励
        /// </summary>
        public static void AdRewardDailyAsync(bool keepOneInstance, purchase.PlayerRequestAdRewardDaily args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackAdRewardDaily> callback)
        {
            // Daily ad-reward claim with a caller-chosen flag.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackAdRewardDaily)reply);
            });
        }

        private void AdRewardDailyPlaceHolder()
        {
            AdRewardDailyAsync(new purchase.PlayerRequestAdRewardDaily{}, (NetHead header, purchase.CallbackAdRewardDaily reply) =>
            {
                
            });
        }

        /// <summary>
        /// Short form of the daily task award claim, with the flag fixed to true.
        /// </summary>
        public static void ReceiveDailyTaskAwardAsync(purchase.PlayerRequestReceiveDailyTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveDailyTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // Narrows to CallbackReceiveDailyTaskAward only when a callback was supplied.
                callback?.Invoke(header, (purchase.CallbackReceiveDailyTaskAward)reply);
            });
        }

        /// 领取每日任务奖励
        public static void ReceiveDailyTaskAwardAsync(bool keepOneInstance, purchase.PlayerRequestReceiveDailyTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveDailyTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveDailyTaskAward)reply);
            });
        }

        private void ReceiveDailyTaskAwardPlaceHolder()
        {
            ReceiveDailyTaskAwardAsync(new purchase.PlayerRequestReceiveDailyTaskAward{}, (NetHead header, purchase.CallbackReceiveDailyTaskAward reply) =>
            {
                
            });
        }

        /// <summary>
        /// Daily activeness award claim with the flag fixed to true; the typed reply is
        /// CallbackReceiveDailyActivenessAward.
        /// </summary>
        public static void ReceiveDailyActivenessAwardAsync(purchase.PlayerRequestReceiveDailyActivenessAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveDailyActivenessAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveDailyActivenessAward)reply);
            });
        }

        /// 领取每日活跃度奖励
        public static void ReceiveDailyActivenessAwardAsync(bool keepOneInstance, purchase.PlayerRequestReceiveDailyActivenessAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveDailyActivenessAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveDailyActivenessAward)reply);
            });
        }

        private void ReceiveDailyActivenessAwardPlaceHolder()
        {
            ReceiveDailyActivenessAwardAsync(new purchase.PlayerRequestReceiveDailyActivenessAward{}, (NetHead header, purchase.CallbackReceiveDailyActivenessAward reply) =>
            {
                
            });
        }

        /// <summary>
        /// Weekly task award claim. The short form fixes the flag to true, and the overload below
        /// forwards keepOneInstance.
        /// </summary>
        public static void ReceiveWeeklyTaskAwardAsync(purchase.PlayerRequestReceiveWeeklyTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveWeeklyTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveWeeklyTaskAward)reply);
            });
        }

        /// 领取每周任务奖励
        public static void ReceiveWeeklyTaskAwardAsync(bool keepOneInstance, purchase.PlayerRequestReceiveWeeklyTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveWeeklyTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveWeeklyTaskAward)reply);
            });
        }

        private void ReceiveWeeklyTaskAwardPlaceHolder()
        {
            ReceiveWeeklyTaskAwardAsync(new purchase.PlayerRequestReceiveWeeklyTaskAward{}, (NetHead header, purchase.CallbackReceiveWeeklyTaskAward reply) =>
            {
                
            });
        }

        /// <summary>
        /// Weekly activeness award claim with the flag fixed to true.
        /// </summary>
        public static void ReceiveWeeklyActivenessAwardAsync(purchase.PlayerRequestReceiveWeeklyActivenessAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveWeeklyActivenessAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveWeeklyActivenessAward)reply);
            });
        }

        /// 领取每周活跃度奖励
        public static void ReceiveWeeklyActivenessAwardAsync(bool keepOneInstance, purchase.PlayerRequestReceiveWeeklyActivenessAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveWeeklyActivenessAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveWeeklyActivenessAward)reply);
            });
        }

        private void ReceiveWeeklyActivenessAwardPlaceHolder()
        {
            ReceiveWeeklyActivenessAwardAsync(new purchase.PlayerRequestReceiveWeeklyActivenessAward{}, (NetHead header, purchase.CallbackReceiveWeeklyActivenessAward reply) =>
            {
                
            });
        }

        /// <summary>
        /// Main task award claim with the flag fixed to true; the reply is cast to
        /// CallbackReceiveMainTaskAward.
        /// </summary>
        public static void ReceiveMainTaskAwardAsync(purchase.PlayerRequestReceiveMainTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveMainTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveMainTaskAward)reply);
            });
        }

        /// 领取主线任务奖励
        public static void ReceiveMainTaskAwardAsync(bool keepOneInstance, purchase.PlayerRequestReceiveMainTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveMainTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveMainTaskAward)reply);
            });
        }

        private void ReceiveMainTaskAwardPlaceHolder()
        {
            ReceiveMainTaskAwardAsync(new purchase.PlayerRequestReceiveMainTaskAward{}, (NetHead header, purchase.CallbackReceiveMainTaskAward reply) =>
            {
                
            });
        }

        /// <summary>
        /// Account task award claim with the flag fixed to true.
        /// </summary>
        public static void ReceiveAccountTaskAwardAsync(purchase.PlayerRequestReceiveAccountTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveAccountTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveAccountTaskAward)reply);
            });
        }

        /// 领取账号任务奖励
        public static void ReceiveAccountTaskAwardAsync(bool keepOneInstance, purchase.PlayerRequestReceiveAccountTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveAccountTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveAccountTaskAward)reply);
            });
        }

        private void ReceiveAccountTaskAwardPlaceHolder()
        {
            ReceiveAccountTaskAwardAsync(new purchase.PlayerRequestReceiveAccountTaskAward{}, (NetHead header, purchase.CallbackReceiveAccountTaskAward reply) =>
            {
                
            });
        }

        /// <summary>
        /// Adventure daily task award claim with the flag fixed to true.
        /// </summary>
        public static void ReceiveAdventureDailyTaskAwardAsync(purchase.PlayerRequestReceiveAdventureDailyTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveAdventureDailyTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveAdventureDailyTaskAward)reply);
            });
        }

        /// 领取冒险每日任务奖励
        public static void ReceiveAdventureDailyTaskAwardAsync(bool keepOneInstance, purchase.PlayerRequestReceiveAdventureDailyTaskAward args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveAdventureDailyTaskAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, (NetHead header, NetCommand reply) =>
            {
                callback?.Invoke(header, (purchase.CallbackReceiveAdventureDailyTaskAward)reply);
            });
        }

        private void ReceiveAdventureDailyTaskAwardPlaceHolder()
        {
            // Sends an empty adventure daily task claim and discards the reply.
            ReceiveAdventureDailyTaskAwardAsync(new purchase.PlayerRequestReceiveAdventureDailyTaskAward{}, (NetHead header, purchase.CallbackReceiveAdventureDailyTaskAward reply) =>
            {
                
            });
        }

        /// <summary>
        /// The endless battle pass request has just this one wrapper here. It always sends with
        /// true and accepts no keepOneInstance.
        /// </summary>
        public static void EndlessBattlePassAsync(purchase.PlayerRequestEndlessBattlePass args , Action<CitrusNet.Phobos.NetHead, purchase.CallbackEndlessBattlePass> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, (NetHead header, NetCommand reply) =>
            {
                // As in every wrapper above, a null callback skips the cast to
                // CallbackEndlessBattlePass, and the reply is dropped.
                callback?.Invoke(header, (purchase.CallbackEndlessBattlePass)reply);
            });
        }
    }
}
