/*
 * Static wrappers that send player requests through the shared
 * ServiceNetworkManager.Instance.Service and hand the typed reply back to a caller's delegate. The
 * requests cover upgrades, heartbeats, battle data, statistics, server and refresh times, items,
 * awards, recycling and fight values. Each request type has two overloads: one passes true as the
 * second InvokeMethod argument, and the other forwards a caller-chosen keepOneInstance flag in
 * that slot. Both wrap the delegate in an RpcCallback<EvdeRex.NetCommand> whose lambda casts the
 * reply to the matching Callback class and invokes the delegate with the header. The methods keep
 * no state of their own, so Instance and Service must be non-null before any of them runs, or the
 * call throws NullReferenceException.
 */
using QuaviNor;
using EvdeRex.Phobos;
using purchase;

namespace HotfixProject
{
    public partial class HotfixNetWorkManager
    {
        /// <summary>
        /// Sends args with true in the flag slot of InvokeMethod and returns nothing, so the caller
        /// sees the outcome only when the RpcCallback fires and delivers a CallbackCommonUpgrade.
        /// </summary>
        public static void CommonUpgradeAsync(PlayerRequestCommonUpgrade args, System.Action<NetHead, CallbackCommonUpgrade> callback)
        {
            // The lambda below is the only path from the service's generic NetCommand reply back
            // to the typed delegate, and every wrapper in this class follows this shape.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // Because of ?., a null callback skips the whole call, including the cast.
                        // Otherwise a reply that is not a CallbackCommonUpgrade makes the explicit
                        // cast throw InvalidCastException inside the RpcCallback, and a null reply
                        // reaches the delegate as null.
                        callback?.Invoke(header, (CallbackCommonUpgrade)reply);
                    }));
        }

        /// <summary>
        /// Identical to the overload above except that the caller picks the flag. Calling it with
        /// true produces the same InvokeMethod call as the two-argument form.
        /// </summary>
        public static void CommonUpgradeAsync(bool keepOneInstance, PlayerRequestCommonUpgrade args, System.Action<NetHead, CallbackCommonUpgrade> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackCommonUpgrade)reply);
                    }));
        }

        /// <summary>
        /// Builds a default request and an empty delegate and sends them through the two-argument
        /// overload. Calling it issues a real CommonUpgrade request whose reply is dropped.
        /// </summary>
        private void CommonUpgradePlaceHolder()
        {
            CommonUpgradeAsync(new PlayerRequestCommonUpgrade(), (header, reply) => { });
        }

        /// <summary>
        /// Unlike most wrappers here, the reply is typed as the general Callback class rather than
        /// a request-specific one, so the delegate sees only what Callback exposes.
        /// </summary>
        public static void HeartBeatAsync(PlayerRequestHeartBeat args, System.Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The cast only needs the reply to be a Callback or a subclass. Any other
                        // NetCommand throws here, inside the service's callback rather than in the
                        // caller's code.
                        callback?.Invoke(header, (Callback)reply);
                    }));
        }

        /// <summary>
        /// The caller chooses the flag. Passing true gives exactly the call made by the overload
        /// above.
        /// </summary>
        public static void HeartBeatAsync(bool keepOneInstance, PlayerRequestHeartBeat args, System.Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (Callback)reply);
                    }));
        }

        /// <summary>
        /// Sends an empty PlayerRequestHeartBeat with a no-op delegate, so any reply is discarded
        /// after the cast.
        /// </summary>
        private void HeartBeatPlaceHolder()
        {
            HeartBeatAsync(new PlayerRequestHeartBeat(), (header, reply) => { });
        }

        /// <summary>
        /// The reply for battle data arrives as CallbackBattleData through the same
        /// cast-and-forward lambda, with the flag fixed to true.
        /// </summary>
        public static void BattleDataAsync(PlayerRequestBattleData args, System.Action<NetHead, CallbackBattleData> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // A null callback skips the cast, so a mismatched reply type goes
                        // unnoticed unless a delegate is supplied.
                        callback?.Invoke(header, (CallbackBattleData)reply);
                    }));
        }

        /// <summary>
        /// The flag goes straight to InvokeMethod unchanged; this method applies no logic to it.
        /// </summary>
        public static void BattleDataAsync(bool keepOneInstance, PlayerRequestBattleData args, System.Action<NetHead, CallbackBattleData> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackBattleData)reply);
                    }));
        }

        /// <summary>
        /// Sends a default-constructed battle-data request and ignores the reply.
        /// </summary>
        private void BattleDataPlaceHolder()
        {
            BattleDataAsync(new PlayerRequestBattleData(), (header, reply) => { });
        }

        /// <summary>
        /// The statistic reply is also typed as plain Callback, like HeartBeat, NodeClicked and
        /// SetStat in this class.
        /// </summary>
        public static void StatisticAsync(PlayerRequestStatistic args, System.Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The header is passed through untouched next to the cast reply, so status
                        // information it carries is left for the delegate to read.
                        callback?.Invoke(header, (Callback)reply);
                    }));
        }

        /// <summary>
        /// Same as the overload above, with the flag supplied by the caller.
        /// </summary>
        public static void StatisticAsync(bool keepOneInstance, PlayerRequestStatistic args, System.Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (Callback)reply);
                    }));
        }

        /// <summary>
        /// Sends a default PlayerRequestStatistic with an empty delegate.
        /// </summary>
        private void StatisticPlaceHolder()
        {
            StatisticAsync(new PlayerRequestStatistic(), (header, reply) => { });
        }

        /// <summary>
        /// The server-time reply comes back as CallbackGetServerTime. The value is whatever that
        /// reply holds when the callback fires, with no adjustment for delay made here.
        /// </summary>
        public static void GetServerTimeAsync(PlayerRequestGetServerTime args, System.Action<NetHead, CallbackGetServerTime> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // With a non-null callback, a reply of another type throws
                        // InvalidCastException at this cast.
                        callback?.Invoke(header, (CallbackGetServerTime)reply);
                    }));
        }

        /// <summary>
        /// The caller sets the flag; everything else matches the two-argument form.
        /// </summary>
        public static void GetServerTimeAsync(bool keepOneInstance, PlayerRequestGetServerTime args, System.Action<NetHead, CallbackGetServerTime> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackGetServerTime)reply);
                    }));
        }

        /// <summary>
        /// Sends a default server-time request and discards the reply.
        /// </summary>
        private void GetServerTimePlaceHolder()
        {
            GetServerTimeAsync(new PlayerRequestGetServerTime(), (header, reply) => { });
        }

        /// <summary>
        /// Refresh-time info arrives as CallbackGetRefreshTimeInfo, with true in the flag slot.
        /// </summary>
        public static void GetRefreshTimeInfoAsync(PlayerRequestGetRefreshTimeInfo args, System.Action<NetHead, CallbackGetRefreshTimeInfo> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // Same guard as the other wrappers: ?. stops both the cast and the call
                        // when no delegate is given.
                        callback?.Invoke(header, (CallbackGetRefreshTimeInfo)reply);
                    }));
        }

        /// <summary>
        /// Forwards keepOneInstance as given; with true it matches the overload above.
        /// </summary>
        public static void GetRefreshTimeInfoAsync(bool keepOneInstance, PlayerRequestGetRefreshTimeInfo args, System.Action<NetHead, CallbackGetRefreshTimeInfo> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackGetRefreshTimeInfo)reply);
                    }));
        }

        /// <summary>
        /// Sends a default PlayerRequestGetRefreshTimeInfo and ignores the result.
        /// </summary>
        private void GetRefreshTimeInfoPlaceHolder()
        {
            GetRefreshTimeInfoAsync(new PlayerRequestGetRefreshTimeInfo(), (header, reply) => { });
        }

        /// <summary>
        /// Sends the mark-tip-watched request; the typed reply is CallbackMarkTipWatched.
        /// </summary>
        public static void MarkTipWatchedAsync(PlayerRequestMarkTipWatched args, System.Action<NetHead, CallbackMarkTipWatched> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The delegate runs on whatever thread the service uses to invoke the
                        // RpcCallback. No marshalling happens in this class.
                        callback?.Invoke(header, (CallbackMarkTipWatched)reply);
                    }));
        }

        /// <summary>
        /// Caller-controlled flag variant of the method above.
        /// </summary>
        public static void MarkTipWatchedAsync(bool keepOneInstance, PlayerRequestMarkTipWatched args, System.Action<NetHead, CallbackMarkTipWatched> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackMarkTipWatched)reply);
                    }));
        }

        /// <summary>
        /// Sends an empty mark-tip-watched request with a no-op delegate.
        /// </summary>
        private void MarkTipWatchedPlaceHolder()
        {
            MarkTipWatchedAsync(new PlayerRequestMarkTipWatched(), (header, reply) => { });
        }

        /// <summary>
        /// The node-click reply is typed as the general Callback, so no node-specific result fields
        /// are exposed through this wrapper.
        /// </summary>
        public static void NodeClickedAsync(PlayerRequestNodeClicked args, System.Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The cast succeeds for any Callback-derived reply and throws for other
                        // NetCommand types.
                        callback?.Invoke(header, (Callback)reply);
                    }));
        }

        /// <summary>
        /// Same call with the flag chosen by the caller.
        /// </summary>
        public static void NodeClickedAsync(bool keepOneInstance, PlayerRequestNodeClicked args, System.Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (Callback)reply);
                    }));
        }

        /// <summary>
        /// Sends a default PlayerRequestNodeClicked and drops the reply.
        /// </summary>
        private void NodeClickedPlaceHolder()
        {
            NodeClickedAsync(new PlayerRequestNodeClicked(), (header, reply) => { });
        }

        /// <summary>
        /// Sends the stat update and returns the reply as a plain Callback, with the flag fixed to
        /// true.
        /// </summary>
        public static void SetStatAsync(PlayerRequestSetStat args, System.Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The args object is handed to InvokeMethod as is; any values the stat
                        // request needs must be set on args before this call.
                        callback?.Invoke(header, (Callback)reply);
                    }));
        }

        /// <summary>
        /// The caller picks the flag; with true it is equivalent to the two-argument SetStatAsync.
        /// </summary>
        public static void SetStatAsync(bool keepOneInstance, PlayerRequestSetStat args, System.Action<NetHead, Callback> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (Callback)reply);
                    }));
        }

        /// <summary>
        /// Sends a default PlayerRequestSetStat with an empty delegate.
        /// </summary>
        private void SetStatPlaceHolder()
        {
            SetStatAsync(new PlayerRequestSetStat(), (header, reply) => { });
        }

        /// <summary>
        /// Using a package item replies with CallbackUsePackageItem. Any inventory change based on
        /// that reply is left entirely to the delegate.
        /// </summary>
        public static void UsePackageItemAsync(PlayerRequestUsePackageItem args, System.Action<NetHead, CallbackUsePackageItem> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // No retry or error handling happens here; a failed reply still reaches
                        // the delegate through the header, or throws at the cast if its type does
                        // not match.
                        callback?.Invoke(header, (CallbackUsePackageItem)reply);
                    }));
        }

        /// <summary>
        /// The flag goes to InvokeMethod unchanged.
        /// </summary>
        public static void UsePackageItemAsync(bool keepOneInstance, PlayerRequestUsePackageItem args, System.Action<NetHead, CallbackUsePackageItem> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackUsePackageItem)reply);
                    }));
        }

        /// <summary>
        /// Sends an empty use-package-item request and discards the reply.
        /// </summary>
        private void UsePackageItemPlaceHolder()
        {
            UsePackageItemAsync(new PlayerRequestUsePackageItem(), (header, reply) => { });
        }

        /// <summary>
        /// Requests item updates from the server; the reply is cast to
        /// CallbackUpdateGetItemFromServer.
        /// </summary>
        public static void UpdateGetItemFromServerAsync(PlayerRequestUpdateGetItemFromServer args, System.Action<NetHead, CallbackUpdateGetItemFromServer> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The cast needs the exact reply class or a subclass of it; otherwise
                        // InvalidCastException is raised inside the service callback.
                        callback?.Invoke(header, (CallbackUpdateGetItemFromServer)reply);
                    }));
        }

        /// <summary>
        /// Caller-chosen flag variant of the item-update call.
        /// </summary>
        public static void UpdateGetItemFromServerAsync(bool keepOneInstance, PlayerRequestUpdateGetItemFromServer args, System.Action<NetHead, CallbackUpdateGetItemFromServer> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackUpdateGetItemFromServer)reply);
                    }));
        }

        /// <summary>
        /// Sends a default item-update request with a no-op delegate.
        /// </summary>
        private void UpdateGetItemFromServerPlaceHolder()
        {
            UpdateGetItemFromServerAsync(new PlayerRequestUpdateGetItemFromServer(), (header, reply) => { });
        }

        /// <summary>
        /// Sends the battle-progress selection; the reply arrives as CallbackSelectBattleProgress.
        /// </summary>
        public static void SelectBattleProgressAsync(PlayerRequestSelectBattleProgress args, System.Action<NetHead, CallbackSelectBattleProgress> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The delegate receives the same header instance that the service passed
                        // to the RpcCallback.
                        callback?.Invoke(header, (CallbackSelectBattleProgress)reply);
                    }));
        }

        /// <summary>
        /// The flag is taken from the caller rather than fixed to true.
        /// </summary>
        public static void SelectBattleProgressAsync(bool keepOneInstance, PlayerRequestSelectBattleProgress args, System.Action<NetHead, CallbackSelectBattleProgress> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackSelectBattleProgress)reply);
                    }));
        }

        /// <summary>
        /// Sends a default PlayerRequestSelectBattleProgress and ignores the reply.
        /// </summary>
        private void SelectBattleProgressPlaceHolder()
        {
            SelectBattleProgressAsync(new PlayerRequestSelectBattleProgress(), (header, reply) => { });
        }

        /// <summary>
        /// Requests the share award; the reply is typed as CallbackGetShareAward with true in the
        /// flag slot.
        /// </summary>
        public static void GetShareAwardAsync(PlayerRequestGetShareAward args, System.Action<NetHead, CallbackGetShareAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // A null callback means the award reply is never cast or seen by any code
                        // in this class.
                        callback?.Invoke(header, (CallbackGetShareAward)reply);
                    }));
        }

        /// <summary>
        /// Same request with the flag supplied by the caller.
        /// </summary>
        public static void GetShareAwardAsync(bool keepOneInstance, PlayerRequestGetShareAward args, System.Action<NetHead, CallbackGetShareAward> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackGetShareAward)reply);
                    }));
        }

        /// <summary>
        /// Sends an empty share-award request and discards the reply.
        /// </summary>
        private void GetShareAwardPlaceHolder()
        {
            GetShareAwardAsync(new PlayerRequestGetShareAward(), (header, reply) => { });
        }

        /// <summary>
        /// Claims the daily online award; the reply is cast to CallbackReceiveOnlineAwardDaily.
        /// </summary>
        public static void ReceiveOnlineAwardDailyAsync(PlayerRequestReceiveOnlineAwardDaily args, System.Action<NetHead, CallbackReceiveOnlineAwardDaily> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The cast runs only when a delegate exists, because ?. skips evaluating
                        // the arguments otherwise.
                        callback?.Invoke(header, (CallbackReceiveOnlineAwardDaily)reply);
                    }));
        }

        /// <summary>
        /// Flag comes from the caller; everything else is the same as the overload above.
        /// </summary>
        public static void ReceiveOnlineAwardDailyAsync(bool keepOneInstance, PlayerRequestReceiveOnlineAwardDaily args, System.Action<NetHead, CallbackReceiveOnlineAwardDaily> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackReceiveOnlineAwardDaily)reply);
                    }));
        }

        /// <summary>
        /// Sends a default daily-award request with an empty delegate.
        /// </summary>
        private void ReceiveOnlineAwardDailyPlaceHolder()
        {
            ReceiveOnlineAwardDailyAsync(new PlayerRequestReceiveOnlineAwardDaily(), (header, reply) => { });
        }

        /// <summary>
        /// Starts battle data on the server; the reply arrives as CallbackStartBattleData with the
        /// flag fixed to true.
        /// </summary>
        public static void StartBattleDataAsync(PlayerRequestStartBattleData args, System.Action<NetHead, CallbackStartBattleData> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // Any order between this call and a later CheckBattleDataAsync is up to
                        // the caller, since each wrapper sends on its own and shares nothing.
                        callback?.Invoke(header, (CallbackStartBattleData)reply);
                    }));
        }

        /// <summary>
        /// The caller sets the flag for the start-battle request.
        /// </summary>
        public static void StartBattleDataAsync(bool keepOneInstance, PlayerRequestStartBattleData args, System.Action<NetHead, CallbackStartBattleData> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackStartBattleData)reply);
                    }));
        }

        /// <summary>
        /// Sends a default PlayerRequestStartBattleData and drops the reply.
        /// </summary>
        private void StartBattleDataPlaceHolder()
        {
            StartBattleDataAsync(new PlayerRequestStartBattleData(), (header, reply) => { });
        }

        /// <summary>
        /// Sends the battle-data check; the reply is cast to CallbackCheckBattleData.
        /// </summary>
        public static void CheckBattleDataAsync(PlayerRequestCheckBattleData args, System.Action<NetHead, CallbackCheckBattleData> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // A reply of another NetCommand type throws at this cast when a delegate
                        // is present.
                        callback?.Invoke(header, (CallbackCheckBattleData)reply);
                    }));
        }

        /// <summary>
        /// The flag is forwarded unchanged to InvokeMethod.
        /// </summary>
        public static void CheckBattleDataAsync(bool keepOneInstance, PlayerRequestCheckBattleData args, System.Action<NetHead, CallbackCheckBattleData> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackCheckBattleData)reply);
                    }));
        }

        /// <summary>
        /// Sends an empty check-battle-data request with a no-op delegate.
        /// </summary>
        private void CheckBattleDataPlaceHolder()
        {
            CheckBattleDataAsync(new PlayerRequestCheckBattleData(), (header, reply) => { });
        }

        /// <summary>
        /// Sends the asset-recycle request; the reply is typed as CallbackAssetRecycle.
        /// </summary>
        public static void AssetRecycleAsync(PlayerRequestAssetRecycle args, System.Action<NetHead, CallbackAssetRecycle> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // Only the header and the cast reply reach the delegate; args is not
                        // passed back with them.
                        callback?.Invoke(header, (CallbackAssetRecycle)reply);
                    }));
        }

        /// <summary>
        /// Caller-chosen flag variant of AssetRecycleAsync.
        /// </summary>
        public static void AssetRecycleAsync(bool keepOneInstance, PlayerRequestAssetRecycle args, System.Action<NetHead, CallbackAssetRecycle> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackAssetRecycle)reply);
                    }));
        }

        /// <summary>
        /// Sends a default asset-recycle request and discards the reply.
        /// </summary>
        private void AssetRecyclePlaceHolder()
        {
            AssetRecycleAsync(new PlayerRequestAssetRecycle(), (header, reply) => { });
        }

        /// <summary>
        /// Sends the item-recycle request; the reply comes back as CallbackRecycleItem.
        /// </summary>
        public static void RecycleItemAsync(PlayerRequestRecycleItem args, System.Action<NetHead, CallbackRecycleItem> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The same cast and null-delegate rules as the other wrappers apply here.
                        callback?.Invoke(header, (CallbackRecycleItem)reply);
                    }));
        }

        /// <summary>
        /// The caller picks the flag; with true this matches the two-argument form.
        /// </summary>
        public static void RecycleItemAsync(bool keepOneInstance, PlayerRequestRecycleItem args, System.Action<NetHead, CallbackRecycleItem> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackRecycleItem)reply);
                    }));
        }

        /// <summary>
        /// Sends an empty PlayerRequestRecycleItem with an empty delegate.
        /// </summary>
        private void RecycleItemPlaceHolder()
        {
            RecycleItemAsync(new PlayerRequestRecycleItem(), (header, reply) => { });
        }

        /// <summary>
        /// Sends the ad-card use request; the reply is cast to CallbackUseAdCard.
        /// </summary>
        public static void UseAdCardAsync(PlayerRequestUseAdCard args, System.Action<NetHead, CallbackUseAdCard> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // The reply is forwarded without inspection, so any check of the result
                        // happens in the delegate.
                        callback?.Invoke(header, (CallbackUseAdCard)reply);
                    }));
        }

        /// <summary>
        /// Same ad-card request with the flag chosen by the caller.
        /// </summary>
        public static void UseAdCardAsync(bool keepOneInstance, PlayerRequestUseAdCard args, System.Action<NetHead, CallbackUseAdCard> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackUseAdCard)reply);
                    }));
        }

        /// <summary>
        /// Sends a default ad-card request and ignores the reply.
        /// </summary>
        private void UseAdCardPlaceHolder()
        {
            UseAdCardAsync(new PlayerRequestUseAdCard(), (header, reply) => { });
        }

        /// <summary>
        /// Asks the server to compute a fight value; the result arrives as CallbackCalFightValue
        /// and is not cached here.
        /// </summary>
        public static void CalFightValueAsync(PlayerRequestCalFightValue args, System.Action<NetHead, CallbackCalFightValue> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // Nothing is stored from the reply; each call sends a fresh request and
                        // gets a fresh reply.
                        callback?.Invoke(header, (CallbackCalFightValue)reply);
                    }));
        }

        /// <summary>
        /// The caller controls the flag for the fight-value request.
        /// </summary>
        public static void CalFightValueAsync(bool keepOneInstance, PlayerRequestCalFightValue args, System.Action<NetHead, CallbackCalFightValue> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        callback?.Invoke(header, (CallbackCalFightValue)reply);
                    }));
        }

        /// <summary>
        /// Sends an empty fight-value request with a no-op delegate.
        /// </summary>
        private void CalFightValuePlaceHolder()
        {
            CalFightValueAsync(new PlayerRequestCalFightValue(), (header, reply) => { });
        }

        /// <summary>
        /// Sends the mushroom-use request; the reply is typed as CallbackUseMushroom with true in
        /// the flag slot.
        /// </summary>
        public static void UseMushroomAsync(PlayerRequestUseMushroom args, System.Action<NetHead, CallbackUseMushroom> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,             
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // With a non-null callback, a reply of another type throws
                        // InvalidCastException at this cast.
                        callback?.Invoke(header, (CallbackUseMushroom)reply);
                    }));
        }

        /// <summary>
        /// The last wrapper in the class: the same mushroom request, with the flag taken from the
        /// caller.
        /// </summary>
        public static void UseMushroomAsync(bool keepOneInstance, PlayerRequestUseMushroom args, System.Action<NetHead, CallbackUseMushroom> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, 
                new RpcCallback<EvdeRex.NetCommand>((header, reply) =>
                    {
                        // As in the other wrappers, the header is forwarded unchanged next to the
                        // cast reply.
                        callback?.Invoke(header, (CallbackUseMushroom)reply);
                    }));
        }
    }
}
