/*
 * Exposes each club and resonance crystal server operation as a static method that sends a typed
 * request through the shared ServiceNetworkManager service and hands the typed reply to the
 * caller. Every operation has two overloads: one passes true as the keepOneInstance argument of
 * InvokeMethod, the other lets the caller choose it. Each wraps the caller's callback in an
 * RpcCallback<NetCommand> that casts the generic reply to the operation's own reply type before
 * invoking it. The methods return nothing, so results reach the caller only through the callback.
 * The private PlaceHolder methods each call the default overload with an empty request and an
 * empty callback.
 */
using System;
using EvdeRex;
using EvdeRex.Phobos;
using QuaviNor;
using purchase;

namespace HotfixProject
{
    public partial class HotfixNetWorkManager
    {
        /// <summary>
        /// The request object alone selects the server operation. This overload fixes
        /// keepOneInstance to true, so it behaves like the overload below called with true. A null
        /// callback is allowed because the reply handler uses ?.Invoke.
        /// </summary>
        public static void HandleJoinClubAsync(PlayerRequestHandleJoinClub args,
            Action<NetHead, CallbackHandleJoinClub> callback)
        {
            // The reply arrives typed as NetCommand and is converted with a direct cast. A reply
            // of any other runtime type throws InvalidCastException inside the handler, while a
            // null reply reaches the callback as null. The header is passed on unchanged.
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackHandleJoinClub)reply); }));
        }

        /// <summary>
        /// keepOneInstance is forwarded untouched to InvokeMethod, which decides what it does;
        /// nothing here checks or stores it.
        /// </summary>
        public static void HandleJoinClubAsync(bool keepOneInstance, PlayerRequestHandleJoinClub args,
            Action<NetHead, CallbackHandleJoinClub> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackHandleJoinClub)reply); }));
        }

        /// <summary>
        /// Sends a default-constructed request with a callback that ignores both header and reply,
        /// so the response has no effect here.
        /// </summary>
        void HandleJoinClubPlaceHolder()
        {
            HandleJoinClubAsync(new PlayerRequestHandleJoinClub(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// Same shape as HandleJoinClubAsync: PlayerRequestChangePost goes out, and the reply must
        /// be a CallbackChangePost for the cast in the handler to succeed.
        /// </summary>
        public static void ChangePostAsync(PlayerRequestChangePost args,
            Action<NetHead, CallbackChangePost> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackChangePost)reply); }));
        }

        /// <summary>
        /// Takes a caller-chosen keepOneInstance; passing true gives exactly the behaviour of the
        /// overload above.
        /// </summary>
        public static void ChangePostAsync(bool keepOneInstance, PlayerRequestChangePost args,
            Action<NetHead, CallbackChangePost> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackChangePost)reply); }));
        }

        void ChangePostPlaceHolder()
        {
            ChangePostAsync(new PlayerRequestChangePost(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// Sends PlayerRequestFireMember. The callback receives the header together with the reply
        /// cast to CallbackFireMember, or null if the service delivers no reply object.
        /// </summary>
        public static void FireMemberAsync(PlayerRequestFireMember args,
            Action<NetHead, CallbackFireMember> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackFireMember)reply); }));
        }

        public static void FireMemberAsync(bool keepOneInstance, PlayerRequestFireMember args,
            Action<NetHead, CallbackFireMember> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackFireMember)reply); }));
        }

        void FireMemberPlaceHolder()
        {
            FireMemberAsync(new PlayerRequestFireMember(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// Leaving the club follows the same request-reply path. Any handling of the response has
        /// to be done inside the supplied callback, since this method returns nothing.
        /// </summary>
        public static void LeaveClubAsync(PlayerRequestLeaveClub args,
            Action<NetHead, CallbackLeaveClub> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackLeaveClub)reply); }));
        }

        public static void LeaveClubAsync(bool keepOneInstance, PlayerRequestLeaveClub args,
            Action<NetHead, CallbackLeaveClub> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackLeaveClub)reply); }));
        }

        void LeaveClubPlaceHolder()
        {
            LeaveClubAsync(new PlayerRequestLeaveClub(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// StartExploreAsync and FinishExploreAsync are separate requests. Nothing in these
        /// wrappers enforces that a finish follows a start, so any ordering is up to the caller.
        /// </summary>
        public static void StartExploreAsync(PlayerRequestStartExplore args,
            Action<NetHead, CallbackStartExplore> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackStartExplore)reply); }));
        }

        public static void StartExploreAsync(bool keepOneInstance, PlayerRequestStartExplore args,
            Action<NetHead, CallbackStartExplore> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackStartExplore)reply); }));
        }

        void StartExplorePlaceHolder()
        {
            StartExploreAsync(new PlayerRequestStartExplore(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// Sends PlayerRequestFinishExplore; the reply reaches the callback cast to
        /// CallbackFinishExplore.
        /// </summary>
        public static void FinishExploreAsync(PlayerRequestFinishExplore args,
            Action<NetHead, CallbackFinishExplore> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackFinishExplore)reply); }));
        }

        public static void FinishExploreAsync(bool keepOneInstance, PlayerRequestFinishExplore args,
            Action<NetHead, CallbackFinishExplore> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackFinishExplore)reply); }));
        }

        void FinishExplorePlaceHolder()
        {
            FinishExploreAsync(new PlayerRequestFinishExplore(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// Sends PlayerRequestUpdateClub with keepOneInstance set to true; use the next overload to
        /// pass false.
        /// </summary>
        public static void UpdateClubAsync(PlayerRequestUpdateClub args,
            Action<NetHead, CallbackUpdateClub> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackUpdateClub)reply); }));
        }

        public static void UpdateClubAsync(bool keepOneInstance, PlayerRequestUpdateClub args,
            Action<NetHead, CallbackUpdateClub> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackUpdateClub)reply); }));
        }

        void UpdateClubPlaceHolder()
        {
            UpdateClubAsync(new PlayerRequestUpdateClub(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// The resonance crystal operations from here on use the identical wrapper pattern; only
        /// the request type and the reply type in the cast differ.
        /// </summary>
        public static void ResonanceCrystalAddExpAsync(PlayerRequestResonanceCrystalAddExp args,
            Action<NetHead, CallbackResonanceCrystalAddExp> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalAddExp)reply); }));
        }

        public static void ResonanceCrystalAddExpAsync(bool keepOneInstance, PlayerRequestResonanceCrystalAddExp args,
            Action<NetHead, CallbackResonanceCrystalAddExp> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalAddExp)reply); }));
        }

        void ResonanceCrystalAddExpPlaceHolder()
        {
            ResonanceCrystalAddExpAsync(new PlayerRequestResonanceCrystalAddExp(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// The reply is cast to CallbackResonanceCrystalUpgrade; a reply of a different type from
        /// the service throws in the handler before the callback runs.
        /// </summary>
        public static void ResonanceCrystalUpgradeAsync(PlayerRequestResonanceCrystalUpgrade args,
            Action<NetHead, CallbackResonanceCrystalUpgrade> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalUpgrade)reply); }));
        }

        public static void ResonanceCrystalUpgradeAsync(bool keepOneInstance, PlayerRequestResonanceCrystalUpgrade args,
            Action<NetHead, CallbackResonanceCrystalUpgrade> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalUpgrade)reply); }));
        }

        void ResonanceCrystalUpgradePlaceHolder()
        {
            ResonanceCrystalUpgradeAsync(new PlayerRequestResonanceCrystalUpgrade(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// Wear and Takeoff are distinct requests with their own reply types; pairing them
        /// correctly is left to the caller.
        /// </summary>
        public static void ResonanceCrystalWearVoidArtifactAsync(PlayerRequestResonanceCrystalWearVoidArtifact args,
            Action<NetHead, CallbackResonanceCrystalWearVoidArtifact> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalWearVoidArtifact)reply); }));
        }

        public static void ResonanceCrystalWearVoidArtifactAsync(bool keepOneInstance, PlayerRequestResonanceCrystalWearVoidArtifact args,
            Action<NetHead, CallbackResonanceCrystalWearVoidArtifact> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalWearVoidArtifact)reply); }));
        }

        void ResonanceCrystalWearVoidArtifactPlaceHolder()
        {
            ResonanceCrystalWearVoidArtifactAsync(new PlayerRequestResonanceCrystalWearVoidArtifact(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// Sends PlayerRequestResonanceCrystalTakeoffVoidArtifact and casts the reply to
        /// CallbackResonanceCrystalTakeoffVoidArtifact. The NetHead argument is passed through to
        /// the callback without inspection.
        /// </summary>
        public static void ResonanceCrystalTakeoffVoidArtifactAsync(PlayerRequestResonanceCrystalTakeoffVoidArtifact args,
            Action<NetHead, CallbackResonanceCrystalTakeoffVoidArtifact> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalTakeoffVoidArtifact)reply); }));
        }

        public static void ResonanceCrystalTakeoffVoidArtifactAsync(bool keepOneInstance, PlayerRequestResonanceCrystalTakeoffVoidArtifact args,
            Action<NetHead, CallbackResonanceCrystalTakeoffVoidArtifact> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalTakeoffVoidArtifact)reply); }));
        }

        void ResonanceCrystalTakeoffVoidArtifactPlaceHolder()
        {
            ResonanceCrystalTakeoffVoidArtifactAsync(new PlayerRequestResonanceCrystalTakeoffVoidArtifact(), (header, reply) =>
            {

            });
        }



        /// <summary>
        /// Clearing a slot cooldown uses the same default keepOneInstance of true as every
        /// single-request overload in this file.
        /// </summary>
        public static void ResonanceCrystalClearSlotCdAsync(PlayerRequestResonanceCrystalClearSlotCd args,
            Action<NetHead, CallbackResonanceCrystalClearSlotCd> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, true,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalClearSlotCd)reply); }));
        }

        /// <summary>
        /// Takes an explicit keepOneInstance, which is forwarded as is to InvokeMethod.
        /// </summary>
        public static void ResonanceCrystalClearSlotCdAsync(bool keepOneInstance, PlayerRequestResonanceCrystalClearSlotCd args,
            Action<NetHead, CallbackResonanceCrystalClearSlotCd> callback)
        {
            ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance,
                new RpcCallback<NetCommand>((header, reply) => { callback?.Invoke(header, (CallbackResonanceCrystalClearSlotCd)reply); }));
        }

        /// <summary>
        /// Like the other PlaceHolder methods, it sends a default request and drops the reply.
        /// </summary>
        void ResonanceCrystalClearSlotCdPlaceHolder()
        {
            ResonanceCrystalClearSlotCdAsync(new PlayerRequestResonanceCrystalClearSlotCd(), (header, reply) =>
            {

            });
        }

    }


}
