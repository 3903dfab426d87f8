/*
 * End-to-end checks that drive the running game through its UI against the game's server,
 * asserting on both the server's account records and the client's PersistentScene copy. xUnit
 * builds a new SocialTests for each test, so each test gets its own StartedGame with accounts
 * 20001 and 20002, waits in the constructor for the login scene, and tears the game down in
 * Dispose. A test first seeds data on _server, then calls Login and Open and acts through Tap,
 * Say, Shown and Ok. Boot wipes the scene and boots again, so a later Login shows only what the
 * server kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Shared;
using Shared.DataClass;
using UnityEngine;
using Xunit;
using static Game.Tests.StartedGame;

namespace Game.Tests
{
    // The profile, friend, mail, option, ranking, inventory and avatar screens through the program as
    // the start joins it: the server stand-in on a free port, accounts it holds, logins through
    // LoginScene, the scenes entered from the base menu and their own buttons tapped.
    public class SocialTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so the game and its two accounts
        /// exist before the login wait; every test relies on these two ids.
        /// </summary>
        readonly StartedGame _game = new StartedGame(server =>
        {
            foreach (string id in new[] { "20001", "20002" })
            {
                server.Accounts.Add(id, GameServer.Account.Create(id));
            }
        });
        GameServer.Server _server => _game.Server;

        public SocialTests()
        {
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f));
        }

        public void Dispose()
        {
            _game.Dispose();
        }

        /// <summary>
        /// Destroys every root GameObject found, inactive ones included, which takes their children
        /// with them. It then nulls the static PersistentScene so nothing of the previous session
        /// stays reachable through it.
        /// </summary>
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

        /// <summary>The game launched (again): the boot scene up to the login screen.</summary>
        static void Boot()
        {
            Clear();
            Start.Host.Boot();
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f));
        }

        static PersistentScene Game { get { return PersistentScene.Static; } }

        /// <summary>
        /// Runs one text command on the host and collects what it writes, then waits 0.5 s so the
        /// game reacts before the caller looks. Inside this class it takes precedence over the
        /// imported StartedGame.Say.
        /// </summary>
        static string Say(string line)
        {
            var output = new StringWriter();
            Start.Host.Execute(line, output);
            Start.Host.Wait(0.5f);
            return output.ToString();
        }

        /// <summary>
        /// Polls up to 5 s for an active component the predicate accepts. The assignment inside the
        /// lambda keeps the match, and the NotNull assert, not RunUntil's result, fails the test.
        /// </summary>
        static T Shown<T>(Func<T, bool> which) where T : Component
        {
            T found = null;
            RunUntil(() => (found = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.gameObject.activeInHierarchy && which(c))) != null, 5f);
            Assert.NotNull(found);
            return found;
        }

        /// <summary>
        /// Unlike a bare UICamera.Tap, this waits 1 s afterwards so a server reply or scene change
        /// can land before the next step.
        /// </summary>
        static void Tap(GameObject button)
        {
            UICamera.Tap(button);
            Start.Host.Wait(1f);
        }

        /// <summary>The shown popup's text, then its OK.</summary>
        static string Ok()
        {
            PopupMessageComponent popup = Game.GeneralPopupComponent;
            PopupMessageComponent.PopupPanelContainer shown = null;
            // Whichever of the announce and message popups is active is used; the screen dump
            // serves as the failure message, and the label is read before OK is tapped.
            RunUntil(() => (shown = new[] { popup.AnnouncePopup, popup.MessagePopup }.FirstOrDefault(p => p.Root.activeInHierarchy)) != null, 5f);
            Assert.True(shown != null, Say("screen"));
            string text = shown.ActiveLabel.text;
            Tap(shown.OkButton);
            return text;
        }

        /// <summary>Logs the account in through the login scene, past a new player's lobby tutorial, to Home.</summary>
        static void Login(string loginId)
        {
            LoginScene.ProcessLogin(loginId, string.Empty, Shared.Login.Publisher.Nortator, null);
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic", 20f), Application.loadedLevelName);
            // Tutorial steps are cleared by tapping the whole-screen handler, at most 20 times
            // with 0.3 s between; accounts without a running tutorial skip this.
            for (int tap = 0; tap < 20 && Game.TutorialProcessor.IsInTutorial; tap++)
            {
                UICamera.Tap(GameObject.Find("WholeScreenClickHandler"));
                Start.Host.Wait(0.3f);
            }
            // Moving to Home explicitly, then waiting for the scene to settle and item data to
            // load, gives every test the same starting screen.
            Game.SceneMoveManager.MoveToHomeScene();
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic" && !Game.SceneMoveManager.IsSceneMoving && Game.ItemDataManager.Loaded, 20f));
            Start.Host.Wait(0.5f);
        }

        /// <summary>The base menu's button to a screen.</summary>
        static void Open(string button, string scene)
        {
            // Opens the base menu, taps the target and waits for the named scene to stop moving;
            // the failure message is the scene actually loaded.
            Say("tap BaseMenuButton");
            Say("tap " + button);
            Assert.True(RunUntil(() => Application.loadedLevelName == scene && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            Start.Host.Wait(1f);
        }

        // The Config's localization (KO_KR) opens messages to friends only, from the friend's detail.
        [Fact]
        public void FriendRequestIsAcceptedAndAMessageReachesTheFriend()
        {
            // Both accounts' server records are kept so each client action can be checked where it
            // is stored.
            GameServer.Account first = _server.Accounts["20001"], second = _server.Accounts["20002"];
            Login("20001");
            Open("FriendButton", "LandscapeFriend");
            var scene = UnityEngine.Object.FindObjectOfType<FriendScene>();
            Tap(scene.FriendGameObjects.TabFindFriendButton.gameObject);
            scene.FriendGameObjects.SearchInput.text = "Player20002";
            Tap(scene.FriendGameObjects.SearchButton);
            FriendTemplateComponent found = Shown<FriendTemplateComponent>(f => f.LoginId == "20002");
            // Before any request, the found player's message button is not enabled.
            Assert.False(found.MessageButton.ButtonEnable.activeInHierarchy);
            Tap(found.AddButton);
            Ok();
            Assert.True(second.FriendRequestsReceived.Contains("20001"), Say("screen"));

            // A relaunch, so the second account's client starts with only what the server holds.
            Boot();
            Login("20002");
            Open("FriendButton", "LandscapeFriend");
            scene = UnityEngine.Object.FindObjectOfType<FriendScene>();
            Tap(scene.FriendGameObjects.TabReceiveRequestButton.gameObject);
            // Accepting from the received tab must show the friendship on the first account's
            // record and in the second client's list.
            Tap(Shown<FriendTemplateComponent>(f => f.LoginId == "20001").AddButton);
            Ok();
            Assert.Equal("20002", first.Friends.Single().LoginId);
            Assert.True(Game.FriendInfoList.CheckInfoExist("20001"));
            Tap(scene.FriendGameObjects.TabFriendListButton.gameObject);
            Tap(Shown<FriendTemplateComponent>(f => f.LoginId == "20001").FriendDetailButton);
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeUserInfo" && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            Start.Host.Wait(1f);
            // A second message opens the input again; an empty one is refused, then the next is sent.
            PopupMessageComponent.PopupPanelContainer input = Game.GeneralPopupComponent.InputPopup;
            // Each pass taps the message button again so the input popup opens anew. The empty
            // text is answered by a popup showing the form title. Only the two non-empty texts
            // reach the first account, in order.
            foreach (string text in new[] { "hello", "", "again" })
            {
                Tap(UnityEngine.Object.FindObjectOfType<UserInfoScene>().FriendInfoObjects.ButtonMessage.ButtonEnable);
                input.Input.text = text;
                Tap(input.OkButton);
                if (text == "")
                {
                    Assert.Equal(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.MESSAGE_FORM_TITLE), Ok());
                }
            }
            Assert.Equal(new[] { "hello", "again" }, first.Messages.Select(m => m.Message));

            // Back as the first account, its message tab must list a row from 20002 with the text
            // on screen.
            Boot();
            Login("20001");
            Open("MailButton", "LandscapeMailNew");
            Tap(UnityEngine.Object.FindObjectOfType<MailScene>().ListGameObjects.TabMessageBoxButton.gameObject);
            Shown<MessageTemplateComponent>(m => m.SenderId == "20002");
            Assert.Contains("hello", Say("screen"));
        }

        // The base menu's code entry: a coupon's goods go to the mailbox; a referrer's code is refused when unknown or
        // the player's own, taken from a friend (its box hidden), and refused as a second one after a relaunch.
        [Fact]
        public void CodeEntryRedeemsACouponAndRegistersAReferrerOnce()
        {
            GameServer.Account account = _server.Accounts["20001"], friend = _server.Accounts["20002"];
            Login("20001");
            Say("tap BaseMenuButton");
            Say("tap CodeButton");
            PopupRecommenderComponent entry = Shown<PopupRecommenderComponent>(p => true);
            // The label is compared through the same format helper, fed the server's UserCode.
            Assert.Equal(PopupRecommenderComponent.GetUserCodeFormatString(account.Info.UserCode.ToString()), entry.MyIDLabel.text);
            Say("type CouponCodeLabel WELCOMX");
            Say("tap CouponCodeButton");
            // A wrong coupon is refused; the lowercase one succeeds and leaves a Cash mail as the
            // account's last.
            Assert.Equal(UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.RECOMMENDER_INCORRECT_COUPON), Ok());
            Say("type CouponCodeLabel welcome");
            Say("tap CouponCodeButton");
            Assert.Equal(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.USECOUPON_SUCCESS), Ok());
            Assert.Equal(RewardBoxType.Cash, account.Mails.Last().Type);
            // Order matters: the unknown and own codes must be refused before the friend's code
            // succeeds, after which the referrer box is hidden.
            foreach (var (code, shown) in new[] { (999999, UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.FRIEND_SEARCH_NOT_FOUND)),
                (account.Info.UserCode, UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.RECOMMENDER_INSERT_MYCODE)),
                (friend.Info.UserCode, UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RECOMMENDER_REGISTRY_SUCCESS)) })
            {
                Say("type RecommenderCodeLabel " + code);
                Say("tap RecommenderCodeButton");
                Assert.Equal(shown, Ok());
            }
            Assert.False(entry.RecommenderCodeBox.activeSelf);

            Boot();
            Login("20001");
            Say("tap BaseMenuButton");
            Say("tap CodeButton");
            Say("type RecommenderCodeLabel " + friend.Info.UserCode);
            Say("tap RecommenderCodeButton");
            // After the relaunch, the friend's code is refused as already recommended, so the
            // refusal rests on what the server stored.
            Assert.Equal(UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.RECOMMENDER_ALREADYRECOMMEND), Ok());
        }

        // Receiving a money mail pays it; asking to receive all with the mailbox empty is answered
        // by the scene's own "nothing to receive".
        [Fact]
        public void MailRewardIsReceivedAndAnEmptyMailboxSaysSo()
        {
            GameServer.Account account = _server.Accounts["20001"];
            // AddedInfo carries the amount as RewardBoxDataMoney encoded to JSON; the receiver and
            // time make it a current mail for 20001.
            account.Mails.Add(new RewardBoxData
            {
                Seq = 1, Type = RewardBoxType.Money, ReceiverId = "20001", TimeMs = GameServer.Server.NowMs,
                AddedInfo = JsonDeserializer.EncodeJsonString(new RewardBoxDataMoney { Money = 300 }),
            });
            Login("20001");
            // Money is read after login; receiving must add exactly 300 on both server and client
            // and leave the mailbox empty.
            long money = account.Info.Money;
            Open("MailButton", "LandscapeMailNew");
            Tap(Shown<RewardTemplateComponent>(r => true).ReceiveButton);
            Ok();
            Assert.Equal(money + 300, account.Info.Money);
            Assert.Equal(money + 300, Game.AccountInfo.Money);
            Assert.Empty(account.Mails);

            // With no mails left, receive-all must answer with the REWARD_RECEIVE_NONE text.
            Tap(UnityEngine.Object.FindObjectOfType<MailScene>().ListGameObjects.ReceiveAllButton);
            Assert.Equal(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.REWARD_RECEIVE_NONE), Ok());
        }

        [Fact]
        public void OptionChangeIsSavedAndReadBackAfterARestart()
        {
            Login("20001");
            Open("OptionButton", "LandscapeOption");
            // The slider value is set directly; leaving through BackButton is what must store it
            // on the server account.
            UnityEngine.Object.FindObjectOfType<OptionScene>().OptionObjects.BgmSlider.sliderValue = 0.25f;
            Say("tap BackButton");
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic", 10f));
            Assert.Equal(0.25f, _server.Accounts["20001"].Options.BgmVolume);

            Boot();
            Login("20001");
            Open("OptionButton", "LandscapeOption");
            // After the relaunch the slider must show the server-held 0.25.
            Assert.Equal(0.25f, UnityEngine.Object.FindObjectOfType<OptionScene>().OptionObjects.BgmSlider.sliderValue);
        }

        [Fact]
        public void UsedStaminaRefillCountDropsAndStaminaRises()
        {
            GameServer.Account account = _server.Accounts["20001"];
            account.Items.Add(new UserItemData { Number = 204, Stack = 2 });
            account.Info.Sp.Value = 3;
            Login("20001");
            Open("InventoryButton", "LandscapeInventory");
            // This is the row for item 204 with a stack of 2. Using it must lower the label and
            // the server stack to 1 and lift Sp from 3 to 10.
            ItemTemplateComponent row = Shown<ItemTemplateComponent>(i => i.Data.Number == 204);
            Tap(row.UseButton);
            Ok();
            Assert.True(RunUntil(() => row.StackLabel.text == "1", 5f), row.StackLabel.text);
            Assert.Equal(1, account.Items.Single().Stack);
            Assert.Equal(10, Game.AccountInfo.Sp.Value);
        }

        // The scene shows one heroine page here (a placeholder array holds one element), so the
        // account starts on the second heroine and picks the first.
        [Fact]
        public void AvatarIsChanged()
        {
            GameServer.Account account = _server.Accounts["20001"];
            account.Info.AvatarIndex = 1;
            Login("20001");
            Open("AvatarButton", "LandscapeSelectAvatar");
            // Picking page 0 must set AvatarIndex 0 on both the server record and the client.
            Tap(UnityEngine.Object.FindObjectOfType<SelectAvatarScene>().SelectAvatarObjects.PageGameObjects[0].SelectButton);
            Assert.Equal(0, account.Info.AvatarIndex);
            Assert.Equal(0, Game.AccountInfo.AvatarIndex);
        }

        // The table's second skin sells for 10 of the current token: bought from the first heroine's skin list
        // (the tokens paid), then worn by its row's button; the account's skins and worn skin on both sides.
        [Fact]
        public void AvatarSkinIsBoughtWithTokensAndWorn()
        {
            GameServer.Account account = _server.Accounts["20001"];
            // The account holds 12 of the token item, so a purchase of 10 must leave 2.
            var tokens = new UserItemData { Number = GameServer.AvatarSkinHandlers.TokenItemNumber, Stack = 12 };
            account.Items.Add(tokens);
            Login("20001");
            Open("AvatarButton", "LandscapeSelectAvatar");
            Say("tap AvatarSkinButton");
            AvatarItemComponent festival = Shown<AvatarItemComponent>(a => a.AvatarSkinData.Index == 2);
            Tap(festival.ButtonPurchase.ButtonEnable);
            // The first popup is dismissed unread; the second must be the success text with the
            // skin's name.
            Ok();
            Assert.Equal(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.AVATAR_PURCHASE_SUCCESS, "name", "Miu (festival)"), Ok());
            Assert.Equal(2, tokens.Stack);
            Assert.Equal(new[] { 2 }, account.AvatarSkins);
            Assert.Contains(2, Game.AvatarSkins);

            // Tapping the row's own button wears the skin, stored as the first AvatarSkinIndics
            // entry on both sides.
            Tap(festival.Button.ButtonEnable);
            Assert.Equal(2, account.Info.AvatarSkinIndics[0]);
            Assert.Equal(2, Game.AccountInfo.AvatarSkinIndics[0]);

            // A later login reports the skins bought and the one worn.
            Boot();
            Login("20001");
            Assert.Contains(2, Game.AvatarSkins);
            Assert.Equal(2, Game.AccountInfo.AvatarSkinIndics[0]);
        }

        [Fact]
        public void RankingListShowsTheAccounts()
        {
            // World-boss points put 20002 first with 900; season points put 20001 first with
            // 20000.
            _server.Accounts["20001"].WorldBossPoint = 500;
            _server.Accounts["20002"].WorldBossPoint = 900;
            _server.Accounts["20001"].SeasonPoint = 20000;
            _server.Accounts["20002"].SeasonPoint = 10;
            Login("20001");
            Open("RankButton", "LandscapeRankingSummary");
            Tap(UnityEngine.Object.FindObjectOfType<RankSummaryScene>().WorldBossRankObjects.ButtonRank);
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeRanking" && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            RankingTemplateComponent first = Shown<RankingTemplateComponent>(r => r.LoginId == "20002");
            Assert.Equal("Player20002", first.UserNameLabel.text);
            Assert.Equal("900", first.PointLabel.text);
            // The own row's rank label must read 2 on the world-boss list.
            Assert.Equal("2", Shown<RankingTemplateComponent>(r => r.LoginId == "20001").HighAbs.ValueLabel.text);

            // Back on the summary, the season ranking (its button shows once the own total passes 10000).
            Say("tap BackButton");
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeRankingSummary" && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            Tap(UnityEngine.Object.FindObjectOfType<RankSummaryScene>().PointRankObjects.ButtonRank);
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeRanking" && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            // On the season list the own rank must read 1, and the other account must still be
            // listed by name.
            Assert.Equal("1", Shown<RankingTemplateComponent>(r => r.LoginId == "20001").HighAbs.ValueLabel.text);
            Assert.Equal("Player20002", Shown<RankingTemplateComponent>(r => r.LoginId == "20002").UserNameLabel.text);
        }

        // A tab tapped while the last tab's list is still on its way gets its own list: the friend tab
        // (no friends) shows the player alone, not the upper list tapped just before it.
        [Fact]
        public void RankingTabTappedDuringTheLastRequestShowsItsOwnList()
        {
            _server.Accounts["20001"].SeasonPoint = 20000;
            _server.Accounts["20002"].SeasonPoint = 10;
            Login("20001");
            Open("RankButton", "LandscapeRankingSummary");
            Tap(UnityEngine.Object.FindObjectOfType<RankSummaryScene>().PointRankObjects.ButtonRank);
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeRanking" && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            // Waiting for 20002's row makes sure the season list has arrived before the tabs are
            // tapped.
            Shown<RankingTemplateComponent>(r => r.LoginId == "20002");
            RankScene.MenuGameObjectContainer[] menus = UnityEngine.Object.FindObjectOfType<RankScene>().ListGameObjects.MenuGameObjects;
            // This is a bare UICamera.Tap with no wait, so the next tab is tapped while this one's
            // request is still pending; Tap on that one then waits 1 s.
            UICamera.Tap(menus[1].MenuButton);
            Tap(menus[2].MenuButton);
            Assert.Equal("Player20001", Shown<RankingTemplateComponent>(r => r.LoginId == "20001").UserNameLabel.text);
            // No active row for 20002 may remain from the earlier tab.
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<RankingTemplateComponent>(), r => r.gameObject.activeInHierarchy && r.LoginId == "20002");
        }

        // Used by GachaTests until it drives its scenes: a request posted as
        // PersistentScene.RequestToServer builds it, the reply read with the client's deserializer.
        internal static TResponse Post<TRequest, TResponse>(int port, TRequest request, string loginId)
        {
            // The request's fields are encoded with short keys. L and R are then set to the login
            // id and the current server time, with R as a string as the encoder writes it.
            Dictionary<string, object> fields = JsonDeserializer.EncodeJsonObject(request);
            long timeMs = GameServer.Server.NowMs;
            fields["L"] = loginId;
            fields["R"] = timeMs.ToString();
            // Every field becomes &key=value with the value URL-encoded, so the form starts with
            // an ampersand.
            string form = string.Concat(fields.Select(p => "&" + p.Key + "=" + WebSocketSharp.Net.HttpUtility.UrlEncode(p.Value.ToString())));
            using (var client = new HttpClient())
            {
                // The same timeMs written as R is handed to the cipher; the path ends with the
                // request type's service name.
                var body = new ByteArrayContent(new XorCipher().EncodeBytes(form, timeMs));
                string url = "http://127.0.0.1:" + port + "/CardRPGServer/" + JsonDeserializer.GetServiceName<TRequest>();
                TResponse response;
                // The call blocks on Result, and a reply that does not parse fails the test
                // instead of returning a default.
                Assert.True(JsonDeserializer.ParseJsonObject(client.PostAsync(url, body).Result.Content.ReadAsStringAsync().Result, out response));
                return response;
            }
        }
    }
}
