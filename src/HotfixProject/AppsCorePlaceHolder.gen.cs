/*
 * Calls a long list of apps_core service operations, one pair per operation, from a single private
 * method on a class with no state. Each pair is the asynchronous form, which takes a trailing
 * callback with one response parameter, followed by the synchronous form with the same arguments
 * and no callback. All arguments are default values or zero and false literals, so each line only
 * fixes which parameter types the compiler binds and which generic instantiation of Service<T>()
 * is used. The pairs are grouped by service, and no result is read anywhere: every callback body
 * is empty and every synchronous return value is dropped.
 */
using System.Collections.Generic;
using apps_core;
using pbs;
namespace HotfixProject
{
	/// <summary>
	/// Has no fields, constructors or public members; its only content is the private method below,
	/// so creating an instance does nothing beyond allocating the object.
	/// </summary>
	public class AppsCorePlaceHolder
	{
		/// <summary>
		/// Takes no input and returns nothing. If run, each line would call into its service with
		/// null, zero or false arguments, in the order written, with no handling around any call.
		/// That order would matter only at run time: the synchronous call after each asynchronous
		/// one does not wait for the earlier callback.
		/// </summary>
		private void Hold()
		{
			// The manager is read once from its static Instance and reused by every line. Each
			// line still resolves its own service through Service<T>() instead of keeping the
			// service in a local, so any line can be removed, moved or copied without touching its
			// neighbours.
			var manager = AppsManager.Instance;
			// Attribute calls. Update and merge are called with one BaseAttrib, get is called with
			// an array of keys or with a single name, and DelExtendValue with two string arrays.
			// default(BaseAttrib) is null if BaseAttrib is a class and a zeroed value if it is a
			// struct; either way the argument fixes only the parameter type.
			manager.Service<AttribService>().UpdateAttribAsync(default(BaseAttrib), rsp => { });
			manager.Service<AttribService>().UpdateAttrib(default(BaseAttrib));
			manager.Service<AttribService>().MergeAttribAsync(default(BaseAttrib), rsp => { });
			manager.Service<AttribService>().MergeAttrib(default(BaseAttrib));
			manager.Service<AttribService>().GetAttribAsync(default(string[]), rsp => { });
			manager.Service<AttribService>().GetAttrib(default(string[]));
			manager.Service<AttribService>().GetAttribByNameAsync(default(string), rsp => { });
			manager.Service<AttribService>().GetAttribByName(default(string));
			manager.Service<AttribService>().DelExtendValueAsync(default(string[]), default(string[]), rsp => { });
			manager.Service<AttribService>().DelExtendValue(default(string[]), default(string[]));
			// Avatar calls. Get is called with a string array and upload with one string.
			// ListAvatar takes two ReviewType values, two longs, a string and two ints. The L
			// suffix matters: 0L will not convert implicitly to int, so if a long parameter
			// becomes int, the matching literal here must change for the file to compile.
			manager.Service<AvatarService>().GetAvatarAsync(default(string[]), rsp => { });
			manager.Service<AvatarService>().GetAvatar(default(string[]));
			manager.Service<AvatarService>().UploadAvatarAsync(default(string), rsp => { });
			manager.Service<AvatarService>().UploadAvatar(default(string));
			manager.Service<AvatarService>().ListAvatarAsync(default(ReviewType), default(ReviewType), 0L, 0L, default(string), 0, 0, rsp => { });
			manager.Service<AvatarService>().ListAvatar(default(ReviewType), default(ReviewType), 0L, 0L, default(string), 0, 0);
			// ReviewAvatar pairs a string array with one ReviewType. default(ReviewType) is the
			// enum's zero value, which need not be a named member.
			manager.Service<AvatarService>().ReviewAvatarAsync(default(string[]), default(ReviewType), rsp => { });
			manager.Service<AvatarService>().ReviewAvatar(default(string[]), default(ReviewType));
			// Broadcast channel calls are called with an int channel number, and SendChannel adds
			// a string. GetChannel has no arguments, so its asynchronous form takes only the
			// callback.
			manager.Service<BroadcastService>().JoinChannelAsync(0, rsp => { });
			manager.Service<BroadcastService>().JoinChannel(0);
			manager.Service<BroadcastService>().LeaveChannelAsync(0, rsp => { });
			manager.Service<BroadcastService>().LeaveChannel(0);
			manager.Service<BroadcastService>().SendChannelAsync(0, default(string), rsp => { });
			manager.Service<BroadcastService>().SendChannel(0, default(string));
			manager.Service<BroadcastService>().GetChannelAsync(rsp => { });
			manager.Service<BroadcastService>().GetChannel();
			// Chat session calls. GetSessionList has no arguments; the other session calls name a
			// session by a long, written 0L here.
			manager.Service<ChatService>().GetSessionListAsync(rsp => { });
			manager.Service<ChatService>().GetSessionList();
			manager.Service<ChatService>().GetSessionDataAsync(0L, rsp => { });
			manager.Service<ChatService>().GetSessionData(0L);
			// CreateSession takes a string array and two strings; CreateSessionV2 takes the same
			// three plus one int. Both pairs are kept, so a change to either signature must be
			// reflected on its own two lines.
			manager.Service<ChatService>().CreateSessionAsync(default(string[]), default(string), default(string), rsp => { });
			manager.Service<ChatService>().CreateSession(default(string[]), default(string), default(string));
			manager.Service<ChatService>().CreateSessionV2Async(default(string[]), default(string), default(string), 0, rsp => { });
			manager.Service<ChatService>().CreateSessionV2(default(string[]), default(string), default(string), 0);
			// Join, rename, leave, fire, publish and destroy each start with the long session
			// value, followed by a string array or a string where the call needs more.
			manager.Service<ChatService>().JoinSessionAsync(0L, default(string[]), rsp => { });
			manager.Service<ChatService>().JoinSession(0L, default(string[]));
			manager.Service<ChatService>().RenameSessionAsync(0L, default(string), rsp => { });
			manager.Service<ChatService>().RenameSession(0L, default(string));
			manager.Service<ChatService>().LeaveSessionAsync(0L, rsp => { });
			manager.Service<ChatService>().LeaveSession(0L);
			manager.Service<ChatService>().FireChatMemberAsync(0L, default(string), rsp => { });
			manager.Service<ChatService>().FireChatMember(0L, default(string));
			manager.Service<ChatService>().PublishMsgAsync(0L, default(string), rsp => { });
			manager.Service<ChatService>().PublishMsg(0L, default(string));
			// TakeEvents is called with two longs, an int and a bool, in that order; a literal 0
			// would also convert to long, but a 0L would not convert to the int, so the literal
			// kinds must follow the parameter kinds.
			manager.Service<ChatService>().TakeEventsAsync(0L, 0L, 0, false, rsp => { });
			manager.Service<ChatService>().TakeEvents(0L, 0L, 0, false);
			manager.Service<ChatService>().DestroySessionAsync(0L, rsp => { });
			manager.Service<ChatService>().DestroySession(0L);
			// AckSessionVer takes two longs.
			manager.Service<ChatService>().AckSessionVerAsync(0L, 0L, rsp => { });
			manager.Service<ChatService>().AckSessionVer(0L, 0L);
			// MuteUser takes an int and a string. UnmuteUser, QueryMuteUser and RemoveUserChat
			// have no arguments, so their asynchronous forms take only the callback.
			manager.Service<ChatService>().MuteUserAsync(0, default(string), rsp => { });
			manager.Service<ChatService>().MuteUser(0, default(string));
			manager.Service<ChatService>().UnmuteUserAsync(rsp => { });
			manager.Service<ChatService>().UnmuteUser();
			manager.Service<ChatService>().QueryMuteUserAsync(rsp => { });
			manager.Service<ChatService>().QueryMuteUser();
			manager.Service<ChatService>().RemoveUserChatAsync(rsp => { });
			manager.Service<ChatService>().RemoveUserChat();
			// AddChatUsers and RemoveChatUsers take the long session value and a string array of
			// users.
			manager.Service<ChatService>().AddChatUsersAsync(0L, default(string[]), rsp => { });
			manager.Service<ChatService>().AddChatUsers(0L, default(string[]));
			manager.Service<ChatService>().RemoveChatUsersAsync(0L, default(string[]), rsp => { });
			manager.Service<ChatService>().RemoveChatUsers(0L, default(string[]));
			// Calls on ChattingService, a type separate from ChatService and resolved through its
			// own Service<T>() instantiation. GetChatList takes a string and a ChatType, whose
			// default is the enum's zero value.
			manager.Service<ChattingService>().GetChatListAsync(default(string), default(ChatType), rsp => { });
			manager.Service<ChattingService>().GetChatList(default(string), default(ChatType));
			// GetPublicChatList takes a string and two ints; SwitchPublicChat takes a long and a
			// string.
			manager.Service<ChattingService>().GetPublicChatListAsync(default(string), 0, 0, rsp => { });
			manager.Service<ChattingService>().GetPublicChatList(default(string), 0, 0);
			manager.Service<ChattingService>().SwitchPublicChatAsync(0L, default(string), rsp => { });
			manager.Service<ChattingService>().SwitchPublicChat(0L, default(string));
			// GetChatMembers takes a long chat value, a string array and two ints.
			manager.Service<ChattingService>().GetChatMembersAsync(0L, default(string[]), 0, 0, rsp => { });
			manager.Service<ChattingService>().GetChatMembers(0L, default(string[]), 0, 0);
			// CreateChat is the one creation call that takes a ChatType, followed by a string, a
			// string array and a string. The private, group and channel creation calls below take
			// no ChatType: private takes one string, group and channel take two strings and a
			// string array.
			manager.Service<ChattingService>().CreateChatAsync(default(ChatType), default(string), default(string[]), default(string), rsp => { });
			manager.Service<ChattingService>().CreateChat(default(ChatType), default(string), default(string[]), default(string));
			manager.Service<ChattingService>().CreatePrivateChatAsync(default(string), rsp => { });
			manager.Service<ChattingService>().CreatePrivateChat(default(string));
			manager.Service<ChattingService>().CreateGroupChatAsync(default(string), default(string), default(string[]), rsp => { });
			manager.Service<ChattingService>().CreateGroupChat(default(string), default(string), default(string[]));
			manager.Service<ChattingService>().CreateChannelChatAsync(default(string), default(string), default(string[]), rsp => { });
			manager.Service<ChattingService>().CreateChannelChat(default(string), default(string), default(string[]));
			// RenameAlias, InviteChat, JoinChat and LeaveChat all start with a long chat value.
			// LeavePrivateChat instead takes a single string, matching CreatePrivateChat above.
			manager.Service<ChattingService>().RenameAliasAsync(0L, default(string), rsp => { });
			manager.Service<ChattingService>().RenameAlias(0L, default(string));
			manager.Service<ChattingService>().InviteChatAsync(0L, default(string[]), rsp => { });
			manager.Service<ChattingService>().InviteChat(0L, default(string[]));
			manager.Service<ChattingService>().JoinChatAsync(0L, rsp => { });
			manager.Service<ChattingService>().JoinChat(0L);
			manager.Service<ChattingService>().LeaveChatAsync(0L, rsp => { });
			manager.Service<ChattingService>().LeaveChat(0L);
			manager.Service<ChattingService>().LeavePrivateChatAsync(default(string), rsp => { });
			manager.Service<ChattingService>().LeavePrivateChat(default(string));
			// SendChat takes a long and two strings; AckChatVer takes two longs.
			manager.Service<ChattingService>().SendChatAsync(0L, default(string), default(string), rsp => { });
			manager.Service<ChattingService>().SendChat(0L, default(string), default(string));
			manager.Service<ChattingService>().AckChatVerAsync(0L, 0L, rsp => { });
			manager.Service<ChattingService>().AckChatVer(0L, 0L);
			// GetChatHistory is called with two longs, a bool and an int.
			manager.Service<ChattingService>().GetChatHistoryAsync(0L, 0L, false, 0, rsp => { });
			manager.Service<ChattingService>().GetChatHistory(0L, 0L, false, 0);
			// MarkChatForbid has the longest list in this group: a long, a bool, a string array,
			// an int and a string.
			manager.Service<ChattingService>().MarkChatForbidAsync(0L, false, default(string[]), 0, default(string), rsp => { });
			manager.Service<ChattingService>().MarkChatForbid(0L, false, default(string[]), 0, default(string));
			// FireChatMembers takes a long and a string array; DeleteChatMessage takes a long, a
			// string and a long.
			manager.Service<ChattingService>().FireChatMembersAsync(0L, default(string[]), rsp => { });
			manager.Service<ChattingService>().FireChatMembers(0L, default(string[]));
			manager.Service<ChattingService>().DeleteChatMessageAsync(0L, default(string), 0L, rsp => { });
			manager.Service<ChattingService>().DeleteChatMessage(0L, default(string), 0L);
			// DestroyChat takes a long and a bool; GetChatSession takes only the long.
			manager.Service<ChattingService>().DestroyChatAsync(0L, false, rsp => { });
			manager.Service<ChattingService>().DestroyChat(0L, false);
			manager.Service<ChattingService>().GetChatSessionAsync(0L, rsp => { });
			manager.Service<ChattingService>().GetChatSession(0L);
			// AddChatMembers and RemoveChatMembers mirror the ChatService pair with the same
			// argument types, long and string array, on the other service.
			manager.Service<ChattingService>().AddChatMembersAsync(0L, default(string[]), rsp => { });
			manager.Service<ChattingService>().AddChatMembers(0L, default(string[]));
			manager.Service<ChattingService>().RemoveChatMembersAsync(0L, default(string[]), rsp => { });
			manager.Service<ChattingService>().RemoveChatMembers(0L, default(string[]));
			// Club calls. QueryClub takes a string and two ints. FilterClub takes two ints, three
			// Condition arrays, a string and a bool; FilterClubV2 takes the three Condition arrays
			// first and one int.
			manager.Service<ClubService>().QueryClubAsync(default(string), 0, 0, rsp => { });
			manager.Service<ClubService>().QueryClub(default(string), 0, 0);
			manager.Service<ClubService>().FilterClubAsync(0, 0, default(Condition[]), default(Condition[]), default(Condition[]), default(string), false, rsp => { });
			manager.Service<ClubService>().FilterClub(0, 0, default(Condition[]), default(Condition[]), default(Condition[]), default(string), false);
			manager.Service<ClubService>().FilterClubV2Async(default(Condition[]), default(Condition[]), default(Condition[]), 0, rsp => { });
			manager.Service<ClubService>().FilterClubV2(default(Condition[]), default(Condition[]), default(Condition[]), 0);
			// GetClub and GetClubSimple take one int; GetClubSimpleV2 takes an int array.
			// FetchClubSimple takes a string array, and GetClubMember one string.
			manager.Service<ClubService>().GetClubAsync(0, rsp => { });
			manager.Service<ClubService>().GetClub(0);
			manager.Service<ClubService>().GetClubSimpleAsync(0, rsp => { });
			manager.Service<ClubService>().GetClubSimple(0);
			manager.Service<ClubService>().GetClubSimpleV2Async(default(int[]), rsp => { });
			manager.Service<ClubService>().GetClubSimpleV2(default(int[]));
			manager.Service<ClubService>().FetchClubSimpleAsync(default(string[]), rsp => { });
			manager.Service<ClubService>().FetchClubSimple(default(string[]));
			manager.Service<ClubService>().GetClubMemberAsync(default(string), rsp => { });
			manager.Service<ClubService>().GetClubMember(default(string));
			// CreateClub takes two strings, a ClubJoinType, a ValuePair array and a bool.
			// UpdateNotice pairs a string with a ClubPost.
			manager.Service<ClubService>().CreateClubAsync(default(string), default(string), default(ClubJoinType), default(ValuePair[]), false, rsp => { });
			manager.Service<ClubService>().CreateClub(default(string), default(string), default(ClubJoinType), default(ValuePair[]), false);
			manager.Service<ClubService>().UpdateNoticeAsync(default(string), default(ClubPost), rsp => { });
			manager.Service<ClubService>().UpdateNotice(default(string), default(ClubPost));
			// UpdateClub has eight arguments: three strings, a ClubJoinType, a ValueOperator
			// array, a ClubPost, a bool and a string array.
			manager.Service<ClubService>().UpdateClubAsync(default(string), default(string), default(string), default(ClubJoinType), default(ValueOperator[]), default(ClubPost), false, default(string[]), rsp => { });
			manager.Service<ClubService>().UpdateClub(default(string), default(string), default(string), default(ClubJoinType), default(ValueOperator[]), default(ClubPost), false, default(string[]));
			// UpdateMeta, UpdateMetaSpecial and ConsumeAndUpdateMeta all carry a ValueOperator
			// array; UpdateMetaSpecial adds an int in front, and ConsumeAndUpdateMeta puts a
			// ClubPost, a string and an int ahead of it.
			manager.Service<ClubService>().UpdateMetaAsync(default(ValueOperator[]), default(ClubPost), default(string[]), rsp => { });
			manager.Service<ClubService>().UpdateMeta(default(ValueOperator[]), default(ClubPost), default(string[]));
			manager.Service<ClubService>().UpdateMetaSpecialAsync(0, default(ValueOperator[]), default(string[]), rsp => { });
			manager.Service<ClubService>().UpdateMetaSpecial(0, default(ValueOperator[]), default(string[]));
			manager.Service<ClubService>().ConsumeAndUpdateMetaAsync(default(ClubPost), default(string), 0, default(ValueOperator[]), rsp => { });
			manager.Service<ClubService>().ConsumeAndUpdateMeta(default(ClubPost), default(string), 0, default(ValueOperator[]));
			// Join calls. ApplyJoinClub takes an int and three strings, and its V2 form swaps the
			// first string for a string array. HandleJoinClub takes a string, a bool and a string,
			// and its V2 form swaps the last string for a string array. AutoJoinClub takes an int
			// array and two strings.
			manager.Service<ClubService>().ApplyJoinClubAsync(0, default(string), default(string), default(string), rsp => { });
			manager.Service<ClubService>().ApplyJoinClub(0, default(string), default(string), default(string));
			manager.Service<ClubService>().ApplyJoinClubV2Async(0, default(string[]), default(string), default(string), rsp => { });
			manager.Service<ClubService>().ApplyJoinClubV2(0, default(string[]), default(string), default(string));
			manager.Service<ClubService>().HandleJoinClubAsync(default(string), false, default(string), rsp => { });
			manager.Service<ClubService>().HandleJoinClub(default(string), false, default(string));
			manager.Service<ClubService>().HandleJoinClubV2Async(default(string), false, default(string[]), rsp => { });
			manager.Service<ClubService>().HandleJoinClubV2(default(string), false, default(string[]));
			manager.Service<ClubService>().AutoJoinClubAsync(default(int[]), default(string), default(string), rsp => { });
			manager.Service<ClubService>().AutoJoinClub(default(int[]), default(string), default(string));
			// Membership calls: LeaveClub takes an int, FireMember a string and an int, ChangePost
			// a string, a ClubPost and a string, DemiseTo a string, and ImpeachPresident an int.
			manager.Service<ClubService>().LeaveClubAsync(0, rsp => { });
			manager.Service<ClubService>().LeaveClub(0);
			manager.Service<ClubService>().FireMemberAsync(default(string), 0, rsp => { });
			manager.Service<ClubService>().FireMember(default(string), 0);
			manager.Service<ClubService>().ChangePostAsync(default(string), default(ClubPost), default(string), rsp => { });
			manager.Service<ClubService>().ChangePost(default(string), default(ClubPost), default(string));
			manager.Service<ClubService>().DemiseToAsync(default(string), rsp => { });
			manager.Service<ClubService>().DemiseTo(default(string));
			manager.Service<ClubService>().ImpeachPresidentAsync(0, rsp => { });
			manager.Service<ClubService>().ImpeachPresident(0);
			// AddClubEvent takes one ClubEvent. AddActiveScore takes a long and two ints, so its
			// first literal is 0L.
			manager.Service<ClubService>().AddClubEventAsync(default(ClubEvent), rsp => { });
			manager.Service<ClubService>().AddClubEvent(default(ClubEvent));
			manager.Service<ClubService>().AddActiveScoreAsync(0L, 0, 0, rsp => { });
			manager.Service<ClubService>().AddActiveScore(0L, 0, 0);
			// Club red packet calls: query takes two ints, send a string and an int, and receive
			// and get each take one int.
			manager.Service<ClubService>().QueryClubRedPacketAsync(0, 0, rsp => { });
			manager.Service<ClubService>().QueryClubRedPacket(0, 0);
			manager.Service<ClubService>().SendClubRedPacketAsync(default(string), 0, rsp => { });
			manager.Service<ClubService>().SendClubRedPacket(default(string), 0);
			manager.Service<ClubService>().ReceiveClubRedPacketAsync(0, rsp => { });
			manager.Service<ClubService>().ReceiveClubRedPacket(0);
			manager.Service<ClubService>().GetClubRedPacketAsync(0, rsp => { });
			manager.Service<ClubService>().GetClubRedPacket(0);
			// Wishing and donation calls. GetWishingPage takes two ints, GetWishing a string,
			// PostWishing four ints and PostDonate a string and two ints. ReceiveDonate has no
			// arguments.
			manager.Service<ClubService>().GetWishingPageAsync(0, 0, rsp => { });
			manager.Service<ClubService>().GetWishingPage(0, 0);
			manager.Service<ClubService>().GetWishingAsync(default(string), rsp => { });
			manager.Service<ClubService>().GetWishing(default(string));
			manager.Service<ClubService>().PostWishingAsync(0, 0, 0, 0, rsp => { });
			manager.Service<ClubService>().PostWishing(0, 0, 0, 0);
			manager.Service<ClubService>().PostDonateAsync(default(string), 0, 0, rsp => { });
			manager.Service<ClubService>().PostDonate(default(string), 0, 0);
			manager.Service<ClubService>().ReceiveDonateAsync(rsp => { });
			manager.Service<ClubService>().ReceiveDonate();
			// QueryWishingHistory takes two ints and a bool.
			manager.Service<ClubService>().QueryWishingHistoryAsync(0, 0, false, rsp => { });
			manager.Service<ClubService>().QueryWishingHistory(0, 0, false);
			// RegisterClubBattle takes a string array, a ClubPost, a ValueOperator array, a string
			// array and two strings.
			manager.Service<ClubService>().RegisterClubBattleAsync(default(string[]), default(ClubPost), default(ValueOperator[]), default(string[]), default(string), default(string), rsp => { });
			manager.Service<ClubService>().RegisterClubBattle(default(string[]), default(ClubPost), default(ValueOperator[]), default(string[]), default(string), default(string));
			// QueryClubBattle takes an int, a string, a bool and two ints. UpdateLineup takes an
			// int, a string array, a string, a ClubBattleType and a string.
			manager.Service<ClubService>().QueryClubBattleAsync(0, default(string), false, 0, 0, rsp => { });
			manager.Service<ClubService>().QueryClubBattle(0, default(string), false, 0, 0);
			manager.Service<ClubService>().UpdateLineupAsync(0, default(string[]), default(string), default(ClubBattleType), default(string), rsp => { });
			manager.Service<ClubService>().UpdateLineup(0, default(string[]), default(string), default(ClubBattleType), default(string));
			// PostClubBattle takes two ClubBattleResult values, a string array and six ints, the
			// longest run of plain int literals in the file.
			manager.Service<ClubService>().PostClubBattleAsync(default(ClubBattleResult), default(ClubBattleResult), default(string[]), 0, 0, 0, 0, 0, 0, rsp => { });
			manager.Service<ClubService>().PostClubBattle(default(ClubBattleResult), default(ClubBattleResult), default(string[]), 0, 0, 0, 0, 0, 0);
			// Comet calls. GetEndpoint and GetChannels have no arguments. JoinChannels takes a
			// string array and an int, LeaveChannels and StatChannels a string array.
			manager.Service<CometService>().GetEndpointAsync(rsp => { });
			manager.Service<CometService>().GetEndpoint();
			manager.Service<CometService>().JoinChannelsAsync(default(string[]), 0, rsp => { });
			manager.Service<CometService>().JoinChannels(default(string[]), 0);
			manager.Service<CometService>().LeaveChannelsAsync(default(string[]), rsp => { });
			manager.Service<CometService>().LeaveChannels(default(string[]));
			manager.Service<CometService>().GetChannelsAsync(rsp => { });
			manager.Service<CometService>().GetChannels();
			manager.Service<CometService>().StatChannelsAsync(default(string[]), rsp => { });
			manager.Service<CometService>().StatChannels(default(string[]));
			// InsetChannel and RemoveChannel share one shape, two string arrays and a bool, so a
			// signature change to one is likely to need the same edit on the other pair.
			manager.Service<CometService>().InsetChannelAsync(default(string[]), default(string[]), false, rsp => { });
			manager.Service<CometService>().InsetChannel(default(string[]), default(string[]), false);
			manager.Service<CometService>().RemoveChannelAsync(default(string[]), default(string[]), false, rsp => { });
			manager.Service<CometService>().RemoveChannel(default(string[]), default(string[]), false);
			// Friend list calls. GetFriendList, GetApplyList and GetBlackList have no arguments;
			// GetFriendListV2 takes two ints.
			manager.Service<FriendService>().GetFriendListAsync(rsp => { });
			manager.Service<FriendService>().GetFriendList();
			manager.Service<FriendService>().GetFriendListV2Async(0, 0, rsp => { });
			manager.Service<FriendService>().GetFriendListV2(0, 0);
			manager.Service<FriendService>().GetApplyListAsync(rsp => { });
			manager.Service<FriendService>().GetApplyList();
			manager.Service<FriendService>().GetBlackListAsync(rsp => { });
			manager.Service<FriendService>().GetBlackList();
			// ApplyAddFriend takes one string. AnswerAddFriend takes a string and two bools, and
			// its V2 form takes a string array instead of the string.
			manager.Service<FriendService>().ApplyAddFriendAsync(default(string), rsp => { });
			manager.Service<FriendService>().ApplyAddFriend(default(string));
			manager.Service<FriendService>().AnswerAddFriendAsync(default(string), false, false, rsp => { });
			manager.Service<FriendService>().AnswerAddFriend(default(string), false, false);
			manager.Service<FriendService>().AnswerAddFriendV2Async(default(string[]), false, false, rsp => { });
			manager.Service<FriendService>().AnswerAddFriendV2(default(string[]), false, false);
			// DeleteFriend takes a string and a bool; RenameFriend two strings; AddFriend one
			// string.
			manager.Service<FriendService>().DeleteFriendAsync(default(string), false, rsp => { });
			manager.Service<FriendService>().DeleteFriend(default(string), false);
			manager.Service<FriendService>().RenameFriendAsync(default(string), default(string), rsp => { });
			manager.Service<FriendService>().RenameFriend(default(string), default(string));
			manager.Service<FriendService>().AddFriendAsync(default(string), rsp => { });
			manager.Service<FriendService>().AddFriend(default(string));
			// TruncateArgs.ClearType is a type nested in TruncateArgs and is also used by the
			// KVStore, Mail, Moments and Ranking truncate calls; default gives its zero value.
			manager.Service<FriendService>().TruncateAsync(default(TruncateArgs.ClearType), rsp => { });
			manager.Service<FriendService>().Truncate(default(TruncateArgs.ClearType));
			// Blacklist add and remove each take one string.
			manager.Service<FriendService>().AddBlacklistAsync(default(string), rsp => { });
			manager.Service<FriendService>().AddBlacklist(default(string));
			manager.Service<FriendService>().RemoveBlacklistAsync(default(string), rsp => { });
			manager.Service<FriendService>().RemoveBlacklist(default(string));
			// UpdateStorage takes a string, a bool and a ValueOperator array. ForwardMsg takes a
			// string array and a string.
			manager.Service<FriendService>().UpdateStorageAsync(default(string), false, default(ValueOperator[]), rsp => { });
			manager.Service<FriendService>().UpdateStorage(default(string), false, default(ValueOperator[]));
			manager.Service<FriendService>().ForwardMsgAsync(default(string[]), default(string), rsp => { });
			manager.Service<FriendService>().ForwardMsg(default(string[]), default(string));
			// UpdateStorageV2 and GetStorage take arrays of StorageRequest and StorageFetch
			// objects instead of separate arguments.
			manager.Service<FriendService>().UpdateStorageV2Async(default(StorageRequest[]), rsp => { });
			manager.Service<FriendService>().UpdateStorageV2(default(StorageRequest[]));
			manager.Service<FriendService>().GetStorageAsync(default(StorageFetch[]), rsp => { });
			manager.Service<FriendService>().GetStorage(default(StorageFetch[]));
			// UpdateLimitParam takes three ints. FollowFriend and UnfollowFriend each take one
			// string.
			manager.Service<FriendService>().UpdateLimitParamAsync(0, 0, 0, rsp => { });
			manager.Service<FriendService>().UpdateLimitParam(0, 0, 0);
			manager.Service<FriendService>().FollowFriendAsync(default(string), rsp => { });
			manager.Service<FriendService>().FollowFriend(default(string));
			manager.Service<FriendService>().UnfollowFriendAsync(default(string), rsp => { });
			manager.Service<FriendService>().UnfollowFriend(default(string));
			// Key-value calls. SetValue takes two strings and GetValue one; GetValues and DelValue
			// take a string array, and their V2 forms take two string arrays.
			manager.Service<KVStoreService>().SetValueAsync(default(string), default(string), rsp => { });
			manager.Service<KVStoreService>().SetValue(default(string), default(string));
			// The element type is written as pbs.KeyValuePair because System.Collections.Generic
			// is also imported and has its own KeyValuePair; the prefix keeps the array type
			// plainly the pbs one.
			manager.Service<KVStoreService>().SetValuesAsync(default(pbs.KeyValuePair[]), rsp => { });
			manager.Service<KVStoreService>().SetValues(default(pbs.KeyValuePair[]));
			// SetValuesV2 takes a KeyValuePairs array, a separate type from pbs.KeyValuePair.
			manager.Service<KVStoreService>().SetValuesV2Async(default(KeyValuePairs[]), rsp => { });
			manager.Service<KVStoreService>().SetValuesV2(default(KeyValuePairs[]));
			manager.Service<KVStoreService>().GetValueAsync(default(string), rsp => { });
			manager.Service<KVStoreService>().GetValue(default(string));
			manager.Service<KVStoreService>().GetValuesAsync(default(string[]), rsp => { });
			manager.Service<KVStoreService>().GetValues(default(string[]));
			manager.Service<KVStoreService>().GetValuesV2Async(default(string[]), default(string[]), rsp => { });
			manager.Service<KVStoreService>().GetValuesV2(default(string[]), default(string[]));
			manager.Service<KVStoreService>().DelValueAsync(default(string[]), rsp => { });
			manager.Service<KVStoreService>().DelValue(default(string[]));
			manager.Service<KVStoreService>().DelValueV2Async(default(string[]), default(string[]), rsp => { });
			manager.Service<KVStoreService>().DelValueV2(default(string[]), default(string[]));
			// GetKeys has no arguments.
			manager.Service<KVStoreService>().GetKeysAsync(rsp => { });
			manager.Service<KVStoreService>().GetKeys();
			manager.Service<KVStoreService>().TruncateAsync(default(TruncateArgs.ClearType), rsp => { });
			manager.Service<KVStoreService>().Truncate(default(TruncateArgs.ClearType));
			// The global calls mirror the per-user ones: get and delete take a string array, set
			// takes a pbs.KeyValuePair array.
			manager.Service<KVStoreService>().GetGlobalValuesAsync(default(string[]), rsp => { });
			manager.Service<KVStoreService>().GetGlobalValues(default(string[]));
			manager.Service<KVStoreService>().SetGlobalValuesAsync(default(pbs.KeyValuePair[]), rsp => { });
			manager.Service<KVStoreService>().SetGlobalValues(default(pbs.KeyValuePair[]));
			manager.Service<KVStoreService>().DelGlobalValuesAsync(default(string[]), rsp => { });
			manager.Service<KVStoreService>().DelGlobalValues(default(string[]));
			// Mail calls. SendMail takes four strings and two ints. GetMailPage takes two ints and
			// a MailState.
			manager.Service<MailService>().SendMailAsync(default(string), default(string), default(string), default(string), 0, 0, rsp => { });
			manager.Service<MailService>().SendMail(default(string), default(string), default(string), default(string), 0, 0);
			manager.Service<MailService>().GetMailPageAsync(0, 0, default(MailState), rsp => { });
			manager.Service<MailService>().GetMailPage(0, 0, default(MailState));
			// GetMailPageV2 takes two ints, a string, a MailState array, an int array, a string, a
			// long array and a bool.
			manager.Service<MailService>().GetMailPageV2Async(0, 0, default(string), default(MailState[]), default(int[]), default(string), default(long[]), false, rsp => { });
			manager.Service<MailService>().GetMailPageV2(0, 0, default(string), default(MailState[]), default(int[]), default(string), default(long[]), false);
			// GetMail takes one long; GetMailList takes a long array.
			manager.Service<MailService>().GetMailAsync(0L, rsp => { });
			manager.Service<MailService>().GetMail(0L);
			manager.Service<MailService>().GetMailListAsync(default(long[]), rsp => { });
			manager.Service<MailService>().GetMailList(default(long[]));
			// DelMail takes a long array and a MailState; DelMailV2 takes only the long array;
			// DelMailInState takes a MailState array.
			manager.Service<MailService>().DelMailAsync(default(long[]), default(MailState), rsp => { });
			manager.Service<MailService>().DelMail(default(long[]), default(MailState));
			manager.Service<MailService>().DelMailV2Async(default(long[]), rsp => { });
			manager.Service<MailService>().DelMailV2(default(long[]));
			manager.Service<MailService>().DelMailInStateAsync(default(MailState[]), rsp => { });
			manager.Service<MailService>().DelMailInState(default(MailState[]));
			// MarkRead takes a long array; MarkReceived adds a string.
			manager.Service<MailService>().MarkReadAsync(default(long[]), rsp => { });
			manager.Service<MailService>().MarkRead(default(long[]));
			manager.Service<MailService>().MarkReceivedAsync(default(long[]), default(string), rsp => { });
			manager.Service<MailService>().MarkReceived(default(long[]), default(string));
			manager.Service<MailService>().TruncateAsync(default(TruncateArgs.ClearType), rsp => { });
			manager.Service<MailService>().Truncate(default(TruncateArgs.ClearType));
			// SendCustomMail and its V2 form take ten arguments each and differ only in the third,
			// a string here and a string array in V2. The two 0L literals sit first and eighth.
			manager.Service<MailService>().SendCustomMailAsync(0L, default(string), default(string), default(string), default(string), default(string), 0, 0L, 0, false, rsp => { });
			manager.Service<MailService>().SendCustomMail(0L, default(string), default(string), default(string), default(string), default(string), 0, 0L, 0, false);
			manager.Service<MailService>().SendCustomMailV2Async(0L, default(string), default(string[]), default(string), default(string), default(string), 0, 0L, 0, false, rsp => { });
			manager.Service<MailService>().SendCustomMailV2(0L, default(string), default(string[]), default(string), default(string), default(string), 0, 0L, 0, false);
			// CountMails takes a string, a MailState array and an int array. RemoveReadMails has
			// no arguments.
			manager.Service<MailService>().CountMailsAsync(default(string), default(MailState[]), default(int[]), rsp => { });
			manager.Service<MailService>().CountMails(default(string), default(MailState[]), default(int[]));
			manager.Service<MailService>().RemoveReadMailsAsync(rsp => { });
			manager.Service<MailService>().RemoveReadMails();
			// Match group calls use int group values, unlike the matchmaker lobby calls below,
			// which use longs. SearchMatchGroup takes a string and two ints; FetchMatchSimpleInfo
			// takes an int array.
			manager.Service<MatchService>().SearchMatchGroupAsync(default(string), 0, 0, rsp => { });
			manager.Service<MatchService>().SearchMatchGroup(default(string), 0, 0);
			manager.Service<MatchService>().FetchMatchSimpleInfoAsync(default(int[]), rsp => { });
			manager.Service<MatchService>().FetchMatchSimpleInfo(default(int[]));
			// MarkMatchShared takes a long; GetMatchGroup an int.
			manager.Service<MatchService>().MarkMatchSharedAsync(0L, rsp => { });
			manager.Service<MatchService>().MarkMatchShared(0L);
			manager.Service<MatchService>().GetMatchGroupAsync(0, rsp => { });
			manager.Service<MatchService>().GetMatchGroup(0);
			// CreateMatchGroup is the only call that needs System.Collections.Generic, for its
			// Dictionary of string to MetaValue; it also takes an int, a string, a MatchPolicy and
			// a bool.
			manager.Service<MatchService>().CreateMatchGroupAsync(0, default(string), default(MatchPolicy), default(Dictionary<string, MetaValue>), false, rsp => { });
			manager.Service<MatchService>().CreateMatchGroup(0, default(string), default(MatchPolicy), default(Dictionary<string, MetaValue>), false);
			// JoinMatchGroup takes two ints. LeaveMatchGroup has no arguments; FireMatchMember
			// takes a string.
			manager.Service<MatchService>().JoinMatchGroupAsync(0, 0, rsp => { });
			manager.Service<MatchService>().JoinMatchGroup(0, 0);
			manager.Service<MatchService>().LeaveMatchGroupAsync(rsp => { });
			manager.Service<MatchService>().LeaveMatchGroup();
			manager.Service<MatchService>().FireMatchMemberAsync(default(string), rsp => { });
			manager.Service<MatchService>().FireMatchMember(default(string));
			// SetMatchMetadata takes a MetaUpdater and a MetaKvAction array, while the matchmaker
			// SetMetadata below takes a long, a MetaTarget and the same action array type.
			manager.Service<MatchService>().SetMatchMetadataAsync(default(MetaUpdater), default(MetaKvAction[]), rsp => { });
			manager.Service<MatchService>().SetMatchMetadata(default(MetaUpdater), default(MetaKvAction[]));
			// BeginMatching and EndMatching have no arguments. SendMsg takes two strings.
			manager.Service<MatchService>().BeginMatchingAsync(rsp => { });
			manager.Service<MatchService>().BeginMatching();
			manager.Service<MatchService>().EndMatchingAsync(rsp => { });
			manager.Service<MatchService>().EndMatching();
			manager.Service<MatchService>().SendMsgAsync(default(string), default(string), rsp => { });
			manager.Service<MatchService>().SendMsg(default(string), default(string));
			// Matchmaker lobby calls. SearchLobby takes a string and two ints;
			// FetchLobbySimpleInfo takes a long array; MarkLobbyShared takes two longs.
			manager.Service<MatchmakerService>().SearchLobbyAsync(default(string), 0, 0, rsp => { });
			manager.Service<MatchmakerService>().SearchLobby(default(string), 0, 0);
			manager.Service<MatchmakerService>().FetchLobbySimpleInfoAsync(default(long[]), rsp => { });
			manager.Service<MatchmakerService>().FetchLobbySimpleInfo(default(long[]));
			manager.Service<MatchmakerService>().MarkLobbySharedAsync(0L, 0L, rsp => { });
			manager.Service<MatchmakerService>().MarkLobbyShared(0L, 0L);
			// CreateLobby takes a long, an int, a string and a bool. JoinLobby takes two longs and
			// LeaveLobby one.
			manager.Service<MatchmakerService>().CreateLobbyAsync(0L, 0, default(string), false, rsp => { });
			manager.Service<MatchmakerService>().CreateLobby(0L, 0, default(string), false);
			manager.Service<MatchmakerService>().JoinLobbyAsync(0L, 0L, rsp => { });
			manager.Service<MatchmakerService>().JoinLobby(0L, 0L);
			manager.Service<MatchmakerService>().LeaveLobbyAsync(0L, rsp => { });
			manager.Service<MatchmakerService>().LeaveLobby(0L);
			manager.Service<MatchmakerService>().SetMetadataAsync(0L, default(MetaTarget), default(MetaKvAction[]), rsp => { });
			manager.Service<MatchmakerService>().SetMetadata(0L, default(MetaTarget), default(MetaKvAction[]));
			// SendData is one of two calls in the file with a byte array argument, after a long
			// and a string.
			manager.Service<MatchmakerService>().SendDataAsync(0L, default(string), default(byte[]), rsp => { });
			manager.Service<MatchmakerService>().SendData(0L, default(string), default(byte[]));
			// StartMatching takes a long, two ints and a string; StopMatching and GetLobby take
			// one long.
			manager.Service<MatchmakerService>().StartMatchingAsync(0L, 0, 0, default(string), rsp => { });
			manager.Service<MatchmakerService>().StartMatching(0L, 0, 0, default(string));
			manager.Service<MatchmakerService>().StopMatchingAsync(0L, rsp => { });
			manager.Service<MatchmakerService>().StopMatching(0L);
			manager.Service<MatchmakerService>().GetLobbyAsync(0L, rsp => { });
			manager.Service<MatchmakerService>().GetLobby(0L);
			// FirePlayer takes a long and a string. BlockUser takes an int and a string;
			// UnblockUser has no arguments; QueryBlockUsers takes two ints.
			manager.Service<MatchmakerService>().FirePlayerAsync(0L, default(string), rsp => { });
			manager.Service<MatchmakerService>().FirePlayer(0L, default(string));
			manager.Service<MatchmakerService>().BlockUserAsync(0, default(string), rsp => { });
			manager.Service<MatchmakerService>().BlockUser(0, default(string));
			manager.Service<MatchmakerService>().UnblockUserAsync(rsp => { });
			manager.Service<MatchmakerService>().UnblockUser();
			manager.Service<MatchmakerService>().QueryBlockUsersAsync(0, 0, rsp => { });
			manager.Service<MatchmakerService>().QueryBlockUsers(0, 0);
			// Moments calls. QueryMoments and QueryTimeline each take a string and a long.
			manager.Service<MomentsService>().QueryMomentsAsync(default(string), 0L, rsp => { });
			manager.Service<MomentsService>().QueryMoments(default(string), 0L);
			manager.Service<MomentsService>().QueryTimelineAsync(default(string), 0L, rsp => { });
			manager.Service<MomentsService>().QueryTimeline(default(string), 0L);
			// AddMoment takes a byte array, the other byte array argument in the file. DelMoment
			// takes one long.
			manager.Service<MomentsService>().AddMomentAsync(default(byte[]), rsp => { });
			manager.Service<MomentsService>().AddMoment(default(byte[]));
			manager.Service<MomentsService>().DelMomentAsync(0L, rsp => { });
			manager.Service<MomentsService>().DelMoment(0L);
			// AddComment takes two longs and a string; DelComment two longs.
			manager.Service<MomentsService>().AddCommentAsync(0L, 0L, default(string), rsp => { });
			manager.Service<MomentsService>().AddComment(0L, 0L, default(string));
			manager.Service<MomentsService>().DelCommentAsync(0L, 0L, rsp => { });
			manager.Service<MomentsService>().DelComment(0L, 0L);
			// LikeOp takes a long and a bool; NoWatchUserOp and DisallowUserOp each take a string
			// and a bool.
			manager.Service<MomentsService>().LikeOpAsync(0L, false, rsp => { });
			manager.Service<MomentsService>().LikeOp(0L, false);
			manager.Service<MomentsService>().NoWatchUserOpAsync(default(string), false, rsp => { });
			manager.Service<MomentsService>().NoWatchUserOp(default(string), false);
			manager.Service<MomentsService>().DisallowUserOpAsync(default(string), false, rsp => { });
			manager.Service<MomentsService>().DisallowUserOp(default(string), false);
			// SetMomentExpire takes one int.
			manager.Service<MomentsService>().SetMomentExpireAsync(0, rsp => { });
			manager.Service<MomentsService>().SetMomentExpire(0);
			manager.Service<MomentsService>().TruncateAsync(default(TruncateArgs.ClearType), rsp => { });
			manager.Service<MomentsService>().Truncate(default(TruncateArgs.ClearType));
			// Token verification takes one string.
			manager.Service<NSAuthService>().VerifyTokenAsync(default(string), rsp => { });
			manager.Service<NSAuthService>().VerifyToken(default(string));
			// Ranking updates. UpdateRank takes two strings, a long, a bool, a string and a bool.
			// UpdateRankV2 replaces the first bool with an UpdateMode and adds a second trailing
			// bool. BatchUpdateRank takes an UpdateRequest array.
			manager.Service<RankingService>().UpdateRankAsync(default(string), default(string), 0L, false, default(string), false, rsp => { });
			manager.Service<RankingService>().UpdateRank(default(string), default(string), 0L, false, default(string), false);
			manager.Service<RankingService>().UpdateRankV2Async(default(string), default(string), 0L, default(UpdateMode), default(string), false, false, rsp => { });
			manager.Service<RankingService>().UpdateRankV2(default(string), default(string), 0L, default(UpdateMode), default(string), false, false);
			manager.Service<RankingService>().BatchUpdateRankAsync(default(UpdateRequest[]), rsp => { });
			manager.Service<RankingService>().BatchUpdateRank(default(UpdateRequest[]));
			// QueryRank takes a string, two ints, a bool, two strings and two bools. DeleteRank
			// takes a string, two ints, a string and a bool.
			manager.Service<RankingService>().QueryRankAsync(default(string), 0, 0, false, default(string), default(string), false, false, rsp => { });
			manager.Service<RankingService>().QueryRank(default(string), 0, 0, false, default(string), default(string), false, false);
			manager.Service<RankingService>().DeleteRankAsync(default(string), 0, 0, default(string), false, rsp => { });
			manager.Service<RankingService>().DeleteRank(default(string), 0, 0, default(string), false);
			// DeleteMember takes a string and a string array. SnapshotRank takes two strings and
			// an int.
			manager.Service<RankingService>().DeleteMemberAsync(default(string), default(string[]), rsp => { });
			manager.Service<RankingService>().DeleteMember(default(string), default(string[]));
			manager.Service<RankingService>().SnapshotRankAsync(default(string), default(string), 0, rsp => { });
			manager.Service<RankingService>().SnapshotRank(default(string), default(string), 0);
			// QueryWithScore takes a string, two longs, a bool, an int and a bool. QueryWithRank
			// and QueryWithMember take a string, an int array or string array, and two bools.
			manager.Service<RankingService>().QueryWithScoreAsync(default(string), 0L, 0L, false, 0, false, rsp => { });
			manager.Service<RankingService>().QueryWithScore(default(string), 0L, 0L, false, 0, false);
			manager.Service<RankingService>().QueryWithRankAsync(default(string), default(int[]), false, false, rsp => { });
			manager.Service<RankingService>().QueryWithRank(default(string), default(int[]), false, false);
			manager.Service<RankingService>().QueryWithMemberAsync(default(string), default(string[]), false, false, rsp => { });
			manager.Service<RankingService>().QueryWithMember(default(string), default(string[]), false, false);
			// QueryRankList is the only call here with 0u literals, after a string; the u suffix
			// types them as unsigned.
			manager.Service<RankingService>().QueryRankListAsync(default(string), 0u, 0u, rsp => { });
			manager.Service<RankingService>().QueryRankList(default(string), 0u, 0u);
			manager.Service<RankingService>().TruncateAsync(default(TruncateArgs.ClearType), rsp => { });
			manager.Service<RankingService>().Truncate(default(TruncateArgs.ClearType));
			// Red packet calls. GetRedPacketPage takes two ints, a string and three bools.
			// LatestRedPacket takes an int and a string.
			manager.Service<RedPacketService>().GetRedPacketPageAsync(0, 0, default(string), false, false, false, rsp => { });
			manager.Service<RedPacketService>().GetRedPacketPage(0, 0, default(string), false, false, false);
			manager.Service<RedPacketService>().LatestRedPacketAsync(0, default(string), rsp => { });
			manager.Service<RedPacketService>().LatestRedPacket(0, default(string));
			// GetRedPacket takes a long; GetRecvRecordPage a long and two ints.
			manager.Service<RedPacketService>().GetRedPacketAsync(0L, rsp => { });
			manager.Service<RedPacketService>().GetRedPacket(0L);
			manager.Service<RedPacketService>().GetRecvRecordPageAsync(0L, 0, 0, rsp => { });
			manager.Service<RedPacketService>().GetRecvRecordPage(0L, 0, 0);
			// SendRedPacket takes a long, a RedPacketType, a string, four ints, a string, a
			// RedPacketData array and a string. RecvRedPacket takes a long and a string.
			manager.Service<RedPacketService>().SendRedPacketAsync(0L, default(RedPacketType), default(string), 0, 0, 0, 0, default(string), default(RedPacketData[]), default(string), rsp => { });
			manager.Service<RedPacketService>().SendRedPacket(0L, default(RedPacketType), default(string), 0, 0, 0, 0, default(string), default(RedPacketData[]), default(string));
			manager.Service<RedPacketService>().RecvRedPacketAsync(0L, default(string), rsp => { });
			manager.Service<RedPacketService>().RecvRedPacket(0L, default(string));
			// GetUUID has no arguments, so its asynchronous form takes only the callback.
			manager.Service<SnowflakeService>().GetUUIDAsync(rsp => { });
			manager.Service<SnowflakeService>().GetUUID();
			// WordFilter takes a Filter, a string, a bool and four separate SDK parameter objects,
			// all passed as default.
			manager.Service<WordFilterService>().WordFilterAsync(default(Filter), default(string), false, default(TssSdkParams), default(ShumeiSdkParams), default(BytedanceSdkParams), default(NetEaseSdkParams), rsp => { });
			manager.Service<WordFilterService>().WordFilter(default(Filter), default(string), false, default(TssSdkParams), default(ShumeiSdkParams), default(BytedanceSdkParams), default(NetEaseSdkParams));
			// ReloadFilter has no arguments and closes the list.
			manager.Service<WordFilterService>().ReloadFilterAsync(rsp => { });
			manager.Service<WordFilterService>().ReloadFilter();
		}
	}
}
