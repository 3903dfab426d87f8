using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        // Runs the game's frames until the condition holds (or the time is up).
        static bool RunUntil(Func<bool> condition, float seconds)
        {
            for (float waited = 0f; waited < seconds && !condition(); waited += 0.05f)
            {
                Start.Host.Wait(0.05f);
            }
            return condition();
        }

        static bool ShowsText(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<UILabel>().Any(label => label.text == text);
        }

        [Fact]
        public void NewPlayerRegistersLogsInAndReachesHome()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new GameServer.Server();
            server.Start(port);
            string root = Path.Combine(Path.GetTempPath(), "start-test-" + port);
            string shipped = null;
            try
            {
                string serverHost = "http://127.0.0.1:" + port + "/CardRPGServer/";
                Start.Host.Setup(Path.Combine(root, "save"), serverHost);
                // The shipped Resources, with the Config naming this test's server port.
                shipped = Resources.RootPath;
                string resources = Path.Combine(root, "Resources");
                foreach (string file in Directory.GetFiles(Resources.RootPath, "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(resources, Path.GetRelativePath(Resources.RootPath, file));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.WriteAllText(copy, File.ReadAllText(file).Replace("127.0.0.1:10000", "127.0.0.1:" + port));
                }
                Resources.RootPath = resources;
                Start.Host.Boot();

                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f), "reached " + Application.loadedLevelName);
                // The login scene's register button (a button message in the scene file).
                GameObject.Find("LandscapeLogin").SendMessage("OnClickRegisterButton");
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeRegisterAccount", 10f));

                // An empty id is refused with the scene's own message, and nothing is sent.
                UICamera.Tap(GameObject.Find("LandscapeRegisterAccount/ConfirmButton"));
                Assert.True(RunUntil(() => ShowsText("아이디가 존재하지 않습니다"), 2f));
                Assert.Empty(server.Accounts);

                GameObject.Find("LandscapeRegisterAccount/LoginIdInput").GetComponent<UIInput>().text = "10001";
                UICamera.Tap(GameObject.Find("LandscapeRegisterAccount/ConfirmButton"));
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic", 20f), "reached " + Application.loadedLevelName);
                Assert.True(server.Accounts.ContainsKey("10001"));
            }
            finally
            {
                server.Stop();
                // The game leaves the engine as it found it: no objects, the shipped Resources.
                foreach (GameObject g in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
                {
                    if (g != null && g.transform.parent == null)
                    {
                        UnityEngine.Object.DestroyImmediate(g);
                    }
                }
                Resources.RootPath = shipped ?? Resources.RootPath;
                Directory.Delete(root, true);
            }
        }
    }
}
