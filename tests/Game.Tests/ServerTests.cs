using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ServerTests
    {
        [Fact]
        public void RegisterThenLoginThroughRequestToServerReturnsTheAccountTheServerHolds()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new GameServer.Server();
            server.Start(port);
            string save = Path.Combine(Path.GetTempPath(), "server-test-" + port);
            try
            {
                string serverHost = "http://127.0.0.1:" + port + "/CardRPGServer/";
                Start.Host.Setup(save, serverHost);
                // The hub without its Start (no move to Title): only its request path is used.
                var scene = new GameObject("Persistent").AddComponent<PersistentScene>();
                scene.enabled = false;
                PersistentScene.Static = null;
                scene.Init();
                PersistentScene.CurrentServerRequestUrl = PersistentScene.CurrentSslRequestUrl = serverHost;

                Shared.RegisterAccount.Response registered = null, again = null;
                PersistentScene.RequestToServer(new Shared.RegisterAccount.Request { LoginId = "10001" }, r => registered = r, r => registered = r);
                Assert.True(RunUntil(() => registered != null));
                PersistentScene.RequestToServer(new Shared.RegisterAccount.Request { LoginId = "10001" }, r => again = r, r => again = r, PersistentScene.RequestToServerArgs.HideErrorPanel);
                Assert.True(RunUntil(() => again != null));
                Assert.Equal(Shared.BaseSocketItem.BaseErrorCode.Success, registered.BaseErrorCode);
                Assert.Equal(Shared.BaseSocketItem.BaseErrorCode.Fail, again.BaseErrorCode);

                Shared.Login.Response login = null;
                var request = new Shared.Login.Request { LoginId = "10001", Password = "", Publisher = Shared.Login.Publisher.Nortator };
                PersistentScene.RequestToServer<Shared.Login.Request, Shared.Login.Response>(request, r => login = r, r => login = r);
                Assert.True(RunUntil(() => login != null));
                GameServer.Account held = server.Accounts["10001"];
                Assert.Equal(Shared.BaseSocketItem.BaseErrorCode.Success, login.BaseErrorCode);
                Assert.Equal("10001", login.AccountInfo.LoginId);
                Assert.Equal(held.SessionId, login.SessionId);
                Assert.NotEmpty(login.CardInfos);
                Assert.Equal(held.Cards.Select(c => c.CardNumber), login.CardInfos.Select(c => c.CardNumber));
            }
            finally
            {
                server.Stop();
                // The engine as it was: no objects, no hub.
                foreach (GameObject g in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
                {
                    if (g != null && g.transform.parent == null)
                    {
                        UnityEngine.Object.DestroyImmediate(g);
                    }
                }
                PersistentScene.Static = null;
                // The Config read here (its port is not this server's) is not the one a later boot reads.
                UnityEngine.Object.DestroyImmediate(Resources.Load("Config"));
                Directory.Delete(save, true);
            }
        }

        static bool RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                Start.Host.Wait(0.05f);
            }
            return done();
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
