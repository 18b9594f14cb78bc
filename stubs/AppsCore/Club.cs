// Stand-in for the game server's apps_core club and mail services (namespaces pbs, apps_core): their data types and the
// services the screens call, routed through the game-server stand-in (GameServer.Handle) like the purchase requests.
// A reply reaches the callback on the next frame; with no handler it carries Code -1.
using System;
using System.Collections.Generic;
using EvdeRex.Phobos;

namespace apps_core
{
    public partial class AppsManager
    {
        public static AppsManager Instance { get; } = new AppsManager();

        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public T Service<T>() where T : new()
        {
            object service;
            if (!services.TryGetValue(typeof(T), out service))
                services[typeof(T)] = service = new T();
            return (T)service;
        }
    }

    /// <summary>A service call: the request goes to the game server now, the reply comes on the next frame.</summary>
    public abstract class AppsService
    {
        protected static void Call<TRsp>(object request, Action<TRsp> callback, Func<int, string, TRsp> failed) where TRsp : class
        {
            var head = new NetHead();
            var reply = GameServer.Receive(request, head) as TRsp;
            GameServer.NextFrame(() =>
            {
                if (callback != null)
                    callback(reply ?? failed(head.Errno != 0 ? head.Errno : -1, head.Error));
            });
        }
    }
}

namespace pbs
{
    /// <summary>A member's post. The callers name it four ways; the names of one post share its value.</summary>
    public enum ClubPost
    {
        CPNormal = 0,
        CPViceMaster = 2,
        Vp = 2,
        Vice = 2,
        CPMaster = 3,
        Chairman = 3,
        ClubPresident = 3,
        President = 3,
    }

    /// <summary>A player as the club services show one: Head is JSON {"Icon":n,"Frame":n}; Ext holds FightValue,
    /// MonthVIP, LifelongVIP ("true"/"false") and LastOffLineTime (server UTC seconds).</summary>
    public partial class BaseAttrib
    {
        public string Uid;
        public string Name;
        public string Head;
        public int Level;
        public bool Online;
        public Dictionary<string, string> Ext = new Dictionary<string, string>();
    }

    public partial class ClubMember
    {
        public string Userid;
        public ClubPost Post;
        public BaseAttrib Attrib;
        public bool IsOnline;
    }

    public partial class ClubApply
    {
        public string Userid;
        public BaseAttrib Attrib;
    }

    /// <summary>A club; Meta holds "level", "exp", "lastExploreTime" (server UTC ms) and "signInExpDay".</summary>
    public partial class ClubData
    {
        public int Id;
        public string Name;
        public string Desc;
        public string Notice;
        public ClubMember[] MemberList = new ClubMember[0];
        public ClubApply[] ApplyList;
        public ValuePair[] Meta = new ValuePair[0];
    }

    public partial class ClubSimpleData
    {
        public int Id;
        public string Name;
        public string Desc;
        public int MemberNum;
        public ValuePair[] Meta = new ValuePair[0];
        public BaseAttrib OwnerAttrib;
    }

    public partial class GetClubReq { public int Id; }
    public partial class GetClubRsp { public int Code; public string Error; public GetClubData Data; }
    public partial class GetClubData { public ClubData Club; }
    public partial class GetClubSimpleV2Req { public int[] Ids; }
    public partial class GetClubSimpleV2Rsp { public int Code; public string Error; public GetClubSimpleV2Data Data; }
    public partial class GetClubSimpleV2Data { public ClubSimpleData[] Clubs; }

    public partial class ClubService : apps_core.AppsService
    {
        /// <summary>Club id 0 asks for the player's own club.</summary>
        public void GetClubAsync(int id, Action<GetClubRsp> callback)
        {
            Call(new GetClubReq { Id = id }, callback, (code, error) => new GetClubRsp { Code = code, Error = error });
        }

        public void GetClubSimpleV2Async(int[] ids, Action<GetClubSimpleV2Rsp> callback)
        {
            Call(new GetClubSimpleV2Req { Ids = ids }, callback, (code, error) => new GetClubSimpleV2Rsp { Code = code, Error = error });
        }
    }

    public enum MailState
    {
        Unread,
        Read,
    }

    public partial class Mail
    {
        public MailState State;
        /// <summary>Whether the mail still holds items to take.</summary>
        public bool HasAttachment;
    }

    public partial class GetMailPageReq { public int Page; public int PageSize; public MailState State; }
    public partial class GetMailPageRsp { public int Code; public string Error; public GetMailPageData Data; }
    public partial class GetMailPageData { public Mail[] Mails; }

    public partial class MailService : apps_core.AppsService
    {
        public void GetMailPageAsync(int page, int pageSize, MailState state, Action<GetMailPageRsp> callback)
        {
            Call(new GetMailPageReq { Page = page, PageSize = pageSize, State = state }, callback, (code, error) => new GetMailPageRsp { Code = code, Error = error });
        }
    }

    public enum FriendEventType
    {
        Request,
    }

    public partial class OnFriendEvent
    {
        public FriendEventType FriendEvent;
    }
}
