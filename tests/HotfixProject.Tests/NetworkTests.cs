/*
 * Checks the hotfix network calls against GameServer, where Handle registers one handler per
 * request type; the handler builds the reply and may set the NetHead. A handler runs as soon as
 * the call is made, while the callback gets the header and typed reply only on the next
 * Frames.Run. ServiceNetworkManager's Service.Sent records each sent request with its toast flag.
 */
using System.Collections.Generic;
using EvdeRex.Phobos;
using HotfixProject;
using purchase;
using QuaviNor;
using UnityEngine;
using Xunit;

namespace HotfixTests
{
    public class NetworkTests
    {
        [Fact]
        public void ARequestReachesTheServerAndItsTypedReplyComesOnTheNextFrame()
        {
            string received = null;
            var made = new CallbackUpdateNotice();
            // The handler records the notice, so the test can see that it ran during the call
            // itself.
            GameServer.Handle<PlayerRequestUpdateNotice>((req, head) => { received = req.notice; return made; });
            NetHead header = null;
            CallbackUpdateNotice reply = null;

            HotfixNetWorkManager.UpdateNoticeAsync(new PlayerRequestUpdateNotice { notice = "Train at nine" }, (h, r) => { header = h; reply = r; });
            Assert.Equal("Train at nine", received);
            // No callback has run yet, because replies wait for a frame.
            Assert.Null(header);
            Frames.Run();

            Assert.Equal(0, header.Errno);
            Assert.Same(made, reply);
        }

        [Fact]
        public void TheKeepOneInstanceOverloadPassesTheCallersFlag()
        {
            // Two player ids make isFull true, so the reply, which only the first call's callback
            // writes, must read true.
            GameServer.Handle<PlayerRequestHandleJoinClub>((req, head) => new CallbackHandleJoinClub { isFull = req.playerId.Count > 1 });
            var sent = ServiceNetworkManager.Instance.Service.Sent;
            CallbackHandleJoinClub reply = null;

            // The leading bool is passed through as the sent request's isNeedToast.
            HotfixNetWorkManager.HandleJoinClubAsync(false, new PlayerRequestHandleJoinClub { playerId = new List<string> { "u1", "u2" }, result = true }, (h, r) => reply = r);
            Assert.False(sent[sent.Count - 1].isNeedToast);
            HotfixNetWorkManager.HandleJoinClubAsync(true, new PlayerRequestHandleJoinClub { playerId = new List<string> { "u3" } }, (h, r) => { });
            Assert.True(sent[sent.Count - 1].isNeedToast);
            Frames.Run();

            Assert.True(reply.isFull);
        }

        [Fact]
        public void AServerErrorReachesTheCallbackUnchangedAndANullCallbackStillSends()
        {
            var slots = new List<int>();
            // The handler sets an error on the header and returns no reply; reply starts non-null,
            // so the null check proves the callback overwrote it.
            GameServer.Handle<PlayerRequestResonanceCrystalClearSlotCd>((req, head) =>
            {
                slots.Add(req.slot);
                head.Errno = 12;
                head.Error = "not enough diamonds";
                return null;
            });
            NetHead header = null;
            CallbackResonanceCrystalClearSlotCd reply = new CallbackResonanceCrystalClearSlotCd();

            HotfixNetWorkManager.ResonanceCrystalClearSlotCdAsync(new PlayerRequestResonanceCrystalClearSlotCd { slot = 2 }, (h, r) => { header = h; reply = r; });
            // A null callback still sends: the handler sees slot 3 after slot 2.
            HotfixNetWorkManager.ResonanceCrystalClearSlotCdAsync(new PlayerRequestResonanceCrystalClearSlotCd { slot = 3 }, null);
            Frames.Run();

            Assert.Equal(12, header.Errno);
            Assert.Equal("not enough diamonds", header.Error);
            Assert.Null(reply);
            Assert.Equal(new List<int> { 2, 3 }, slots);
        }
    }
}
