/*
 * Keeps a static cache of the player's club and of the player's own member entry, filled from the
 * club service and read by many screens. UpdateMyClubData fetches the club. On success it stores
 * the club through SetCacheClubInfo, and on failure it empties the cache through ClearCacheClub;
 * it then runs the callback and, if asked, broadcasts an update message. RemoveMember,
 * ChangeMemberPost and NumberGet edit or read the cached member list in place, so they need a club
 * to be cached first. A member sorting comparer and a post permission check work from member posts
 * and table rows.
 */
using UnityEngine;
using UnityEngine.UI;
using QuaviNor;
using QuaviNor.UI;
using ILRuntimeMain;
using LitJson;
using pbs;
using System;
using System.Linq;
using GameLogic;
using HotfixProject.Table;
using HotfixProject.UI;


using QuaviNor.General;
using QuaviNor.Table;



public class ClubManager
{
    /// <summary>
    /// Last club received from the service. It is null before the first successful fetch and after
    /// ClearCacheClub.
    /// </summary>
    private static ClubData myClub;

    //缓存数据
    private static ClubMember Me;

    //更新俱乐部信息
    public static void UpdateMyClubData(Action<bool> callback = null, bool notify = true)
    {
        // The request passes 0, and the lambda runs only when the response arrives, so the cache
        // is current only once the callback has fired.
        apps_core.AppsManager.Instance.Service<ClubService>().GetClubAsync(0, (rsp) =>
        {
            if (rsp.Code == 0)
            {
                SetCacheClubInfo(rsp.Data.Club);
                if (callback != null)
                    callback(true);
            }
            else
            {
                // Any nonzero code empties the cache, so a failed refresh never leaves the
                // previous club cached.
                ClearCacheClub();

                //没有数据不需要弹出
                if (rsp.Code == 13001)
                {
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(rsp.Error);
                }
                if (callback != null)
                    callback(false);
            }

            // The broadcast goes out on both success and failure and after the callback, so
            // listeners that read the cache see the state just written.
            if(notify)
                ILRuntimeMessager.Broadcast(ILRuntimeMain.UIMSG.UpdateClubData.ToString());
        });
    }

    //缓存里查询  很多界面都用这个 对外接口缓存优先
    public static ClubData GetCacheClubInfo()
    {
        if (myClub != null)
            return myClub;
        else
            return null;
    }
    public static bool HasMyClubInfo()
    {
        // A cached club whose Id is 0 counts as no club.
        bool hasClub = myClub != null && myClub.Id != 0;
        return hasClub;
    }
    public static void SetCacheClubInfo(ClubData club)
    {
        myClub = club;
        int count = myClub.MemberList.Length;
        var id = PlatformManager.Instance.GetUserId();

        // Keeps the first member whose Userid equals the platform user id as Me, treating a
        // string.Compare result of 0 as equality.
        for(int i=0;i<count;++i)
        {
            if(string.Compare(myClub.MemberList[i].Userid, id) == 0)
            {
                Me = myClub.MemberList[i];
                break;
            }
        }
    }

    /// <summary>
    /// Counts members with the Vp post and returns true only while that count is below ClubAdminMax
    /// from the club's level row. For example, a max of 3 gives true with 2 Vps and false with 3.
    /// It returns false when no club is cached.
    /// </summary>
    public static bool CheckFSLNumber()
    {
        var count = 0;
        if (myClub != null)
        {
            for (int i = 0,max=myClub.MemberList.Length; i < max; ++i)
            {
                if(myClub.MemberList[i].Post == ClubPost.Vp)
                {
                    ++count;
                }
            }

            // The level is the club's Meta entry named "level", read as VInt64 and narrowed to
            // int.
            var level = (int)Util.GetMetaData(myClub.Meta, "level").VInt64;
            var config = ClubLevelInfoManager.Instance.GetItem(level);
            if (config.ClubAdminMax > count)
                return true;
        }
        return false;
    }

    public static void RemoveMember(string userid)
    {
        var count = myClub.MemberList.Length;
        int tIndex = -1;
        for (int i = 0; i < count; ++i)
        {
            if (string.Compare(myClub.MemberList[i].Userid, userid) == 0)
            {
                tIndex = i;
                break;
            }
        }

        // An unknown userid leaves the member list untouched.
        if (tIndex < 0)
            return;

        // Copies the array to a list to drop the entry and writes a new array back onto the cached
        // ClubData.
        var list = myClub.MemberList.ToList();
        list.RemoveAt(tIndex);
        myClub.MemberList = list.ToArray();
    }

