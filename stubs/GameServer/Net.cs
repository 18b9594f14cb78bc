// Stand-in for the client's network library (EvdeRex): the command base, the reply header and the reply delegate.
namespace EvdeRex
{
    /// <summary>A request or reply message.</summary>
    public class NetCommand
    {
    }
}

namespace EvdeRex.Phobos
{
    /// <summary>The reply header: Errno 0 is success; otherwise Error tells why.</summary>
    public class NetHead
    {
        public int Errno;
        public string Error;
    }

    public delegate void RpcCallback<T>(NetHead header, T reply);
}
