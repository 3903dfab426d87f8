using System;
using System.Linq;
using Shared.DataClass;
using UnityEngine;
using Xunit;
using static Game.Tests.StartedGame;

namespace Game.Tests
{
    /// <summary>
    /// The game as the start joins it, the server stand-in in this process (its room socket on a
    /// port of its own); each test logs its accounts in through LoginScene and opens the gacha from
    /// the scene move the home menu makes.
    /// </summary>
    public class GachaGame : IDisposable
    {
        readonly StartedGame _started = new StartedGame(server => server.WebSocketPort = FreePort());

        public GameServer.Server Server { get { return _started.Server; } }

        public GachaGame()
        {
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 20f));
        }

        /// <summary>A new account logged in through LoginScene, past the lobby tutorial, on the gacha screen (or through Home's alert of a friend's room).</summary>
        public GameServer.Account ToGacha(string loginId, Action<GameServer.Account> setup = null, bool byRoomAlert = false)
        {
            GameServer.Account account = GameServer.Account.Create(loginId);
            Server.Accounts[loginId] = account;
            if (setup != null)
            {
                setup(account);
            }
            LogInPastLobbyTutorial(loginId);
            Start.Host.Wait(1);
            if (byRoomAlert)
            {
                Assert.Contains("GachaFriendNameLabel: Player50002", Say("screen"));
                Assert.Equal(string.Empty, Say("tap GachaRoomAlertObject"));
            }
            else
            {
                PersistentScene.Static.SceneMoveManager.MoveScene(Shared.SceneType.LandscapeGacha);
            }
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<GachaScene>() != null && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 20f));
            Start.Host.Wait(1);
            return account;
        }

        public void Dispose()
        {
            _started.Dispose();
        }
    }

    [CollectionDefinition("Gacha", DisableParallelization = true)]
    public class GachaCollection : ICollectionFixture<GachaGame>
    {
    }

    [Collection("Gacha")]
    public class GachaTests
    {
        private readonly GachaGame _game;

        public GachaTests(GachaGame game)
        {
            _game = game;
        }

        private static PersistentScene Game { get { return PersistentScene.Static; } }

        private static void Tap(GameObject button, float seconds = 1)
        {
            UICamera.Tap(button);
            Start.Host.Wait(seconds);
        }

        private static void Confirm()
        {
            Tap(Game.GeneralPopupComponent.MessagePopup.OkButton, 2);
        }

        [Fact]
        public void FriendPointDrawAddsItsCardToTheCardList()
        {
            GameServer.Account account = _game.ToGacha("50001", a => a.Info.Fp = 10);
            int before = Game.UserCardInfoList.GetInfoCount();
            Tap(UnityEngine.Object.FindObjectOfType<GachaScene>().GachaGameObjects.NormalButton);
            Confirm();

            Assert.Equal(before + 1, Game.UserCardInfoList.GetInfoCount());
            UserCardInfo drawn = account.Cards.Last();
            Assert.Equal(drawn.CardNumber, Game.UserCardInfoList.GetInfo(drawn.SlotIndex).CardNumber);
            Assert.Equal(0, Game.AccountInfo.Fp);
        }

        // The owner's device on slow frames (0.3 s, longer than the room server takes to answer its
        // socket's login, after which the scene adds its log handler): the room's Ready still reaches
        // the scene, and its start button shows.
        [Fact]
        public void OwnerOnSlowFramesGetsTheRoomsReadyAndItsStartButton()
        {
            _game.ToGacha("50005", a => a.Info.Cash = 1000);
            Tap(UnityEngine.Object.FindObjectOfType<GachaScene>().GachaGameObjects.Premium11OpenRoomButton);
            UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
            GachaShowScene room = null;
            for (int frame = 0; frame < 100 && (room == null || !room.CubeRoomObjects.StartButton.activeInHierarchy); frame++)
            {
                System.Threading.Thread.Sleep(300);
                EngineLoop.RunFrame(0.3f);
                room = UnityEngine.Object.FindObjectOfType<GachaShowScene>();
            }
            Assert.True(room != null && room.CubeRoomObjects.StartButton.activeInHierarchy);
        }

        // The first account opens a room with its 11 draw and starts the show; its friend logs in, goes
        // from Home's alert of the room to its gacha screen, enters the room and the owner's first card
        // arrives over its socket.
        [Fact]
        public void FriendEntersTheRoomAndSeesTheOwnersDrawOverTheSocket()
        {
            GameServer.Account owner = _game.ToGacha("50002", a =>
            {
                a.Info.Cash = 1000;
                a.Friends.Add(new FriendInfo { LoginId = "50003", NickName = "Player50003", ShowCardInfo = new ShowCardInfo { Number = a.Cards[0].CardNumber } });
            });
            Tap(UnityEngine.Object.FindObjectOfType<GachaScene>().GachaGameObjects.Premium11OpenRoomButton);
            Confirm();
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<GachaShowScene>() != null && !Game.SceneMoveManager.IsSceneMoving, 20f));
            var room = UnityEngine.Object.FindObjectOfType<GachaShowScene>();
            Assert.True(RunUntil(() => room.CubeRoomObjects.StartButton.activeInHierarchy, 10f));

            // The owner leaving before the show ends is answered by the scene's own check.
            Tap(room.CubeRoomObjects.BackButton);
            Assert.Equal("방장이 밖으로 나갔습니다.", Game.GeneralPopupComponent.AnnouncePopup.ActiveLabel.text);
            Tap(Game.GeneralPopupComponent.AnnouncePopup.OkButton);
            Tap(room.CubeRoomObjects.StartButton, 3);

            _game.ToGacha("50003", a => a.Friends.Add(new FriendInfo { LoginId = "50002", NickName = "Player50002", ShowCardInfo = new ShowCardInfo { Number = a.Cards[0].CardNumber } }), true);
            Tap(UnityEngine.Object.FindObjectOfType<GachaScene>().GachaGameObjects.EnterRoomButton, 0);
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<GachaShowScene>() != null, 20f));
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<CardTemplateComponent>() != null, 10f));

            Assert.Equal(owner.Cards[3].CardNumber, UnityEngine.Object.FindObjectOfType<CardTemplateComponent>().UserCardInfo.CardNumber);
            Assert.Contains("NameLabel: Player50002", Say("screen"));

            // The friend's Back leaves the room open: its gacha screen still offers it. The owner's Leave
            // (sent as its result screen closes) closes it: that offer's join is refused, Home shows no alert.
            Tap(UnityEngine.Object.FindObjectOfType<GachaShowScene>().CubeRoomObjects.BackButton, 0);
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<GachaScene>() != null && !Game.SceneMoveManager.IsSceneMoving, 20f));
            Start.Host.Wait(1);
            Assert.Contains("EnterRoomLabel: Player50002", Say("screen"));
            GameServer.GachaHandlers.SendGachaRoomEvent(new Shared.GachaRoom.SendEvent.Request { OwnerId = "50002", GachaActionType = GachaActionType.Leave }, new GameServer.Session { Server = _game.Server, Account = owner });
            Tap(UnityEngine.Object.FindObjectOfType<GachaScene>().GachaGameObjects.EnterRoomButton);
            Assert.Contains("ActiveLabel: 방장이 밖으로 나갔습니다.", Say("screen"));
            Tap(Game.GeneralPopupComponent.AnnouncePopup.OkButton);
            Assert.Equal(string.Empty, Say("tap HomeButton"));
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic" && !Game.SceneMoveManager.IsSceneMoving, 20f));
            Start.Host.Wait(1);
            Assert.DoesNotContain("GachaFriendNameLabel: Player50002", Say("screen"));
        }

        // A cube of the auction bought with cash; the reward request flag (which nothing in the
        // first commit sets: a notice would) fetches the reward, and the way home refreshes the
        // card list with the reward card.
        [Fact]
        public void AuctionCubeIsBoughtAndItsRewardCardReachesTheCardList()
        {
            GameServer.Account account = _game.ToGacha("50004", a => a.Info.Cash = 100);
            Tap(UnityEngine.Object.FindObjectOfType<GachaScene>().GachaGameObjects.AuctionGachaButton.ButtonEnable);
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<AuctionGachaScene>() != null && !Game.SceneMoveManager.IsSceneMoving, 20f));
            var auction = UnityEngine.Object.FindObjectOfType<AuctionGachaScene>();
            Start.Host.Wait(1);
            Tap(auction.GameObjects.Purchase1Button);
            Confirm();
            Assert.Equal(100 - GameServer.GachaHandlers.PremiumCashCost, account.Info.Cash);
            Assert.Contains("CashOwnedLabel: " + account.Info.Cash, Say("screen"));
            Assert.Equal("1", auction.GameObjects.MyCountLabel.text);

            Game.SceneMoveManager.AuctionGachaRewardRequest = true;
            Start.Host.Wait(3);
            Assert.Equal("TEXT_AUCTION_GACHA_RECV_REWARD", Game.GeneralPopupComponent.AnnouncePopup.ActiveLabel.text);
            Tap(Game.GeneralPopupComponent.AnnouncePopup.OkButton);
            Tap(auction.GameObjects.BackButton, 0);
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic" && !Game.SceneMoveManager.IsSceneMoving, 20f));
            Assert.Contains(Game.UserCardInfoList, c => c.CardNumber == GameServer.GachaHandlers.AuctionRewardCard() && c.SlotIndex == account.Cards.Last().SlotIndex);
        }

        // A refresh that brings the same reward list reuses the reward's template and its card
        // thumbnail instead of building another into it.
        [Fact]
        public void AuctionRefreshKeepsOneThumbnailPerRewardCard()
        {
            _game.ToGacha("50006");
            Tap(UnityEngine.Object.FindObjectOfType<GachaScene>().GachaGameObjects.AuctionGachaButton.ButtonEnable);
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<AuctionGachaScene>() != null && !Game.SceneMoveManager.IsSceneMoving, 20f));
            var auction = UnityEngine.Object.FindObjectOfType<AuctionGachaScene>();
            Start.Host.Wait(1);
            int thumbnails = UnityEngine.Object.FindObjectsOfType<ThumbnailTemplateComponent>().Length;
            Assert.NotEqual(0, thumbnails);
            Tap(auction.GameObjects.RefreshButton.ButtonEnable, 2);
            Assert.Equal(thumbnails, UnityEngine.Object.FindObjectsOfType<ThumbnailTemplateComponent>().Length);
            Game.SceneMoveManager.MoveToHomeScene();
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic" && !Game.SceneMoveManager.IsSceneMoving, 20f));
        }
    }
}