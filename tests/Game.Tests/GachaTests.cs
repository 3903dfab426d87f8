using System.Linq;
using Shared;
using Xunit;

namespace Game.Tests
{
    public class GachaTests
    {
        // A friend-point draw charges the points and adds a card of the shipped table to the
        // account; with no points left the draw is refused with its own message.
        [Fact]
        public void DrawAddsCardsFromTheTableAndChargesFriendPoints()
        {
            int port;
            GameServer.Server server = SocialTests.StartServer(out port);
            try
            {
                SocialTests.Post<Shared.RegisterAccount.Request, Shared.RegisterAccount.Response>(port, new Shared.RegisterAccount.Request(), "31001");
                GameServer.Account account = server.Accounts["31001"];
                account.Info.Fp = GameServer.GachaHandlers.FriendshipFpCost;
                int before = account.Cards.Count;

                var drawn = SocialTests.Post<Shared.Gacha.Request, Shared.Gacha.Response>(port, new Shared.Gacha.Request { Type = Shared.Gacha.GachaType.FriendShip }, "31001");
                Shared.DataClass.UserCardInfo card = drawn.UserRewardInfo.AddedCardInfos.Single();
                Assert.Contains(GameServer.Tables.Cards(), c => c.Number == card.CardNumber);
                Assert.Equal(before + 1, account.Cards.Count);
                Assert.Equal(0, drawn.Fp);

                var refused = SocialTests.Post<Shared.Gacha.Request, Shared.Gacha.Response>(port, new Shared.Gacha.Request { Type = Shared.Gacha.GachaType.FriendShip }, "31001");
                Assert.Equal(Shared.BaseSocketItem.ErrorMessageKey.GACHA_NOT_ENOUGH_FP.ToString(), refused.MessageKey);
                Assert.Equal(before + 1, account.Cards.Count);
            }
            finally
            {
                server.Stop();
            }
        }
            // A second account joins the room the first created and, logged in on the room's socket,
        // receives the owner's room event as a GachaRoomLog frame.
        [Fact]
        public void JoinedAccountSeesTheOwnersRoomEventOverTheSocket()
        {
            int port, socketPort;
            GameServer.Server server = SocialTests.StartServer(out port);
            SocialTests.StartServer(out socketPort).Stop();
            server.WebSocketPort = socketPort;
            try
            {
                SocialTests.Post<Shared.RegisterAccount.Request, Shared.RegisterAccount.Response>(port, new Shared.RegisterAccount.Request(), "31002");
                SocialTests.Post<Shared.RegisterAccount.Request, Shared.RegisterAccount.Response>(port, new Shared.RegisterAccount.Request(), "31003");
                server.Accounts["31002"].Info.Cash = 1000;
                var created = SocialTests.Post<Shared.GachaRoom.Create.Request, Shared.GachaRoom.Create.Response>(port, new Shared.GachaRoom.Create.Request(), "31002");
                Assert.Equal(11, created.GachaResponse.UserRewardInfo.AddedCardInfos.Length);
                Assert.Equal("31003", SocialTests.Post<Shared.GachaRoom.Join.Request, Shared.GachaRoom.Join.Response>(port, new Shared.GachaRoom.Join.Request { OwnerId = "31002" }, "31003").GachaRoomInfo.ObserverIds.Single());
                string host = SocialTests.Post<Shared.GachaRoom.QueryHost.Request, Shared.GachaRoom.QueryHost.Response>(port, new Shared.GachaRoom.QueryHost.Request { OwnerId = "31002" }, "31003").Host;

                var frames = new System.Collections.Concurrent.BlockingCollection<Shared.WebSocket.WebPacketData>();
                using (var socket = new WebSocketSharp.WebSocket("ws://" + new System.Uri(host).Host + ":" + socketPort))
                {
                    socket.OnMessage += (o, e) =>
                    {
                        Shared.WebSocket.WebPacketData packet;
                        JsonDeserializer.ParseJsonObject(e.Data, out packet);
                        frames.Add(packet);
                    };
                    socket.Connect();
                    var login = new Shared.WebSocket.WebPacketData { Type = typeof(Shared.WebSocket.Login).ToString(), Value = JsonDeserializer.EncodeJsonString(new Shared.WebSocket.Login { LoginId = "31003" }) };
                    socket.Send(JsonDeserializer.EncodeJsonString(login));
                    Shared.WebSocket.WebPacketData frame;
                    Assert.True(frames.TryTake(out frame, 15000));
                    Assert.Equal(typeof(Shared.WebSocket.LoginRes).ToString(), frame.Type);

                    SocialTests.Post<Shared.GachaRoom.SendEvent.Request, Shared.GachaRoom.SendEvent.Response>(port, new Shared.GachaRoom.SendEvent.Request { OwnerId = "31002", GachaActionType = GachaActionType.Start }, "31002");
                    Assert.True(frames.TryTake(out frame, 15000));
                    Assert.Equal("GachaRoomLog", frame.Type);
                    GachaRoomLog log;
                    Assert.True(JsonDeserializer.ParseJsonObject(frame.Value, out log, true));
                    Assert.Equal(1, log.Index);
                    Assert.Equal("31002", log.ActionLog.SenderId);
                }
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
