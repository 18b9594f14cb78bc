/*
 * Wraps each player request in the purchase namespace as a pair of static send methods. Each one
 * hands the request to QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod together with
 * an anonymous delegate. When InvokeMethod runs that delegate with a NetHead and a NetCommand, the
 * delegate casts the NetCommand to the reply type paired with that request and passes both to the
 * caller's callback. The two-argument overloads send keepOneInstance as true, while the
 * three-argument overloads forward the caller's value unchanged. The class holds no state of its
 * own, and every call looks up the shared service instance at the moment it is made.
 */
namespace HotfixProject
{
    using EvdeRex;
    using EvdeRex.Phobos;
    using System;
    using System.Runtime.CompilerServices;

    public partial class HotfixNetWorkManager
    {
        // Methods
        public static void ActivityPlayerFirstPayAsync(purchase.PlayerRequestActivityPlayerFirstPay args, Action<NetHead, purchase.CallbackActivityPlayerFirstPay> callback)
        {
            // Sends the first-pay request with keepOneInstance fixed at true. The delegate
            // captures callback, so it is only tested and used when InvokeMethod runs the
            // delegate, not when the request goes out.
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                // A null callback does not stop the request from being sent. The reply is simply
                // not forwarded, which lets a caller fire the request without listening for the
                // result.
                if (callback != null)
                {
                    // The explicit cast expects the service to answer
                    // PlayerRequestActivityPlayerFirstPay with a CallbackActivityPlayerFirstPay.
                    // The header is passed through untouched so the caller sees it beside the
                    // typed body.
                    callback(header, (purchase.CallbackActivityPlayerFirstPay)reply);
                }
            });
        }

        /// <summary>
        /// Behaves like the overload above except that keepOneInstance comes from the caller. For
        /// example, ActivityPlayerFirstPayAsync(true, req, cb) sends exactly what
        /// ActivityPlayerFirstPayAsync(req, cb) sends.
        /// </summary>
        public static void ActivityPlayerFirstPayAsync(bool keepOneInstance, purchase.PlayerRequestActivityPlayerFirstPay args, Action<NetHead, purchase.CallbackActivityPlayerFirstPay> callback)
        {
            // Arguments reach InvokeMethod in the same order as in the two-argument form (request,
            // flag, reply delegate); only the flag's source differs.
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityPlayerFirstPay)reply);
                }
            });
        }

        /// <summary>
        /// Private instance method that builds a default-constructed first-pay request and passes
        /// an empty handler. Calling it would send that request with keepOneInstance true and
        /// discard whatever reply arrives.
        /// </summary>
        private void ActivityPlayerFirstPayPlaceHolder()
        {
            ActivityPlayerFirstPayAsync(new purchase.PlayerRequestActivityPlayerFirstPay(), delegate (NetHead header, purchase.CallbackActivityPlayerFirstPay reply) {
            });
        }

        /// <summary>
        /// Seven-day login request, sent with keepOneInstance true. The reply is forwarded only if
        /// a callback was supplied.
        /// </summary>
        public static void ActivitySevenDayLoginAsync(purchase.PlayerRequestActivitySevenDayLogin args, Action<NetHead, purchase.CallbackActivitySevenDayLogin> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    // Cast to CallbackActivitySevenDayLogin, the reply type paired with
                    // PlayerRequestActivitySevenDayLogin in this class.
                    callback(header, (purchase.CallbackActivitySevenDayLogin)reply);
                }
            });
        }

        /// <summary>
        /// Caller-controlled keepOneInstance variant for the seven-day login request. Passing false
        /// here is the only way in this class to send the request with that flag off.
        /// </summary>
        public static void ActivitySevenDayLoginAsync(bool keepOneInstance, purchase.PlayerRequestActivitySevenDayLogin args, Action<NetHead, purchase.CallbackActivitySevenDayLogin> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivitySevenDayLogin)reply);
                }
            });
        }

        /// <summary>
        /// Sends a fresh PlayerRequestActivitySevenDayLogin with the default flag and a handler
        /// whose body is empty.
        /// </summary>
        private void ActivitySevenDayLoginPlaceHolder()
        {
            ActivitySevenDayLoginAsync(new purchase.PlayerRequestActivitySevenDayLogin(), delegate (NetHead header, purchase.CallbackActivitySevenDayLogin reply) {
            });
        }

        /// <summary>
        /// Battle pass award request. Its reply type, CallbackActivityBattlePass, is shared with
        /// ActivityBattlePassFillScoreAsync, so one handler signature can serve both requests.
        /// </summary>
        public static void ActivityBattlePassGetAwardAsync(purchase.PlayerRequestActivityBattlePassGetAward args, Action<NetHead, purchase.CallbackActivityBattlePass> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    // The same reply type as the fill-score request, so at the call site only the
                    // request type tells the two operations apart.
                    callback(header, (purchase.CallbackActivityBattlePass)reply);
                }
            });
        }

        /// <summary>
        /// keepOneInstance is forwarded as given. For instance,
        /// ActivityBattlePassGetAwardAsync(false, req, cb) reaches InvokeMethod as (req, false,
        /// delegate).
        /// </summary>
        public static void ActivityBattlePassGetAwardAsync(bool keepOneInstance, purchase.PlayerRequestActivityBattlePassGetAward args, Action<NetHead, purchase.CallbackActivityBattlePass> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityBattlePass)reply);
                }
            });
        }

        /// <summary>
        /// Sends a default award request with an empty handler and keepOneInstance true.
        /// </summary>
        private void ActivityBattlePassGetAwardPlaceHolder()
        {
            ActivityBattlePassGetAwardAsync(new purchase.PlayerRequestActivityBattlePassGetAward(), delegate (NetHead header, purchase.CallbackActivityBattlePass reply) {
            });
        }

        /// <summary>
        /// Battle pass fill-score request, sent with keepOneInstance true. It replies with the
        /// shared CallbackActivityBattlePass type rather than a type of its own.
        /// </summary>
        public static void ActivityBattlePassFillScoreAsync(purchase.PlayerRequestActivityBattlePassFillScore args, Action<NetHead, purchase.CallbackActivityBattlePass> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityBattlePass)reply);
                }
            });
        }

        /// <summary>
        /// Flag-taking overload for the fill-score request; otherwise identical to the two-argument
        /// form above.
        /// </summary>
        public static void ActivityBattlePassFillScoreAsync(bool keepOneInstance, purchase.PlayerRequestActivityBattlePassFillScore args, Action<NetHead, purchase.CallbackActivityBattlePass> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityBattlePass)reply);
                }
            });
        }

        /// <summary>
        /// Default fill-score request with a no-op reply handler.
        /// </summary>
        private void ActivityBattlePassFillScorePlaceHolder()
        {
            ActivityBattlePassFillScoreAsync(new purchase.PlayerRequestActivityBattlePassFillScore(), delegate (NetHead header, purchase.CallbackActivityBattlePass reply) {
            });
        }

        /// <summary>
        /// Requests an activity info update with keepOneInstance true. The reply is cast to
        /// CallbackUpdateActivityInfo before it reaches the callback.
        /// </summary>
        public static void UpdateActivityInfoAsync(purchase.PlayerRequestUpdateActivityInfo args, Action<NetHead, purchase.CallbackUpdateActivityInfo> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackUpdateActivityInfo)reply);
                }
            });
        }

        /// <summary>
        /// Same update request, with the caller choosing keepOneInstance.
        /// </summary>
        public static void UpdateActivityInfoAsync(bool keepOneInstance, purchase.PlayerRequestUpdateActivityInfo args, Action<NetHead, purchase.CallbackUpdateActivityInfo> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackUpdateActivityInfo)reply);
                }
            });
        }

        /// <summary>
        /// Sends a default PlayerRequestUpdateActivityInfo and ignores the reply.
        /// </summary>
        private void UpdateActivityInfoPlaceHolder()
        {
            UpdateActivityInfoAsync(new purchase.PlayerRequestUpdateActivityInfo(), delegate (NetHead header, purchase.CallbackUpdateActivityInfo reply) {
            });
        }

        /// <summary>
        /// Battle pass purchase. Unlike the award and fill-score requests, it pairs with its own
        /// reply type, CallbackBuyActivityBattlePass.
        /// </summary>
        public static void BuyActivityBattlePassAsync(purchase.PlayerRequestBuyActivityBattlePass args, Action<NetHead, purchase.CallbackBuyActivityBattlePass> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    // The cast here targets CallbackBuyActivityBattlePass, not
                    // CallbackActivityBattlePass. A handler written for the other battle pass
                    // calls has a different signature and cannot be passed here.
                    callback(header, (purchase.CallbackBuyActivityBattlePass)reply);
                }
            });
        }

        /// <summary>
        /// Purchase variant that forwards the caller's keepOneInstance value.
        /// </summary>
        public static void BuyActivityBattlePassAsync(bool keepOneInstance, purchase.PlayerRequestBuyActivityBattlePass args, Action<NetHead, purchase.CallbackBuyActivityBattlePass> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackBuyActivityBattlePass)reply);
                }
            });
        }

        /// <summary>
        /// Default purchase request with an empty handler.
        /// </summary>
        private void BuyActivityBattlePassPlaceHolder()
        {
            BuyActivityBattlePassAsync(new purchase.PlayerRequestBuyActivityBattlePass(), delegate (NetHead header, purchase.CallbackBuyActivityBattlePass reply) {
            });
        }

        /// <summary>
        /// Coupon fetch request, keepOneInstance true. The reply type CallbackActivityGetCoupon
        /// differs from the coupon-use reply type below.
        /// </summary>
        public static void ActivityGetCouponAsync(purchase.PlayerRequestActivityGetCoupon args, Action<NetHead, purchase.CallbackActivityGetCoupon> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityGetCoupon)reply);
                }
            });
        }

        /// <summary>
        /// Caller supplies keepOneInstance for the coupon fetch.
        /// </summary>
        public static void ActivityGetCouponAsync(bool keepOneInstance, purchase.PlayerRequestActivityGetCoupon args, Action<NetHead, purchase.CallbackActivityGetCoupon> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityGetCoupon)reply);
                }
            });
        }

        /// <summary>
        /// Sends a default coupon fetch request and drops the reply.
        /// </summary>
        private void ActivityGetCouponPlaceHolder()
        {
            ActivityGetCouponAsync(new purchase.PlayerRequestActivityGetCoupon(), delegate (NetHead header, purchase.CallbackActivityGetCoupon reply) {
            });
        }

        /// <summary>
        /// Coupon use request, keepOneInstance true. The reply is cast to
        /// CallbackActivityUseCoupon.
        /// </summary>
        public static void ActivityUseCouponAsync(purchase.PlayerRequestActivityUseCoupon args, Action<NetHead, purchase.CallbackActivityUseCoupon> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityUseCoupon)reply);
                }
            });
        }

        /// <summary>
        /// Flag-forwarding overload of the coupon use request.
        /// </summary>
        public static void ActivityUseCouponAsync(bool keepOneInstance, purchase.PlayerRequestActivityUseCoupon args, Action<NetHead, purchase.CallbackActivityUseCoupon> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityUseCoupon)reply);
                }
            });
        }

        /// <summary>
        /// Default coupon use request with a no-op handler.
        /// </summary>
        private void ActivityUseCouponPlaceHolder()
        {
            ActivityUseCouponAsync(new purchase.PlayerRequestActivityUseCoupon(), delegate (NetHead header, purchase.CallbackActivityUseCoupon reply) {
            });
        }

        /// <summary>
        /// Grow fund purchase, keepOneInstance true. The reply is typed as
        /// CallbackBuyActivityGrowFund.
        /// </summary>
        public static void BuyActivityGrowFundAsync(purchase.PlayerRequestBuyActivityGrowFund args, Action<NetHead, purchase.CallbackBuyActivityGrowFund> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackBuyActivityGrowFund)reply);
                }
            });
        }

        /// <summary>
        /// The caller decides keepOneInstance for the grow fund purchase.
        /// </summary>
        public static void BuyActivityGrowFundAsync(bool keepOneInstance, purchase.PlayerRequestBuyActivityGrowFund args, Action<NetHead, purchase.CallbackBuyActivityGrowFund> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackBuyActivityGrowFund)reply);
                }
            });
        }

        /// <summary>
        /// Default grow fund purchase request with an empty handler.
        /// </summary>
        private void BuyActivityGrowFundPlaceHolder()
        {
            BuyActivityGrowFundAsync(new purchase.PlayerRequestBuyActivityGrowFund(), delegate (NetHead header, purchase.CallbackBuyActivityGrowFund reply) {
            });
        }

        /// <summary>
        /// Grow fund award claim, keepOneInstance true. It pairs with
        /// CallbackActivityGrowFundGetAward, which is separate from the purchase reply above.
        /// </summary>
        public static void ActivityGrowFundGetAwardAsync(purchase.PlayerRequestActivityGrowFundGetAward args, Action<NetHead, purchase.CallbackActivityGrowFundGetAward> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityGrowFundGetAward)reply);
                }
            });
        }

        /// <summary>
        /// Same claim, with keepOneInstance taken from the caller.
        /// </summary>
        public static void ActivityGrowFundGetAwardAsync(bool keepOneInstance, purchase.PlayerRequestActivityGrowFundGetAward args, Action<NetHead, purchase.CallbackActivityGrowFundGetAward> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityGrowFundGetAward)reply);
                }
            });
        }

        /// <summary>
        /// Default award claim whose reply is ignored.
        /// </summary>
        private void ActivityGrowFundGetAwardPlaceHolder()
        {
            ActivityGrowFundGetAwardAsync(new purchase.PlayerRequestActivityGrowFundGetAward(), delegate (NetHead header, purchase.CallbackActivityGrowFundGetAward reply) {
            });
        }

        /// <summary>
        /// Exchange award request, keepOneInstance true. The reply is cast to
        /// CallbackActivityExchangeGetAward.
        /// </summary>
        public static void ActivityExchangeGetAwardAsync(purchase.PlayerRequestActivityExchangeGetAward args, Action<NetHead, purchase.CallbackActivityExchangeGetAward> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityExchangeGetAward)reply);
                }
            });
        }

        /// <summary>
        /// Exchange award request with the flag forwarded unchanged.
        /// </summary>
        public static void ActivityExchangeGetAwardAsync(bool keepOneInstance, purchase.PlayerRequestActivityExchangeGetAward args, Action<NetHead, purchase.CallbackActivityExchangeGetAward> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackActivityExchangeGetAward)reply);
                }
            });
        }

        /// <summary>
        /// Default exchange award request with a no-op handler.
        /// </summary>
        private void ActivityExchangeGetAwardPlaceHolder()
        {
            ActivityExchangeGetAwardAsync(new purchase.PlayerRequestActivityExchangeGetAward(), delegate (NetHead header, purchase.CallbackActivityExchangeGetAward reply) {
            });
        }

        /// <summary>
        /// Bounty lobby creation, keepOneInstance true. It replies with CallbackCreateBountyLobby.
        /// </summary>
        public static void CreateBountyLobbyAsync(purchase.PlayerRequestCreateBountyLobby args, Action<NetHead, purchase.CallbackCreateBountyLobby> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackCreateBountyLobby)reply);
                }
            });
        }

        /// <summary>
        /// Bounty lobby creation with a caller-chosen keepOneInstance.
        /// </summary>
        public static void CreateBountyLobbyAsync(bool keepOneInstance, purchase.PlayerRequestCreateBountyLobby args, Action<NetHead, purchase.CallbackCreateBountyLobby> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackCreateBountyLobby)reply);
                }
            });
        }

        /// <summary>
        /// Default lobby creation request, reply discarded.
        /// </summary>
        private void CreateBountyLobbyPlaceHolder()
        {
            CreateBountyLobbyAsync(new purchase.PlayerRequestCreateBountyLobby(), delegate (NetHead header, purchase.CallbackCreateBountyLobby reply) {
            });
        }

        /// <summary>
        /// Bounty level enhancement, keepOneInstance true. The reply is cast to
        /// CallbackBountyEnhanceLevel.
        /// </summary>
        public static void BountyEnhanceLevelAsync(purchase.PlayerRequestBountyEnhanceLevel args, Action<NetHead, purchase.CallbackBountyEnhanceLevel> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackBountyEnhanceLevel)reply);
                }
            });
        }

        /// <summary>
        /// Flag-forwarding overload of the bounty level request.
        /// </summary>
        public static void BountyEnhanceLevelAsync(bool keepOneInstance, purchase.PlayerRequestBountyEnhanceLevel args, Action<NetHead, purchase.CallbackBountyEnhanceLevel> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackBountyEnhanceLevel)reply);
                }
            });
        }

        /// <summary>
        /// Default bounty level request with an empty handler.
        /// </summary>
        private void BountyEnhanceLevelPlaceHolder()
        {
            BountyEnhanceLevelAsync(new purchase.PlayerRequestBountyEnhanceLevel(), delegate (NetHead header, purchase.CallbackBountyEnhanceLevel reply) {
            });
        }

        /// <summary>
        /// Chat config save. Its reply is typed only as the general purchase.Callback, the same
        /// type CheatAsync and CheatGMAsync use.
        /// </summary>
        public static void SaveChatConfigAsync(purchase.PlayerRequestSaveChatConfig args, Action<NetHead, purchase.Callback> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    // Because the target is purchase.Callback, a single Action<NetHead,
                    // purchase.Callback> handler can be given to this method and to both cheat
                    // methods.
                    callback(header, (purchase.Callback)reply);
                }
            });
        }

        /// <summary>
        /// Chat config save with keepOneInstance supplied by the caller.
        /// </summary>
        public static void SaveChatConfigAsync(bool keepOneInstance, purchase.PlayerRequestSaveChatConfig args, Action<NetHead, purchase.Callback> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.Callback)reply);
                }
            });
        }

        /// <summary>
        /// Default chat config request with a no-op handler.
        /// </summary>
        private void SaveChatConfigPlaceHolder()
        {
            SaveChatConfigAsync(new purchase.PlayerRequestSaveChatConfig(), delegate (NetHead header, purchase.Callback reply) {
            });
        }

        /// <summary>
        /// Public chat initialisation, keepOneInstance true. The reply is cast to
        /// CallbackInitPublicChat.
        /// </summary>
        public static void InitPublicChatAsync(purchase.PlayerRequestInitPublicChat args, Action<NetHead, purchase.CallbackInitPublicChat> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackInitPublicChat)reply);
                }
            });
        }

        /// <summary>
        /// Public chat initialisation with the flag forwarded.
        /// </summary>
        public static void InitPublicChatAsync(bool keepOneInstance, purchase.PlayerRequestInitPublicChat args, Action<NetHead, purchase.CallbackInitPublicChat> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackInitPublicChat)reply);
                }
            });
        }

        /// <summary>
        /// Default public chat request whose reply is dropped.
        /// </summary>
        private void InitPublicChatPlaceHolder()
        {
            InitPublicChatAsync(new purchase.PlayerRequestInitPublicChat(), delegate (NetHead header, purchase.CallbackInitPublicChat reply) {
            });
        }

        /// <summary>
        /// Sends PlayerRequestCheat with keepOneInstance true. The reply is delivered as the
        /// general purchase.Callback.
        /// </summary>
        public static void CheatAsync(purchase.PlayerRequestCheat args, Action<NetHead, purchase.Callback> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.Callback)reply);
                }
            });
        }

        /// <summary>
        /// Cheat request with a caller-chosen keepOneInstance.
        /// </summary>
        public static void CheatAsync(bool keepOneInstance, purchase.PlayerRequestCheat args, Action<NetHead, purchase.Callback> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.Callback)reply);
                }
            });
        }

        /// <summary>
        /// Default cheat request with an empty handler.
        /// </summary>
        private void CheatPlaceHolder()
        {
            CheatAsync(new purchase.PlayerRequestCheat(), delegate (NetHead header, purchase.Callback reply) {
            });
        }

        /// <summary>
        /// Sends PlayerRequestCheatGM. It shares the purchase.Callback reply type with the cheat
        /// and chat config requests.
        /// </summary>
        public static void CheatGMAsync(purchase.PlayerRequestCheatGM args, Action<NetHead, purchase.Callback> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.Callback)reply);
                }
            });
        }

        /// <summary>
        /// Flag-forwarding overload of the GM cheat request.
        /// </summary>
        public static void CheatGMAsync(bool keepOneInstance, purchase.PlayerRequestCheatGM args, Action<NetHead, purchase.Callback> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.Callback)reply);
                }
            });
        }

        /// <summary>
        /// Default GM cheat request, reply ignored.
        /// </summary>
        private void CheatGMPlaceHolder()
        {
            CheatGMAsync(new purchase.PlayerRequestCheatGM(), delegate (NetHead header, purchase.Callback reply) {
            });
        }

        /// <summary>
        /// Test gacha request, keepOneInstance true. The reply is cast to CallbackTestGacha.
        /// </summary>
        public static void TestGachaAsync(purchase.PlayerRequestTestGacha args, Action<NetHead, purchase.CallbackTestGacha> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackTestGacha)reply);
                }
            });
        }

        /// <summary>
        /// Test gacha with the caller's keepOneInstance value.
        /// </summary>
        public static void TestGachaAsync(bool keepOneInstance, purchase.PlayerRequestTestGacha args, Action<NetHead, purchase.CallbackTestGacha> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackTestGacha)reply);
                }
            });
        }

        /// <summary>
        /// Default test gacha request with a no-op handler.
        /// </summary>
        private void TestGachaPlaceHolder()
        {
            TestGachaAsync(new purchase.PlayerRequestTestGacha(), delegate (NetHead header, purchase.CallbackTestGacha reply) {
            });
        }

        /// <summary>
        /// Login request, keepOneInstance true. The reply is cast to CallbackLogin and passed to
        /// the callback together with its header.
        /// </summary>
        public static void LoginAsync(purchase.PlayerRequestLogin args, Action<NetHead, purchase.CallbackLogin> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackLogin)reply);
                }
            });
        }

        /// <summary>
        /// Login with keepOneInstance chosen by the caller. For example, LoginAsync(false, req, cb)
        /// reaches InvokeMethod as (req, false, delegate).
        /// </summary>
        public static void LoginAsync(bool keepOneInstance, purchase.PlayerRequestLogin args, Action<NetHead, purchase.CallbackLogin> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackLogin)reply);
                }
            });
        }

        /// <summary>
        /// Sends a default-constructed login request with an empty handler.
        /// </summary>
        private void LoginPlaceHolder()
        {
            LoginAsync(new purchase.PlayerRequestLogin(), delegate (NetHead header, purchase.CallbackLogin reply) {
            });
        }

        /// <summary>
        /// Full player info request, keepOneInstance true. The reply is cast to
        /// CallbackGetPlayerFullInfo.
        /// </summary>
        public static void GetPlayerFullInfoAsync(purchase.PlayerRequestGetPlayerFullInfo args, Action<NetHead, purchase.CallbackGetPlayerFullInfo> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackGetPlayerFullInfo)reply);
                }
            });
        }

        /// <summary>
        /// Full player info request with the flag forwarded as given.
        /// </summary>
        public static void GetPlayerFullInfoAsync(bool keepOneInstance, purchase.PlayerRequestGetPlayerFullInfo args, Action<NetHead, purchase.CallbackGetPlayerFullInfo> callback)
        {
            QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate (NetHead header, NetCommand reply) {
                if (callback != null)
                {
                    callback(header, (purchase.CallbackGetPlayerFullInfo)reply);
                }
            });
        }

        /// <summary>
        /// Default full player info request, with the reply discarded by an empty delegate.
        /// </summary>
        private void GetPlayerFullInfoPlaceHolder()
        {
            GetPlayerFullInfoAsync(new purchase.PlayerRequestGetPlayerFullInfo(), delegate (NetHead header, purchase.CallbackGetPlayerFullInfo reply) {
            });
        }
    }
}
