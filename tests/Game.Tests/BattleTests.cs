using System;
using System.Linq;
using Shared;
using Shared.DataClass;
using UnityEngine;
using Xunit;
using static Game.Tests.StartedGame;

namespace Game.Tests
{
    /// <summary>
    /// The game as the start joins it, the server stand-in in this process on a free port, one account
    /// logged in through LoginScene and past the lobby tutorial (as CardGame). Its deck holds one card
    /// (the result screen's blank prefab has one card-exp bar, which the endless-area result fills per
    /// deck card), raised to level 30 so the stand-in's rounds end each battle in a few seconds; it
    /// holds three Goblin summon stones.
    /// </summary>
    public class BattleGame : IDisposable
    {
        readonly StartedGame _started;
        public readonly GameServer.Account Account = GameServer.Account.Create("50001");

        public GameServer.Server Server { get { return _started.Server; } }

        public BattleGame()
        {
            Account.Decks[0].ActiveIndices = new[] { 3 };
            Account.Cards[2].Level = 30;
            Account.Items.Add(new UserItemData { Number = 401, Stack = 3 });
            _started = new StartedGame(server => server.Accounts["50001"] = Account);
            Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 20f));
            StartedGame.LogInPastLobbyTutorial("50001");
            Start.Host.Wait(2);
        }

        public void Dispose()
        {
            _started.Dispose();
        }
    }

    [CollectionDefinition("Battle", DisableParallelization = true)]
    public class BattleCollection : ICollectionFixture<BattleGame>
    {
    }

    [Collection("Battle")]
    public class BattleTests
    {
        private readonly BattleGame _game;

        public BattleTests(BattleGame game)
        {
            _game = game;
        }

        private static PersistentScene Game { get { return PersistentScene.Static; } }

        private static string Screen()
        {
            return StartedGame.Say("screen");
        }

        private static T Enter<T>(SceneType scene) where T : BaseScene
        {
            Game.SceneMoveManager.MoveScene(scene);
            return Arrive<T>(scene);
        }

        private static T Arrive<T>(SceneType scene) where T : BaseScene
        {
            Assert.True(RunUntil(() => Application.loadedLevelName == scene.ToString() && !Game.SceneMoveManager.IsSceneMoving, 10));
            Start.Host.Wait(1);
            return GameObject.Find(scene.ToString()).GetComponent<T>();
        }

        // A tap as the start's typed line; it prints nothing when the object is there.
        private static void Tap(string path)
        {
            Assert.Equal(string.Empty, StartedGame.Say("tap " + path));
            Start.Host.Wait(0.5f);
        }

        private static PartyBattleScene BattleScene()
        {
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapePartyBattle" && !Game.SceneMoveManager.IsSceneMoving, 10));
            return GameObject.Find("LandscapePartyBattle").GetComponent<PartyBattleScene>();
        }

        /// <summary>
        /// The battle the scene opened: the ready tap starts it, the polled log takes the monster's hp
        /// from full to 0 and the player's down, the result screen shows the money won, the reward is
        /// the account's on both sides, and tapping through the result goes back to the scene (a world-boss
        /// attack ends at its last round with the boss standing); the result's screen is returned. A member's
        /// battle is started by its owner (<paramref name="ready"/>) instead.
        /// </summary>
        private string PlaysToTheResultAndBack(string from, bool monsterFalls = true, Action ready = null)
        {
            long exp = _game.Account.Info.Exp;
            long money = _game.Account.Info.Money;
            PartyBattleScene battle = BattleScene();
            BattlePlayerUiComponent enemy = battle.EnemyObjects.BattleUiComponentEnemy;
            BattlePlayerUiComponent player = battle.PlayerObjects.BattleUiComponentPlayer;
            Assert.Equal(enemy.MaxHpLabel.text, enemy.CurrentHpLabel.text);

            (ready ?? (() => UICamera.Tap(battle.ReadyObjects.ReadyButton)))();
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<BattleResultComponent>() != null, 60), Screen());
            Start.Host.Wait(1);
            Assert.Equal(monsterFalls, enemy.CurrentHpLabel.text == "0");
            Assert.True(long.Parse(player.CurrentHpLabel.text) < long.Parse(player.MaxHpLabel.text));
            string shown = Screen();
            Assert.Contains("MoneyLabel: 100", shown);
            Assert.Equal(exp + 50, _game.Account.Info.Exp);
            Assert.Equal(money + 100, _game.Account.Info.Money);
            Assert.Equal(_game.Account.Info.Exp, Game.AccountInfo.Exp);
            Assert.Equal(_game.Account.Info.Money, Game.AccountInfo.Money);

            for (int tap = 0; tap < 30 && Application.loadedLevelName == "LandscapePartyBattle"; tap++)
            {
                BattleResultComponent result = UnityEngine.Object.FindObjectOfType<BattleResultComponent>();
                if (result != null)
                {
                    UICamera.Tap(result.CloseButton);
                }
                Start.Host.Wait(0.5f);
            }
            Assert.True(RunUntil(() => Application.loadedLevelName == from && !Game.SceneMoveManager.IsSceneMoving, 10));
            return shown;
        }

        // The summon scene reopens on the page chosen last; the top arrow goes back to the first (Goblin).
        // The HP the scene shows is returned.
        private static string SummonGoblin()
        {
            var scene = Enter<SummonScene>(SceneType.LandscapeBattleSummon);
            UICamera.Tap(scene.SummonObjects.SlideArrowTop);
            Start.Host.Wait(0.5f);
            Assert.Contains("MobNameLabel: Goblin", Screen());
            string hp = scene.SummonObjects.NormalObjects.MobHpLabel.text;
            UICamera.Tap(scene.SummonObjects.NormalObjects.StartBattleButton);
            Start.Host.Wait(0.5f);
            UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
            return hp;
        }

        [Fact]
        public void SummonedMonsterIsFoughtToItsReward()
        {
            int stones = Game.UserItemInfoList.GetItemCount(401);
            long season = _game.Account.SeasonPoint;
            // The summon screen's HP is the battle's.
            Assert.Equal(SummonGoblin(), BattleScene().EnemyObjects.BattleUiComponentEnemy.MaxHpLabel.text);
            string result = PlaysToTheResultAndBack("LandscapeBattleSummon");
            // The damage dealt is the season ranking's points, the gain and the new total on the result.
            Assert.True(_game.Account.SeasonPoint > season);
            Assert.Contains("EventPointLabel: +" + (_game.Account.SeasonPoint - season).ToString("N0"), result);
            Assert.Contains("TotalEventPointLabel: " + _game.Account.SeasonPoint.ToString("N0"), result);
            Assert.Equal(BattleType.Summon, Game.BattleDataManager.BattleData.Type);
            // Level 10 at Summon_Level_Per_Cost 10: one stone.
            Assert.Equal(stones - 1, Game.UserItemInfoList.GetItemCount(401));
        }

        // The second page's monster (Dragon) has no summon stone in the item table: the scene's own
        // check answers the start tap with its message and sends nothing.
        [Fact]
        public void SummoningWithoutTheMonstersStoneIsAnsweredWithItsMessage()
        {
            var scene = Enter<SummonScene>(SceneType.LandscapeBattleSummon);
            UICamera.Tap(scene.SummonObjects.SlideArrowBottom);
            Start.Host.Wait(0.5f);
            Assert.Contains("MobNameLabel: Dragon", Screen());
            GameServer.Battle before = _game.Account.Battle;
            UICamera.Tap(scene.SummonObjects.NormalObjects.StartBattleButton);
            Start.Host.Wait(0.5f);

            Assert.Contains("ActiveLabel: " + UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.BATTLE_START_ITEM_NOT_VALID), Screen());
            UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
            Start.Host.Wait(1);
            Assert.Equal("LandscapeBattleSummon", Application.loadedLevelName);
            Assert.Same(before, _game.Account.Battle);
        }

        // With no Goblin stone left on the server the scene still lets the start tap through (its pages were
        // costed at level 0, before the level was set): the stand-in refuses it with the scene's own message.
        [Fact]
        public void SummonWithoutStonesIsRefusedByTheServer()
        {
            UserItemData stone = _game.Account.Items.Single(i => i.Number == 401);
            int held = stone.Stack;
            stone.Stack = 0;
            GameServer.Battle before = _game.Account.Battle;
            try
            {
                SummonGoblin();
                Start.Host.Wait(1);
                Assert.Contains("ActiveLabel: " + UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.BATTLE_START_ITEM_NOT_VALID), Screen());
                UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
                Start.Host.Wait(1);
                Assert.Equal("LandscapeBattleSummon", Application.loadedLevelName);
                Assert.Same(before, _game.Account.Battle);
                Assert.Equal(0, stone.Stack);
            }
            finally
            {
                stone.Stack = held;
            }
        }

        // A friend's summon: Home's alert names the friend and leads to the raid list, whose join makes the
        // player a member of that one battle (the friend's side beside its own, one monster); the friend
        // starts it, the end reaches both members with their rewards, and the finished battle leaves the list.
        [Fact]
        public void JoiningAFriendsRaidMakesTheJoinerAMemberOfItsBattle()
        {
            var other = _game.Server.Accounts["50002"] = GameServer.Account.Create("50002");
            other.Items.Add(new UserItemData { Number = 401, Stack = 1 });
            other.Friends.Add(new FriendInfo { LoginId = "50001", NickName = _game.Account.Info.NickName });
            _game.Account.Friends.Add(new FriendInfo { LoginId = "50002", NickName = other.Info.NickName });
            var otherSession = new GameServer.Session { Server = _game.Server, Account = other };
            GameServer.BattleHandlers.RegisterBattle(new Shared.BattleRegisterBattle.Request { MonsterNumber = 9001, ItemNumber = 401, Level = 3 }, otherSession);
            GameServer.Battle raid = other.Battle;
            Tap("HomeButton");
            Arrive<HomeScene>(SceneType.LandscapeBasic);
            Assert.Contains("BattleFriendNameLabel: Player50002", Screen());
            Tap("BattleFriendAlertObject");
            Arrive<RaidScene>(SceneType.LandscapeRaidList);
            Assert.Contains("LeaderNameLabel: Player50002", Screen());

            Tap("JoinButtonNormal");
            PartyBattleScene battle = BattleScene();
            Assert.Equal("Goblin", battle.EnemyObjects.BattleUiComponentEnemy.NameLabel.text);
            Assert.Equal("Player50002", battle.PartyObjects.BattleUiComponentParty[0].NameLabel.text);
            Assert.Same(raid.Data, _game.Account.Battle.Data);
            long money = other.Info.Money;
            PlaysToTheResultAndBack("LandscapeRaidList", ready: () => GameServer.BattleHandlers.LoadComplete(new Shared.BattleLoadComplete.Request { BattleHashId = raid.HashId }, otherSession));
            Assert.Equal(money + 100, other.Info.Money);
            Start.Host.Wait(1);
            Assert.DoesNotContain("LeaderNameLabel: Player50002", Screen());
        }

        // The world boss is on: Home's alert (the base menu's home button leads there) opens it. The attack's
        // damage stays off the boss's HP (its screen shows it after) and is the player's world-boss points.
        [Fact]
        public void WorldBossAttackIsFoughtToItsReward()
        {
            long hp = GameServer.Points.BossHp;
            long points = _game.Account.WorldBossPoint;
            if (Application.loadedLevelName != "LandscapeBasic")
            {
                Tap("HomeButton");
                Arrive<HomeScene>(SceneType.LandscapeBasic);
            }
            Tap("WorldBossAlertObject");
            var scene = Arrive<WorldBossScene>(SceneType.LandscapeWorldBoss);
            UICamera.Tap(scene.WorldBossObjects.ButtonAttack);
            Start.Host.Wait(0.5f);
            UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
            string result = PlaysToTheResultAndBack("LandscapeWorldBoss", false);
            Assert.Equal(BattleType.WorldBoss, Game.BattleDataManager.BattleData.Type);
            long gain = _game.Account.WorldBossPoint - points;
            Assert.True(gain > 0 && gain < hp);
            Assert.Contains("GetPointLabel: + " + gain.ToString("N0"), result);
            Assert.Equal(hp - gain, GameServer.Points.BossHp);
            Assert.Equal((hp - gain).ToString(), Arrive<WorldBossScene>(SceneType.LandscapeWorldBoss).BossInfoObjects.HpLabel.text);
        }

        // The day's last free attack (its battle left as it starts, as the paid one's: a fight would wear down the
        // boss the other world-boss test attacks), then the fourth asks to pay: without cash the server refuses it
        // (the shop's offer), with the cheat screen's cash it is paid; a new day gives three again.
        [Fact]
        public void WorldBossAttackPastTheDaysFreeOnesIsPaid()
        {
            GameServer.Account account = _game.Account;
            account.WorldBossDay = DateTime.UtcNow.Date;
            account.WorldBossAttacks = GameServer.BattleHandlers.FreeWorldBossAttacks - 1;
            int cost = GameServer.CardTables.Item(CashItemNumber.WorldBossRetry).Cash;
            if (Application.loadedLevelName != "LandscapeBasic")
            {
                Tap("HomeButton");
                Arrive<HomeScene>(SceneType.LandscapeBasic);
            }
            Tap("WorldBossAlertObject");
            var scene = Arrive<WorldBossScene>(SceneType.LandscapeWorldBoss);
            Assert.Equal("1회", scene.WorldBossObjects.AttackCountLabel.text);
            UICamera.Tap(scene.WorldBossObjects.ButtonAttack);
            Start.Host.Wait(0.5f);
            UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
            BattleScene();

            scene = Enter<WorldBossScene>(SceneType.LandscapeWorldBoss);
            Assert.Equal("0회", scene.WorldBossObjects.AttackCountLabel.text);
            UICamera.Tap(scene.WorldBossObjects.ButtonAttack);
            Start.Host.Wait(0.5f);
            Assert.True(ShowsText(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_USEGEM_CHECK, "battle", 1, "count", cost, "value", 0)), Screen());
            UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
            Start.Host.Wait(0.5f);
            Assert.True(ShowsText(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_USEGEM_NOTENOUGH)), Screen());
            Assert.Equal(GameServer.BattleHandlers.FreeWorldBossAttacks, account.WorldBossAttacks);
            UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.CancelButton);

            Say("cheat");
            Start.Host.Wait(1f);
            Say("type CheatScene/Cash/Input 100");
            Say("tap CheatScene/Cash/Button");
            Assert.True(RunUntil(() => Game.AccountInfo.GetTotalCash() == 100, 5));
            UICamera.Tap(scene.WorldBossObjects.ButtonAttack);
            Start.Host.Wait(0.5f);
            Assert.True(ShowsText(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.WORLDBOSS_USEGEM_CHECK, "battle", 1, "count", cost, "value", 100)), Screen());
            UICamera.Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
            BattleScene();
            Assert.Equal(100 - cost, account.Info.FreeCash);
            Assert.Equal(100 - cost, Game.AccountInfo.GetTotalCash());

            account.WorldBossDay = account.WorldBossDay.AddDays(-1);
            Assert.Equal("3회", Enter<WorldBossScene>(SceneType.LandscapeWorldBoss).WorldBossObjects.AttackCountLabel.text);
            account.Battle = null; // the left battle, which the raid list would show as the player's own
        }

        // The world map (the base menu's adventure button) shows the endless area's button.
        [Fact]
        public void EndlessAreaBattleIsFoughtToItsReward()
        {
            Tap("AdventureButton");
            Arrive<AreaListScene>(SceneType.LandscapeAreaList);
            Tap("LandscapeAreaList/Button9EndlessArea/ButtonEnter");
            var scene = Arrive<EndlessAreaScene>(SceneType.LandscapeEndlessArea);
            UICamera.Tap(scene.UserInfoComponent.ButtonBattle.ButtonEnable);
            PlaysToTheResultAndBack("LandscapeEndlessArea");
            Assert.Equal(BattleType.EndlessArea, Game.BattleDataManager.BattleData.Type);
        }

        // The world map's challenge button, its menu's challenge entry, the challenge middle zone
        // (the first list's row) and its mission (the second list's row).
        [Fact]
        public void ChallengeBattleIsFoughtToItsReward()
        {
            Tap("AdventureButton");
            Arrive<AreaListScene>(SceneType.LandscapeAreaList);
            Tap("LandscapeAreaList/Button10ChallengeArea/ButtonEnter");
            Tap("LandscapeAreaList/ChallengeButtonController/ButtonEnable");
            Tap("LandscapeAreaList/Grid/TemplateButton(Clone)/ButtonEnter");
            Assert.Contains("AreaNameLabel: Challenge", Screen());
            Tap("LandscapeAreaList/Grid/TemplateButton(Clone)/ButtonEnterController/ButtonEnable");
            var scene = Arrive<ChallengeAreaScene>(SceneType.LandscapeChallengeArea);
            UICamera.Tap(scene.BattleButton);
            PlaysToTheResultAndBack("LandscapeChallengeArea");
            Assert.Equal(BattleType.Challenge, Game.BattleDataManager.BattleData.Type);
        }

        // The challenge mission's deck detail popup, closed by its exit button as a cancel.
        [Fact]
        public void ChallengeDeckPopupClosesOnItsExitButton()
        {
            Tap("AdventureButton");
            Arrive<AreaListScene>(SceneType.LandscapeAreaList);
            Tap("LandscapeAreaList/Button10ChallengeArea/ButtonEnter");
            Tap("LandscapeAreaList/ChallengeButtonController/ButtonEnable");
            Tap("LandscapeAreaList/Grid/TemplateButton(Clone)/ButtonEnter");
            Tap("LandscapeAreaList/Grid/TemplateButton(Clone)/ButtonEnterController/ButtonEnable");
            var scene = Arrive<ChallengeAreaScene>(SceneType.LandscapeChallengeArea);
            BattlePopupComponent popup = scene.ChallengeLevelInfoObjects.BattlePopupComponent;
            UICamera.Tap(scene.ChallengeLevelInfoObjects.DeckDetailInfoButton);
            Start.Host.Wait(0.5f);
            Assert.True(popup.UserDeckInfoPopup.Root.activeInHierarchy);
            UICamera.Tap(popup.UserDeckInfoPopup.ExitButton);
            Start.Host.Wait(0.5f);
            Assert.False(popup.UserDeckInfoPopup.Root.activeInHierarchy);
            Assert.Equal(BattlePopupComponent.ClickedState.Cancel, popup.PopClickedStateInfo());
            Game.SceneMoveManager.MoveToHomeScene();
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic" && !Game.SceneMoveManager.IsSceneMoving, 10));
        }

        private static BattleWebSocketLog Said(string hashId, int seq, string message)
        {
            return new BattleWebSocketLog
            {
                BattleHashId = hashId, Seq = seq, Type = BattlwWebSocketLogType.Message,
                JsonValue = JsonDeserializer.EncodeJsonString(new WebSocketReceiveMessage { LoginId = "50002", NickName = "P", Message = message }),
            };
        }

        // Entries handed to the battle's own log manager in one poll: out of order, one sequence
        // twice (the later copy stands), one of another battle; the scene applies them in sequence,
        // each once, and the next poll asks after the highest.
        [Fact]
        public void BattleLogIsAppliedInSequenceEachOnce()
        {
            SummonGoblin();
            PartyBattleScene battle = BattleScene();
            string hashId = Game.BattleDataManager.BattleHashId;

            PartyBattleWebSocketManager manager = battle.BattleWebSocketManager;
            manager.AddWebSocketLog(Said(hashId, 3, "third"));
            manager.AddWebSocketLog(Said(hashId, 1, "first"));
            manager.AddWebSocketLog(Said(hashId, 2, "second?"));
            manager.AddWebSocketLog(Said("other", 4, "elsewhere"));
            manager.AddWebSocketLog(Said(hashId, 2, "second"));
            Start.Host.Wait(0.1f);

            Assert.Equal("P: first\nP: second\nP: third", battle.CommunicateObjects.MessageLabel.text);
            Assert.Equal(3, Game.BattleDataManager.LastBattleLogSeq);
            Game.SceneMoveManager.MoveToHomeScene();
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic" && !Game.SceneMoveManager.IsSceneMoving, 10));
        }
    }

    // An account left in an unfinished summon: its login reports the battle, and LoginScene takes the
    // player back into that same battle (the re-enter popup, then the party battle).
    public class BattleAtLoginTests
    {
        [Fact]
        public void UnfinishedBattleIsReenteredAtLogin()
        {
            var account = GameServer.Account.Create("50003");
            account.Items.Add(new UserItemData { Number = 401, Stack = 1 });
            using (new StartedGame(server =>
            {
                server.Accounts["50003"] = account;
                GameServer.BattleHandlers.RegisterBattle(new Shared.BattleRegisterBattle.Request { MonsterNumber = 9001, ItemNumber = 401, Level = 10 },
                    new GameServer.Session { Server = server, Account = account });
            }))
            {
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 20f));
                LoginScene.ProcessLogin("50003", string.Empty, Shared.Login.Publisher.Nortator, null);
                string reenter = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.BATTLE_RE_ENTER);
                Assert.True(RunUntil(() => ShowsText(reenter), 20f), StartedGame.Say("screen"));
                Start.Host.Wait(0.5f);
                UICamera.Tap(PersistentScene.Static.GeneralPopupComponent.AnnouncePopup.OkButton);
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapePartyBattle" && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 20f), Application.loadedLevelName);
                Assert.Equal(account.Battle.HashId, PersistentScene.Static.BattleDataManager.BattleHashId);
            }
        }
    }
}
