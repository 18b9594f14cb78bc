// Stand-in for the client's QuaviNor.ServiceNetworkManager: its Service sends a request to the game server stand-in.
using System.Collections.Generic;
using EvdeRex;
using EvdeRex.Phobos;

namespace QuaviNor
{
    public partial class ServiceNetworkManager
    {
        public static ServiceNetworkManager Instance { get; } = new ServiceNetworkManager();

        public RpcService Service { get; } = new RpcService();
    }
}

namespace EvdeRex.Phobos
{
    public class RpcService
    {
        /// <summary>Every request sent, with the flag it was sent with, in order.</summary>
        public readonly List<(NetCommand request, bool isNeedToast)> Sent = new List<(NetCommand, bool)>();

        /// <summary>Hands the request to the game server now; the callback gets the header and reply on the next frame.</summary>
        public void InvokeMethod(NetCommand args, bool isNeedToast, RpcCallback<NetCommand> callback)
        {
            Sent.Add((args, isNeedToast));
            var head = new NetHead();
            var reply = (NetCommand)GameServer.Receive(args, head);
            GameServer.NextFrame(() => callback(head, reply));
        }
    }
}