    //change Post
    public static void ChangeMemberPost(string userid, ClubPost post)
    {
        var count = myClub.MemberList.Length;

        for (int i = 0; i < count; ++i)
        {
            if (string.Compare(myClub.MemberList[i].Userid, userid) == 0)
            {
                // Writes the post onto the cached member object itself, and only the first
                // matching entry changes.
                myClub.MemberList[i].Post = post;
                break;
            }
        }
    }

    /// <summary>
    /// Comparer for member rows. Online members come before offline ones, then the higher Post
    /// value comes first, then the higher FightValue. For example, two online members with equal
    /// posts and fights of 500 and 800 return 1 for (500, 800), which places the 800 one first.
    /// </summary>
    public static int GetMemberSortOrder(UIGuildMainPanelItemData x, UIGuildMainPanelItemData y)
    {
        var mem1 = x.Data as ClubMember;
        var mem2 = y.Data as ClubMember;
        if ((mem1.IsOnline && mem2.IsOnline) || (!mem1.IsOnline && !mem2.IsOnline))
        {
            //职位高的 
            if (mem1.Post > mem2.Post)
            {
                return -1;
            }
            else if (mem1.Post < mem2.Post)
            {
                return 1;
            }
            else
            {
                //战力高的
                var fight1 = long.Parse(mem1.Attrib.Ext["FightValue"]);
                var fight2 = long.Parse(mem2.Attrib.Ext["FightValue"]);

                if (fight1 < fight2)
                    return 1;
                else if (fight1 > fight2)
                    return -1;
                else
                    return 0;
            }
        }
        else if (mem1.IsOnline && !mem2.IsOnline)
            return -1;
        else if (!mem1.IsOnline && mem2.IsOnline)
            return 1;
        return 0;
    }

    //权限判断
    public static bool ClubPermission(ClubPermission permission, ClubPost post)
    {
        // Only Chairman and Vp consult the permission table; every other post gets false.
        switch (post)
        {
            case ClubPost.Chairman:
                return ClubPostPermissionManager.Instance.GetItem(permission).President;

            case ClubPost.Vp:
                return ClubPostPermissionManager.Instance.GetItem(permission).VicePresident;
        }
        return false;
    }

    //最大人数展开
    public static string NumberGet()
    {
        var count = myClub.MemberList.Length;

        var level = (int)Util.GetMetaData(myClub.Meta, "level").VInt64;
        var config = ClubLevelInfoManager.Instance.GetItem(level);

        // For example, 18 members in a club whose level row allows 30 gives "18/30".
        var str = count.ToString() + "/" + config.ClubMemberMax.ToString();

        return str;
    }

    //清理缓存  退出俱乐部的时候
    public static void ClearCacheClub()
    {
        myClub = null;
        // Me is cleared together with the club, so GetMySelfData returns null once no club is
        // cached.
        Me = null;

        //俱乐部聊天也要清
        PFManager.instance.RemoveClubChat();
    }

    public static ClubMember GetMySelfData()
    {
        return Me;
    }

    public static void ShowMemberDetail(BaseAttrib baseAttrib)
    {
        // Does nothing when the attributes belong to the player.
        if (Me != null && string.Compare(Me.Userid, baseAttrib.Uid) == 0)
            return;

        // Head holds JSON whose Icon and Frame fields become the avatar index and frame id.
        var headIcon = JSON.Parse(baseAttrib.Head);
        bool buyedForever = false;
        // Each flag is read from its own key, "LifelongVIP" and "MonthVIP", and a value that does
        // not parse gives false.
        bool.TryParse(baseAttrib.Ext["LifelongVIP"], out buyedForever);
        bool buyedMonth = false;
        bool.TryParse(baseAttrib.Ext["MonthVIP"], out buyedMonth);

        int fight = 0;
        string temp;
        // FightValue is optional here and defaults to 0, unlike in the sort comparer, which reads
        // it directly.
        if (baseAttrib.Ext.TryGetValue("FightValue", out temp))
        {
            fight = int.Parse(temp);
        }
        var data = new QuaviNor.FriendSimpleData
        {
            friendQueryData = new QuaviNor.FriendQueryData
            {
                id = baseAttrib.Uid,
                nickname = baseAttrib.Name,
                headIndex = headIcon["Icon"].AsInt,
                avatarFrameID = headIcon["Frame"].AsInt,
                adventureLevel = baseAttrib.Level,
                buyedForever = buyedForever,
                buyedMonth = buyedMonth,
                fightValue = fight,
            }
        };
        PortailtHallUIManager.instance.ShowPlayerDetail(data, null);
    }


}
