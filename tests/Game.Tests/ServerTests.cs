using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Shared;
using Xunit;

namespace Game.Tests
{
    public class ServerTests
    {
        // The body as PersistentScene.RequestToServer builds it: the request's short-key fields plus
        // the session's L and R, as "&key=value" pairs, ciphered with the time.
        static string Post<TRequest>(int port, TRequest request, string loginId)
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
                return client.PostAsync(url, body).Result.Content.ReadAsStringAsync().Result;
            }
        }

        [Fact]
        public void RegisterThenLoginReturnsTheAccountTheServerHolds()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new GameServer.Server();
            server.Start(port);
            try
            {
                Shared.RegisterAccount.Response registered, again;
                JsonDeserializer_Shared_RegisterAccount_Response.ParseJsonObject(Post(port, new Shared.RegisterAccount.Request(), "10001"), out registered);
                JsonDeserializer_Shared_RegisterAccount_Response.ParseJsonObject(Post(port, new Shared.RegisterAccount.Request(), "10001"), out again);
                Assert.Equal(Shared.BaseSocketItem.BaseErrorCode.Success, registered.BaseErrorCode);
                Assert.Equal(Shared.BaseSocketItem.BaseErrorCode.Fail, again.BaseErrorCode);

                Shared.Login.Response login;
                var request = new Shared.Login.Request { Password = "", Publisher = Shared.Login.Publisher.Nortator };
                Assert.True(JsonDeserializer_Shared_Login_Response.ParseJsonObject(Post(port, request, "10001"), out login));
                GameServer.Account held = server.Accounts["10001"];
                Assert.Equal(Shared.BaseSocketItem.BaseErrorCode.Success, login.BaseErrorCode);
                Assert.Equal("10001", login.AccountInfo.LoginId);
                Assert.Equal(held.SessionId, login.SessionId);
                Assert.Equal(held.Cards.Select(c => c.CardNumber), login.CardInfos.Select(c => c.CardNumber));
                Assert.NotEmpty(login.CardInfos);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void CipherIsReversedWithTheKeyItCarries()
        {
            const string form = "&L=10001&R=1718000000000&NickName=%ED%85%8C";
            byte[] body = new XorCipher().EncodeBytes(form, 1718000000000L);
            Assert.NotEqual(System.Text.Encoding.UTF8.GetBytes(form), body.Skip(8));
            Assert.Equal(form, new XorCipher().DecodeBytes(body));
        }
    }
}
