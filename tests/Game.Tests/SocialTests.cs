using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Shared;
using Xunit;

namespace Game.Tests
{
    public class SocialTests
    {
        // The body as PersistentScene.RequestToServer builds it (see ServerTests); the reply read
        // with the client's own deserializer.
        internal static TResponse Post<TRequest, TResponse>(int port, TRequest request, string loginId)
        {
            Dictionary<string, object> fields = JsonDeserializer.EncodeJsonObject(request);
            long timeMs = GameServer.Server.NowMs;
            fields["L"] = loginId;
            fields["R"] = timeMs.ToString();
            string form = string.Concat(fields.Select(p => "&" + p.Key + "=" + WebSocketSharp.Net.HttpUtility.UrlEncode(p.Value.ToString())));
            using (var client = new HttpClient())
            {
                var body = new ByteArrayContent(new XorCipher().EncodeBytes(form, timeMs));
                string url = "http://127.0.0.1:" + port + "/CardRPGServer/" + JsonDeserializer.GetServiceName<TRequest>();
                TResponse response;
                Assert.True(JsonDeserializer.ParseJsonObject(client.PostAsync(url, body).Result.Content.ReadAsStringAsync().Result, out response));
                return response;
            }
        }

        internal static GameServer.Server StartServer(out int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new GameServer.Server();
            server.Start(port);
            return server;
        }

        // One account asks another to be friends and sends it a message; the other sees the
        // request, accepts it, and both lists then hold each other and the message.
        [Fact]
        public void FriendRequestAndMessageReachTheOtherAccount()
        {
            int port;
            GameServer.Server server = StartServer(out port);
            try
            {
                Post<Shared.RegisterAccount.Request, Shared.RegisterAccount.Response>(port, new Shared.RegisterAccount.Request(), "30001");
                Post<Shared.RegisterAccount.Request, Shared.RegisterAccount.Response>(port, new Shared.RegisterAccount.Request(), "30002");
                Assert.Equal("30002", Post<Shared.FriendRequest.Request, Shared.FriendRequest.Response>(port, new Shared.FriendRequest.Request { RequestId = "30002" }, "30001").FriendInfo.LoginId);
                Post<Shared.MessageSend.Request, Shared.MessageSend.Response>(port, new Shared.MessageSend.Request { TargetLoginId = "30002", Message = "hello" }, "30001");

                var received = Post<Shared.FriendRequestList.Request, Shared.FriendRequestList.Response>(port, new Shared.FriendRequestList.Request { Type = Shared.FriendRequestList.RequestType.Receive }, "30002");
                Assert.Equal("30001", received.FriendRequestInfoList.Single().LoginId);
                var accepted = Post<Shared.FriendAccept.Request, Shared.FriendAccept.Response>(port, new Shared.FriendAccept.Request { FriendId = "30001" }, "30002");
                Assert.Equal(Shared.BaseSocketItem.BaseErrorCode.Success, accepted.BaseErrorCode);

                Assert.Equal("30002", Post<Shared.FriendList.Request, Shared.FriendList.Response>(port, new Shared.FriendList.Request(), "30001").FriendInfos.Single().LoginId);
                var message = Post<Shared.MessageList.Request, Shared.MessageList.Response>(port, new Shared.MessageList.Request(), "30002").MessageDatas.Single();
                Assert.Equal("hello", message.Message);
                Assert.Equal("30001", message.SenderId);
                Assert.False(message.IsRead());

                // Asking again once friends is refused with its own message.
                var again = Post<Shared.FriendRequest.Request, Shared.FriendRequest.Response>(port, new Shared.FriendRequest.Request { RequestId = "30002" }, "30001");
                Assert.Equal(Shared.BaseSocketItem.ErrorMessageKey.FRIEND_REQUEST_ALREADY_FRIEND.ToString(), again.MessageKey);
            }
            finally
            {
                server.Stop();
            }
        }

        // A used item's count drops on the server and in the reply.
        [Fact]
        public void UsedItemCountDrops()
        {
            int port;
            GameServer.Server server = StartServer(out port);
            try
            {
                Post<Shared.RegisterAccount.Request, Shared.RegisterAccount.Response>(port, new Shared.RegisterAccount.Request(), "30003");
                server.Accounts["30003"].Items.Add(new Shared.DataClass.UserItemData { Number = 1, Stack = 2 });
                var used = Post<Shared.ItemUse.Request, Shared.ItemUse.Response>(port, new Shared.ItemUse.Request { ItemNumber = 1 }, "30003");
                Assert.Equal(1, used.Stack);
                Assert.Equal(1, Post<Shared.ItemList.Request, Shared.ItemList.Response>(port, new Shared.ItemList.Request(), "30003").ItemDatas.Single().Stack);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
