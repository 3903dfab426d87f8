using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The program as `dotnet run --project start` joins it, with the server stand-in in process on a
    // free port and the shipped Resources naming that port; Dispose leaves the engine as it found it.
    // beforeBoot, if given, runs just before the boot (accounts the server holds, the platform).
    // Each is a first install (an empty save folder); unless firstInstall is false, a FirstInstallPlayer
    // answers what a first install asks on the Update screen.
    public sealed class StartedGame : IDisposable
    {
        public readonly GameServer.Server Server = new GameServer.Server();
        readonly string _root;
        readonly string _shipped;

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public StartedGame(Action<GameServer.Server> beforeBoot = null, bool firstInstall = true)
        {
            int port = FreePort();
            Server.Start(port);
            _root = Path.Combine(Path.GetTempPath(), "start-test-" + port);
            // The engine stand-in keeps PlayerPrefs for the process; an empty save folder holds none.
            Application.persistentDataPath = Path.Combine(_root, "save");
            PlayerPrefs.DeleteAll();
            Start.Host.Setup(Path.Combine(_root, "save"), "http://127.0.0.1:" + port + "/CardRPGServer/");
            _shipped = Resources.RootPath;
            string resources = Path.Combine(_root, "Resources");
            foreach (string file in Directory.GetFiles(_shipped, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(resources, Path.GetRelativePath(_shipped, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.WriteAllText(copy, File.ReadAllText(file).Replace("127.0.0.1:10000", "127.0.0.1:" + port));
            }
            Resources.RootPath = resources;
            PersistentScene.Static = null;
            beforeBoot?.Invoke(Server);
            Start.Host.Boot();
            if (firstInstall)
            {
                // On the boot scene's object, which outlasts the scene moves.
                GameObject.Find("Persistent").AddComponent<FirstInstallPlayer>();
            }
        }

        // A player on a first install's Title and Update screens, until the login screen: skips the
        // title's logos (a tap each), declines the voice pack when the popup asks (the option screen
        // fetches it later), and lets the game's own AutoTutorial play through the opening tutorial that
        // the download brings.
        class FirstInstallPlayer : MonoBehaviour
        {
            void Update()
            {
                TitleScene title = FindObjectOfType<TitleScene>();
                if (title != null)
                {
                    UICamera.Tap(title.TouchSkip);
                }
                UpdateScene update = FindObjectOfType<UpdateScene>();
                if (update != null && update.VoiceDownloadObjects.Root.activeSelf)
                {
                    UICamera.Tap(update.VoiceDownloadObjects.CancelButton);
                }
                if (PersistentScene.Static != null)
                {
                    PersistentScene.Static.AutoTutorial = update != null;
                }
                if (Application.loadedLevelName == "LandscapeLogin")
                {
                    Destroy(this);
                }
            }
        }

        public void Dispose()
        {
            Server.Stop();
            Clear();
            Resources.RootPath = _shipped;
            Directory.Delete(_root, true);
        }

        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            for (float waited = 0f; waited < seconds && !condition(); waited += 0.05f)
            {
                Start.Host.Wait(0.05f);
            }
            return condition();
        }

        public static bool ShowsText(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<UILabel>().Any(label => label.text == text);
        }

        // What a new player closes at Home after the daily check: the first-card offer (its card list
        // over the bonus panel), which holds back the daily bonus, then the daily bonus panel (a tap,
        // once its stamp is shown).
        public static void CloseNewPlayerBonusPopups()
        {
            ComebackBonusComponent offer = null;
            Assert.True(RunUntil(() => (offer = UnityEngine.Object.FindObjectOfType<ComebackBonusComponent>()) != null && offer.RootPanel.activeSelf, 20f));
            UICamera.Tap(offer.BonusCardListComponent.ButtonClose);
            UICamera.Tap(offer.BonusCloseButton);
            LoginBonusComponent daily = null;
            Assert.True(RunUntil(() => (daily = UnityEngine.Object.FindObjectOfType<LoginBonusComponent>()) != null && daily.LoginBonusStamp.activeSelf, 5f));
            UICamera.Tap(daily.RootPanel);
        }

        // A server account logged in through LoginScene (where the SDK's reply ends on a device); a new
        // account's lobby tutorial is played through by the game's own AutoTutorial, and the tables the
        // screens read go on loading in the background until they are in.
        public static void LogInPastLobbyTutorial(string loginId)
        {
            LoginScene.ProcessLogin(loginId, string.Empty, Shared.Login.Publisher.Nortator, null);
            PersistentScene.Static.AutoTutorial = true;
            Assert.True(RunUntil(() => PersistentScene.Static.AccountInfo.LoginId == loginId && PersistentScene.Static.ItemDataManager.Loaded
                && PersistentScene.Static.CraftQRareDataManager.Loaded && Application.loadedLevelName == "LandscapeBasic"
                && !PersistentScene.Static.TutorialProcessor.IsInTutorial && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 40f), Application.loadedLevelName);
            PersistentScene.Static.AutoTutorial = false;
        }

        // One typed line, as the start reads it; what it prints.
        public static string Say(string line)
        {
            var output = new StringWriter();
            Start.Host.Execute(line, output);
            return output.ToString();
        }

        // The game launched again on the same save: the running one gone, the boot scene anew.
        public static void Relaunch()
        {
            Clear();
            Start.Host.Boot();
        }

        // The running game gone: every root object, and the boot scene's static.
        static void Clear()
        {
            foreach (GameObject g in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
            {
                if (g != null && g.transform.parent == null)
                {
                    UnityEngine.Object.DestroyImmediate(g);
                }
            }
            PersistentScene.Static = null;
        }
    }

    public class StartTests
    {
        // A typed tap, again each second until what it brings shows (a tap while a line is still being
        // written out shows the whole line first).
        static void TapUntil(string line, Func<bool> shown)
        {
            for (int tap = 0; tap < 5 && !shown(); tap++)
            {
                StartedGame.Say(line);
                StartedGame.RunUntil(shown, 1f);
            }
            Assert.True(shown(), line);
        }

        // The README's typed session: a first install (the logos skipped, the voice pack declined in the
        // popup that asks, the opening tutorial played while the patch downloads), the login scene's
        // register button, an empty id refused with the scene's own message, then a new id registered
        // and logged in.
        [Fact]
        public void NewPlayerSkipsTheLogoRegistersWithTypedLinesAndReachesHome()
        {
            using (var game = new StartedGame(firstInstall: false))
            {
                // Each logo shows for 2.5 s unless skipped; a tap skips the one showing.
                TitleScene title = null;
                Assert.True(StartedGame.RunUntil(() => (title = UnityEngine.Object.FindObjectOfType<TitleScene>()) != null, 2f));
                GameObject[] logos = title.JpnLogoObject;
                for (int i = 0; i < logos.Length; i++)
                {
                    // A logo shows once the one before it is hidden.
                    Assert.True(StartedGame.RunUntil(() => i == 0 || !logos[i - 1].activeSelf, 2f));
                    StartedGame.Say("tap TouchSkip");
                }
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "Update", 1f), Application.loadedLevelName);
                UpdateScene update = UnityEngine.Object.FindObjectOfType<UpdateScene>();
                Assert.True(StartedGame.RunUntil(() => update.VoiceDownloadObjects.Root.activeSelf, 20f));
                StartedGame.Say("tap CancelButton");
                Assert.True(StartedGame.RunUntil(() => StartedGame.ShowsText("Long ago the cards held the world together."), 10f));
                TapUntil("tap WholeScreenClickHandler", () => StartedGame.ShowsText("Welcome, summoner."));
                // The focus step waits for a tap on the focus area.
                TapUntil("tap WholeScreenClickHandler", () => GameObject.Find("FocusMaskRect") != null);
                TapUntil("tap FocusMaskRect", () => StartedGame.ShowsText("Your journey begins."));
                TapUntil("tap WholeScreenClickHandler", () => !PersistentScene.Static.TutorialProcessor.IsInOpeningTutorial);
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 20f), Application.loadedLevelName);
                Assert.Equal(string.Empty, StartedGame.Say("tap RegisterButton"));
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeRegisterAccount", 10f));

                StartedGame.Say("tap LandscapeRegisterAccount/ConfirmButton");
                Assert.True(StartedGame.RunUntil(() => StartedGame.Say("screen").Contains("아이디가 존재하지 않습니다"), 2f));
                Assert.Empty(game.Server.Accounts);

                StartedGame.Say("tap OkButton");
                StartedGame.Say("type LoginIdInput 10001");
                StartedGame.Say("tap LandscapeRegisterAccount/ConfirmButton");
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandScapeNickName", 20f), Application.loadedLevelName);
                StartedGame.Say("type NickNameInput Alice");
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeBasic", 20f), Application.loadedLevelName);
                Assert.True(StartedGame.RunUntil(() => StartedGame.Say("screen").Contains("CardCountLabel: 3"), 5f));
                Assert.Equal(3, game.Server.Accounts["10001"].Cards.Count);
            }
        }

        // A new player takes the second card the first-card panel offers, by typed paths: the rows'
        // path runs through `UI Root` (a name with a space) and #2 picks the second row's info button.
        [Fact]
        public void NewPlayerTakesTheSecondOfferedCardByItsRowsPath()
        {
            using (var game = new StartedGame(server => server.Accounts["10002"] = GameServer.Account.Create("10002")))
            {
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f));
                StartedGame.LogInPastLobbyTutorial("10002");
                ComebackBonusComponent offer = null;
                Assert.True(StartedGame.RunUntil(() => (offer = UnityEngine.Object.FindObjectOfType<ComebackBonusComponent>()) != null && offer.RootPanel.activeSelf, 20f));
                Assert.Equal(string.Empty, StartedGame.Say("tap UI Root/Anchor/ComebackBonusPanel(Clone)/BonusCardListComponent/Grid/Template(Clone)/ButtonInfo/ButtonEnable #2"));
                StartedGame.Say("tap BonusCardInfoComponent/ButtonConfirm/ButtonEnable");
                Start.Host.Wait(0.2f);
                StartedGame.Say("tap OkButton");
                GameServer.Account account = game.Server.Accounts["10002"];
                Assert.True(StartedGame.RunUntil(() => account.NewUserCardReceived, 5f));
                Assert.Contains("" + GameServer.Tables.Cards().ElementAt(1).Number, account.Mails.Last().AddedInfo);
            }
        }

        // The first install's patch is kept (Documents/asset.xml records it), so a second start has
        // nothing to fetch: no voice popup to answer (this boot's player is gone), straight to login.
        [Fact]
        public void SecondStartHasNothingToFetchAndGoesStraightToLogin()
        {
            using (var game = new StartedGame())
            {
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 40f), Application.loadedLevelName);
                Assert.True(File.Exists(UpdateScene.GetAssetDownloadPath() + "asset.xml"));
                StartedGame.Relaunch();
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "Update", 10f), Application.loadedLevelName);
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 20f), Application.loadedLevelName);
            }
        }

        // The voice pack the first install declined, from the option screen by typed lines: the asset
        // host's list and each file it names saved under Sound, the progress at 100 %; then deleted.
        [Fact]
        public void VoicePackDownloadsFromTheOptionScreenAndIsDeleted()
        {
            using (var game = new StartedGame(server => server.Accounts["30001"] = GameServer.Account.Create("30001")))
            {
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 40f), Application.loadedLevelName);
                StartedGame.LogInPastLobbyTutorial("30001");
                StartedGame.Say("tap BaseMenuButton");
                StartedGame.Say("tap OptionButton");
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeOption" && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 10f));
                string voice = PersistentScene.GetAssetbundlePath("/Sound/adv_Lvup01_M.qu");

                StartedGame.Say("tap SoundDownButton");
                Assert.True(StartedGame.RunUntil(() => StartedGame.ShowsText("100.0 %"), 10f));
                Assert.True(File.Exists(voice));
                Assert.Equal(3, File.ReadAllLines(PersistentScene.GetAssetbundlePath("/VoiceFilesDownloaded.txt")).Length);

                StartedGame.Say("tap LandscapeOption/DeleteVoiceButton/ButtonEnable");
                PopupMessageComponent.PopupPanelContainer confirm = PersistentScene.Static.GeneralPopupComponent.MessagePopup;
                Assert.True(StartedGame.RunUntil(() => confirm.Root.activeInHierarchy, 5f));
                // Its OK, once the player has read it (typed, `tap OkButton` reaches the first OK of the
                // popup panel's kinds, which may be another kind's).
                Start.Host.Wait(0.5f);
                UICamera.Tap(confirm.OkButton);
                Assert.True(StartedGame.RunUntil(() => !File.Exists(voice), 5f));
            }
        }
    }
}
