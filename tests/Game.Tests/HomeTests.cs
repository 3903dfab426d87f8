/*
 * Drives the whole game through Home and its menus, one started game per test. xUnit builds a new
 * instance for each test, so the constructor starts a game and waits for the login screen, and
 * Dispose ends it. RegisterToHome takes a new login ID through registration, the nickname scene
 * and the lobby tutorial. It returns the server's Account, so tests can set up server state and
 * compare it with what the client shows. Input goes through Say's typed commands and UICamera.Tap
 * on found objects, and every wait is a RunUntil poll with a time limit. Label and Cheat read and
 * set values by GameObject name or path.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.StartedGame;

namespace Game.Tests
{
    // Home, the base menu, the shop, missions, the nickname step and the debug screens, through the
    // program as the start joins it: the start's host, the server stand-in on a free port.
    public class HomeTests : IDisposable
    {
        /// <summary>
        /// Built once per test instance, so each test gets its own game and server; the assembly
        /// setting in EngineTests keeps tests from running at the same time.
        /// </summary>
        readonly StartedGame _game = new StartedGame();

        public HomeTests()
        {
            // Blocks for up to 30 seconds until the login scene has loaded, so every test body
            // starts from the login screen.
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f));
        }

        public void Dispose()
        {
            _game.Dispose();
        }

        /// <summary>
        /// Returns the text of the first UILabel whose GameObject has this name, or null when none
        /// is found; with several of one name, the first in FindObjectsOfType's order wins.
        /// </summary>
        static string Label(string name)
        {
            UILabel label = UnityEngine.Object.FindObjectsOfType<UILabel>().FirstOrDefault(l => l.gameObject.name == name);
            return label == null ? null : label.text;
        }

        // A new player registers on the register scene, logs in, names themselves and goes Home.
        GameServer.Account RegisterToHome(string loginId, string nickName = "Bob")
        {
            // Registration is started by sending the handler's message to the login scene's root
            // object, not by tapping a button.
            GameObject.Find("LandscapeLogin").SendMessage("OnClickRegisterButton");
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeRegisterAccount", 10f));
            // The login ID is written straight into the input's text before the confirm tap reads
            // it.
            GameObject.Find("LandscapeRegisterAccount/LoginIdInput").GetComponent<UIInput>().text = loginId;
            UICamera.Tap(GameObject.Find("LandscapeRegisterAccount/ConfirmButton"));
            // The assert message carries the scene that did load, so a stall shows where the flow
            // stopped.
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandScapeNickName", 20f), Application.loadedLevelName);
            // No confirm tap follows the typed name; the wait for Home shows whether it was taken.
            Say("type NickNameInput " + nickName);
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic", 20f), Application.loadedLevelName);
            PassLobbyTutorial();
            // The server's accounts are keyed by the same login ID typed above.
            return _game.Server.Accounts[loginId];
        }

        // A new player's lobby tutorial runs on the first Home (requests held back); its end sends
        // the daily check, whose popups the player closes.
        static void PassLobbyTutorial()
        {
            // Taps the whole-screen handler while the tutorial runs, at most 20 taps 0.3 s apart;
            // a tutorial still running after that is caught by the money wait below.
            for (int tap = 0; tap < 20 && PersistentScene.Static.TutorialProcessor.IsInTutorial; tap++)
            {
                UICamera.Tap(GameObject.Find("WholeScreenClickHandler"));
                Start.Host.Wait(0.3f);
            }
            StartedGame.CloseNewPlayerBonusPopups();
            // Home counts as ready once the money label reads 1500 and no scene move runs; the
            // assert message reports the label's last text.
            Assert.True(RunUntil(() => Label("MoneyValueLabel") == "1500" && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 20f), Label("MoneyValueLabel"));
            Start.Host.Wait(0.5f);
        }

        // The cheat screen, which no scene move reaches, opened by the start's typed line.
        static void OpenCheatScene()
        {
            // The wait gives the cheat scene time to load before Cheat finds its rows by path.
            Say("cheat");
            Start.Host.Wait(1f);
        }

        static void Cheat(string row, string value)
        {
            // Each row lives under CheatScene/<row>: the value is typed into its Input, then its
            // Button applies it.
            Say("type CheatScene/" + row + "/Input " + value);
            Say("tap CheatScene/" + row + "/Button");
        }

        [Fact]
        public void HomeShowsTheAccountFromTheServerWithTheDailyBonus()
        {
            RegisterToHome("10001");
            Assert.Equal("1", Label("LevelValueLabel"));
            Assert.Equal("10", Label("SpValueLabel"));
            // The nickname label lives in the base menu, so it is opened first and given two
            // seconds to show the name.
            Say("tap BaseMenuButton");
            Assert.True(RunUntil(() => Label("NickNameLabel") == "Bob", 2f));
        }

        // The new player's first card: a card's info, its confirm and the popups' OK put it in the
        // reward box (RewardBoxReason.NewUserBonusCard), whose receive brings it into the card list.
        [Fact]
        public void FirstCardChosenFromTheOfferComesIntoTheCardListFromTheRewardBox()
        {
            // The account is put on the server and logged in directly, skipping the register and
            // nickname scenes that RegisterToHome goes through.
            _game.Server.Accounts["10002"] = GameServer.Account.Create("10002");
            LogInPastLobbyTutorial("10002");
            ComebackBonusComponent offer = null;
            // The assignment inside the poll keeps the found offer for the taps below; the poll
            // ends only when its card list panel is active.
            Assert.True(RunUntil(() => (offer = UnityEngine.Object.FindObjectOfType<ComebackBonusComponent>()) != null && offer.BonusCardListComponent.RootPanel.activeSelf, 20f));
            int cards = PersistentScene.Static.UserCardInfoList.GetInfoCount();
            // The first offered card is the one chosen; its number is matched in the card list at
            // the end.
            NewUserBonusCardInfoComponent choice = offer.BonusCardListComponent.Grid.GetComponentsInChildren<NewUserBonusCardInfoComponent>().First();
            UICamera.Tap(choice.ButtonInfo.ButtonEnable);
            UICamera.Tap(offer.BonusCardInfoComponent.ButtonConfirm.ButtonEnable);
            Start.Host.Wait(0.5f);
            UICamera.Tap(PersistentScene.Static.GeneralPopupComponent.MessagePopup.OkButton);
            // The announce text must equal the localized new-user-card receive message before its
            // OK is tapped.
            Assert.True(RunUntil(() => Label("ActiveLabel") == UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_RECEIVE), 5f));
            UICamera.Tap(PersistentScene.Static.GeneralPopupComponent.AnnouncePopup.OkButton);
            LoginBonusComponent daily = null;
            // The daily bonus comes next; the poll waits for its stamp, and tapping the root panel
            // closes it.
            Assert.True(RunUntil(() => (daily = UnityEngine.Object.FindObjectOfType<LoginBonusComponent>()) != null && daily.LoginBonusStamp.activeSelf, 5f));
            UICamera.Tap(daily.RootPanel);

            Say("tap MailButton");
            RewardTemplateComponent mail = null;
            Assert.True(RunUntil(() => (mail = UnityEngine.Object.FindObjectOfType<RewardTemplateComponent>()) != null, 10f));
            UICamera.Tap(mail.ReceiveButton);
            // Receiving from the mailbox must raise the client's card count by exactly one.
            Assert.True(RunUntil(() => PersistentScene.Static.UserCardInfoList.GetInfoCount() == cards + 1, 5f));
            // The new card must carry the chosen number and the slot of the server's last card, so
            // client and server agree on where it went.
            Assert.Contains(PersistentScene.Static.UserCardInfoList, c => c.CardNumber == choice.CardNumber && c.SlotIndex == _game.Server.Accounts["10002"].Cards.Last().SlotIndex);
        }

        [Fact]
        public void HelpListsItsTitlesTheAnnouncementOpensAndTheCodeEntryShowsItsPanel()
        {
            RegisterToHome("10001");
            Say("tap BaseMenuButton");
            Say("tap HelpButton");
            Assert.True(RunUntil(() => ShowsText("Stamina") && ShowsText("Missions"), 5f));
            Say("tap ExitButton");
            Say("tap AnnounceButton");
            Assert.True(RunUntil(() => ShowsText("Maintenance"), 5f));
            Say("tap AnnounceTemplate(Clone)");
            Assert.True(RunUntil(() => ShowsText("The server is closed for maintenance on Tuesday at 4:00."), 5f));
            Say("tap ExitButton");
            Say("tap CodeButton");
            // The code entry is checked through the announce manager's panel array, indexed by the
            // eCode UI type.
            Assert.True(BaseScene.GetAnnounceManager().Panels[(int)JPBasicPopupPanelManager.UiType.eCode].gameObject.activeSelf);
        }

        [Fact]
        public void BaseMenuButtonsMoveToTheirScenes()
        {
            RegisterToHome("10001");
            // Each pair is a button name and the scene it must load; the taps run in order from
            // wherever the previous one landed, ending back on Home.
            foreach (var (button, scene) in new[] { ("OptionButton", "LandscapeOption"), ("EggButton", "LandscapeRecoveryList"),
                ("CardDeckButton", "LandscapeDeckSetting"), ("MyInfoButton", "LandscapeUserInfo"), ("MailButton", "LandscapeMailNew"),
                ("FriendButton2", "LandscapeFriend"), ("InventoryButton", "LandscapeInventory"), ("GachaButton", "LandscapeGacha"),
                ("RaidButton", "LandscapeRaidList"), ("HomeButton", "LandscapeBasic") })
            {
                Say("tap " + button);
                // A failing step names its button in the assert message; the half-second wait
                // after it lets the new scene settle.
                Assert.True(RunUntil(() => Application.loadedLevelName == scene && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 10f), button);
                Start.Host.Wait(0.5f);
            }
        }

        // A new player's deck screen steps to the next deck: the server's current deck and the title follow.
        [Fact]
        public void NextDeckButtonShowsTheNextDecksTitle()
        {
            GameServer.Account account = RegisterToHome("10001");
            Say("tap CardDeckButton");
            // The screen first shows deck 0's title; the next-deck tap must move the server's
            // current deck to 1 before the title follows.
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeDeckSetting" && Label("DeckTitleValue") == DeckSettingScene.GetDeckNameText(0), 10f));
            Say("tap NextDeckButton");
            Assert.True(RunUntil(() => account.Info.CurrentDeckNo == 1, 5f));
            Assert.True(RunUntil(() => Label("DeckTitleValue") == DeckSettingScene.GetDeckNameText(1), 2f), Label("DeckTitleValue"));
        }

        [Fact]
        public void FullStaminaIsRefusedThenCashRecoversIt()
        {
            GameServer.Account account = RegisterToHome("10001");
            Say("tap SpButton");
            // A newly registered account has full stamina, so the SP button is refused with the
            // stamina-max error.
            Assert.True(RunUntil(() => Label("ActiveLabel") == UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.CASH_RECOVER_SP_MAX), 2f));
            Start.Host.Wait(0.2f);
            UICamera.Tap(PersistentScene.Static.GeneralPopupComponent.AnnouncePopup.OkButton);

            OpenCheatScene();
            Cheat("Sp", "3");
            // Cheated cash shows up in the server's FreeCash field, which the poll below checks
            // along with the stamina label.
            Cheat("Cash", "100");
            Assert.True(RunUntil(() => Label("SpValueLabel") == "3" && account.Info.FreeCash == 100, 5f));
            Say("tap SpButton");
            Start.Host.Wait(0.2f);
            UICamera.Tap(PersistentScene.Static.GeneralPopupComponent.MessagePopup.OkButton);
            Assert.True(RunUntil(() => Label("SpValueLabel") == "10", 5f));
            // The cost is read from the server's own constant, so with 100 cash the check holds
            // whatever its value.
            Assert.Equal(100 - GameServer.HomeHandlers.RecoverCashCost, account.Info.FreeCash);
        }

        // A new account's registration reward waits in the mailbox: Home's mail mark is lit and leads there;
        // receiving it all puts the mark out and its stamina potions in the inventory, where one refills
        // the stamina.
        [Fact]
        public void RegistrationRewardIsReceivedFromTheMailAndItsPotionUsed()
        {
            GameServer.Account account = RegisterToHome("10001");
            HomeScene home = UnityEngine.Object.FindObjectOfType<HomeScene>();
            Assert.True(RunUntil(() => home.AlertGameObjects.MailAlertObject.activeSelf, 5f));
            UICamera.Tap(home.AlertGameObjects.MailAlertObject);
            // The mail scene must list both registration rewards before anything is received.
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeMailNew" && ShowsText("Stamina potion x3") && ShowsText("10 Friendship points"), 10f));
            Say("tap ReceiveAllButton");
            // Item number 1 is the potion; a client count of 3 shows the whole reward arrived, and
            // the server's mail list must then be empty.
            Assert.True(RunUntil(() => PersistentScene.Static.UserItemInfoList.GetItemCount(1) == 3, 5f));
            Assert.Empty(account.Mails);
            UICamera.Tap(PersistentScene.Static.GeneralPopupComponent.AnnouncePopup.OkButton);
            Say("tap HomeButton");
            // HomeScene is looked up again after the move, and the alert check below uses that new
            // object.
            Assert.True(RunUntil(() => (home = UnityEngine.Object.FindObjectOfType<HomeScene>()) != null && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 10f));
            Assert.True(RunUntil(() => !home.AlertGameObjects.MailAlertObject.activeSelf, 5f));

            OpenCheatScene();
            Cheat("Sp", "3");
            Assert.True(RunUntil(() => Label("SpValueLabel") == "3", 5f));
            Say("tap InventoryButton");
            ItemTemplateComponent potion = null;
            // The search skips templates whose Data is not yet set, so the poll can run while the
            // inventory fills.
            Assert.True(RunUntil(() => (potion = UnityEngine.Object.FindObjectsOfType<ItemTemplateComponent>().FirstOrDefault(i => i.Data != null && i.Data.Number == 1)) != null, 10f));
            UICamera.Tap(potion.UseButton);
            Start.Host.Wait(0.2f);
            UICamera.Tap(PersistentScene.Static.GeneralPopupComponent.MessagePopup.OkButton);
            Assert.True(RunUntil(() => Label("SpValueLabel") == "10", 5f));
            // Using one of three potions leaves a stack of 2 in the server's item list.
            Assert.Equal(2, account.Items.Single(i => i.Number == 1).Stack);
        }

        [Fact]
        public void MissionRewardIsTakenFromTheMissionScreen()
        {
            GameServer.Account account = RegisterToHome("10001");
            Say("tap MissionButton");
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeMission" && Label("TitleLabel") != null, 10f));
            Say("tap ReceiveAllButton");
            // Receiving all mission rewards takes money from 1500 to 1600.
            Assert.True(RunUntil(() => Label("MoneyValueLabel") == "1600", 5f));
            // A nonzero RewardedTime on the daily check mission marks its reward as taken on the
            // server.
            Assert.NotEqual(0, account.Missions.Single(m => m.MissionId == GameServer.HomeHandlers.DailyCheckMission).RewardedTime);
        }

        [Fact]
        public void FirstLoginWithoutANameAsksForOneThenGoesHome()
        {
            GameServer.Account account = RegisterToHome("10002", "Alice");
            // The typed name must reach both the server's account and the client's AccountInfo.
            Assert.Equal("Alice", account.Info.NickName);
            Assert.Equal("Alice", PersistentScene.Static.AccountInfo.NickName);
        }

        [Fact]
        public void ShopListsTheServersProductsAndBuyingStaysUnpaid()
        {
            GameServer.Account account = RegisterToHome("10001");
            Say("tap ShopButton");
            Assert.True(RunUntil(() => GameObject.Find("Cash2") != null, 5f));
            Say("tap Cash2");
            Start.Host.Wait(1f);
            // Buying leaves paid and free cash at zero together on the server, and the shop's cash
            // label at 0.
            Assert.Equal(0, account.Info.Cash + account.Info.FreeCash);
            Assert.Equal("0", Label("ShopCashLabel"));
        }

        [Fact]
        public void CheatScreenSetsTheAccountsLevel()
        {
            GameServer.Account account = RegisterToHome("10001");
            OpenCheatScene();
            Cheat("Level", "5");
            // The level must change both on the server and on Home's level label.
            Assert.True(RunUntil(() => account.Info.Level == 5 && Label("LevelValueLabel") == "5", 5f));
        }

        [Fact]
        public void ConsoleCheatCodeAddsACard()
        {
            GameServer.Account account = RegisterToHome("10001");
            Say("console");
            // The console window is opened first, then the card command is typed into its clone;
            // the label and the server must both reach four cards.
            Say("type ConsoleWindow(Clone) card 1002");
            Assert.True(RunUntil(() => Label("CardCountLabel") == "4", 5f));
            Assert.Equal(4, account.Cards.Count);
        }
    }
}
