using System;
using System.Linq;
using Shared;
using Shared.DataClass;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game as the start joins it, with the server stand-in in this process on a free port and
    /// one account logged in through LoginScene; each card screen is opened as its picker leaves it
    /// and its own buttons are tapped.
    /// </summary>
    public class CardGame : IDisposable
    {
        readonly StartedGame _started;
        public readonly GameServer.Account Account = GameServer.Account.Create("40001");

        public GameServer.Server Server { get { return _started.Server; } }

        public CardGame()
        {
            foreach (int number in new[] { 1001, 1001, 1002, 1001, 1002, 1003, 1003, 1003, 1002, 1003 })
            {
                Account.AddCard(number);
            }
            // Deck 0's passive card is of another role than its leader; deck 1's two cards share one.
            Account.Decks[0].PassiveIndices = new[] { Account.AddCard(1002).SlotIndex };
            Account.Deck(1).ActiveIndices = new[] { Account.AddCard(1001).SlotIndex };
            Account.Deck(1).PassiveIndices = new[] { Account.AddCard(1001).SlotIndex };

            _started = new StartedGame(server => server.Accounts["40001"] = Account);
            Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 20f));
            StartedGame.LogInPastLobbyTutorial("40001");
            StartedGame.CloseNewPlayerBonusPopups();
            Start.Host.Wait(2);
        }

        public void Dispose()
        {
            _started.Dispose();
        }
    }

    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection : ICollectionFixture<CardGame>
    {
    }

    [Collection("Game")]
    public class CardTests
    {
        private readonly CardGame _game;

        public CardTests(CardGame game)
        {
            _game = game;
        }

        private static PersistentScene Game { get { return PersistentScene.Static; } }

        /// <summary>Opens the scene as the card picker returns to it, with these slots chosen.</summary>
        private static T Open<T>(SceneType scene, CardListScene.CardListInfoSubType type, int baseSlot, params int[] chosen) where T : BaseScene
        {
            CardListSetupData setup = Game.CardListSetupData;
            setup.Type = type;
            if (baseSlot >= 0)
            {
                setup.BaseCard = new CardSlotInfo(Game.UserCardInfoList.GetInfo(baseSlot));
            }
            setup.SelectedCardList.Clear();
            setup.SelectedCardList.AddRange(chosen.Select(slot => new CardSlotInfo(Game.UserCardInfoList.GetInfo(slot))));
            Game.SceneMoveManager.MoveScene(scene);
            Start.Host.Wait(2);
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        private static void Tap(GameObject button, float seconds = 2)
        {
            UICamera.Tap(button);
            Start.Host.Wait(seconds);
        }

        private static void Confirm()
        {
            Tap(Game.GeneralPopupComponent.MessagePopup.OkButton);
        }

        private static string Screen()
        {
            return StartedGame.Say("screen");
        }

        [Fact]
        public void EnhanceRaisesTheBaseByItsCopyAndCostsTheEnhanceMoney()
        {
            long money = Game.AccountInfo.Money;
            var scene = Open<CardEnhanceScene>(SceneType.LandscapeEnhance, CardListScene.CardListInfoSubType.EnhanceBurn, 4, 5);
            Tap(scene.CardEnhanceInfos.OkButton.ButtonEnable);

            UserCardInfo enhanced = Game.UserCardInfoList.GetInfo(4);
            Assert.Equal(2, enhanced.Level);
            Assert.Equal(1, enhanced.EnhanceCount);
            Assert.Null(Game.UserCardInfoList.GetInfo(5));
            Assert.Equal(money - Game.CommonDataManager.CommonTableData.CardEnhance_Money_Cost, Game.AccountInfo.Money);
            Assert.Contains("CurrLevelLabel: 2", Screen());
        }

        [Fact]
        public void EvolveGivesTheBurnedCardsExperienceForTheEvolveMoney()
        {
            long money = Game.AccountInfo.Money;
            var scene = Open<CardEvolveScene>(SceneType.LandscapeEvolve, CardListScene.CardListInfoSubType.EvolveBurn, 6, 8);
            Tap(scene.CardEvolveInfos.OkButton.ButtonEnable);

            Assert.Equal(2, Game.UserCardInfoList.GetInfo(6).Level);
            Assert.Null(Game.UserCardInfoList.GetInfo(8));
            Assert.Equal(money - Game.CommonDataManager.CommonTableData.CardEvolve_Money_Cost[0], Game.AccountInfo.Money);
        }

        [Fact]
        public void SellingTwoCardsPaysTheirValue()
        {
            long money = Game.AccountInfo.Money;
            var scene = Open<CardSellScene>(SceneType.LandscapeSell, CardListScene.CardListInfoSubType.Sell, -1, 10, 11);
            Tap(scene.CardSellInfos.OkButton.ButtonEnable);

            Assert.Null(Game.UserCardInfoList.GetInfo(10));
            Assert.Null(Game.UserCardInfoList.GetInfo(11));
            Assert.Equal(money + 2 * 5, Game.AccountInfo.Money);
            Assert.DoesNotContain(_game.Account.Cards, c => c.SlotIndex == 10 || c.SlotIndex == 11);
        }

        [Fact]
        public void StoredCardLeavesTheListAndComesBack()
        {
            var scene = Open<CardStorageScene>(SceneType.LandscapeCardStorage, CardListScene.CardListInfoSubType.GetInStorage, -1, 13);
            Tap(scene.CardStorageInfos.GetInOkButton.ButtonEnable);
            Confirm();
            Confirm();
            Assert.Null(Game.UserCardInfoList.GetInfo(13));
            Assert.Equal(13, _game.Account.Storage.Single().UserCardInfo.SlotIndex);

            Game.CardStorageListSetupData.SelectedCardList.Add(new CardSlotInfo(Game.UserCardStorageInfoList.GetInfo(13).UserCardInfo));
            scene = Open<CardStorageScene>(SceneType.LandscapeCardStorage, CardListScene.CardListInfoSubType.GetOutStorage, -1);
            Tap(scene.CardStorageInfos.GetOutOkButton.ButtonEnable);
            Confirm();
            Confirm();
            Assert.NotNull(Game.UserCardInfoList.GetInfo(13));
            Assert.Empty(_game.Account.Storage);
        }

        [Fact]
        public void LockButtonLocksTheCard()
        {
            GameObject card = Game.BuildCardSmallImage(new BuildCardInfo(Game.UserCardInfoList.GetInfo(7), Game.CardDataManager.GetCardData(1001), Vector3.one, Game.transform));
            Start.Host.Wait(0.1f);
            Tap(card.GetComponent<CardTemplateComponent>().LockButton);

            Assert.True(Game.UserCardInfoList.GetInfo(7).Locked);
            Assert.True(_game.Account.Card(7).Locked);
        }

        [Fact]
        public void SynthesizeTurnsThreeMaterialsIntoTheRecipesCard()
        {
            long money = Game.AccountInfo.Money;
            CraftUniqueData recipe = Game.CraftQRareDataManager.GetData(1);
            Game.CardListSetupData.BaseCard = new CardSlotInfo(Game.CardDataManager.GetCardData(recipe.CardNumber), recipe);
            var scene = Open<CardSynthesizeScene>(SceneType.LandscapeSynthesize, CardListScene.CardListInfoSubType.SynthesizeNormal, -1, 2, 12, 3);
            Tap(scene.CardSynthesizeInfos.OkButton.ButtonEnable);

            Assert.Contains(Game.UserCardInfoList, c => c.CardNumber == recipe.CardNumber);
            Assert.Null(Game.UserCardInfoList.GetInfo(2));
            Assert.Equal(money - recipe.Price, Game.AccountInfo.Money);
        }

        [Fact]
        public void CraftBreakTurnsTheCardIntoMaterial()
        {
            var scene = Open<CraftBreakScene>(SceneType.LandscapeCraftBreak, CardListScene.CardListInfoSubType.CraftBreak, -1, 9);
            Tap(scene.SceneInfos.OkButton.ButtonEnable);
            Confirm();

            Assert.Null(Game.UserCardInfoList.GetInfo(9));
            Assert.True(Game.UserItemInfoList.GetItemCount(2001) >= 1);
        }

        [Fact]
        public void GrowCardEggIsAddedAndReceivedOneLevelUp()
        {
            Game.RecoverySceneContext.EggSlot = 1;
            Open<RecoveryListScene>(SceneType.LandscapeRecoveryList, CardListScene.CardListInfoSubType.GrowCard, 1);
            Assert.Equal("LandscapeRecovery", Application.loadedLevelName);
            Tap(UnityEngine.Object.FindObjectOfType<RecoveryScene>().OwnerObjects.ReceiveButton);

            Assert.Equal(2, Game.UserCardInfoList.GetInfo(1).Level);
            Assert.True(_game.Account.Eggs[0].IsEmpty());
        }

        [Fact]
        public void LeaderOfAnotherRoleIsRefusedThenTheNextDecksPassiveCardLeads()
        {
            Game.SceneMoveManager.MoveScene(SceneType.LandscapeDeckSetting);
            Start.Host.Wait(2);
            var scene = UnityEngine.Object.FindObjectOfType<DeckSettingScene>();
            // Deck 0's passive card is of another role than its leader: the scene's own check refuses it.
            Tap(scene.DeckLeaderObjects.ButtonChange);
            Assert.Contains(": " + UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.CARD_LEADER_CHANGE_PASSIVE_ROLE_FAILED), Screen());
            Tap(Game.GeneralPopupComponent.AnnouncePopup.OkButton);

            // The next deck becomes the current one, and its passive card (of its leader's role) its leader.
            Tap(scene.DeckSettingObjects.NextDeckButton);
            Assert.Equal(1, Game.AccountInfo.CurrentDeckNo);
            Assert.Equal(1, _game.Account.Info.CurrentDeckNo);
            Tap(scene.DeckLeaderObjects.ButtonChange);
            Assert.Equal(16, Game.AccountInfo.LeaderCardSlotIndex);
            Assert.Equal(16, _game.Account.Info.LeaderCardSlotIndex);
        }

        // Home's egg speed-up (the base menu's home button back from another screen), its cost read from the
        // list by the tries used: with too little Fp the popup's own check refuses it; with enough, one try
        // is spent and its cost paid.
        [Fact]
        public void EggSpeedUpIsRefusedWithoutTheFpThenDone()
        {
            Game.SceneMoveManager.MoveScene(SceneType.LandscapeDeckSetting);
            Start.Host.Wait(2);
            StartedGame.Say("tap HomeButton");
            Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeBasic" && !Game.SceneMoveManager.IsSceneMoving, 10));
            HomeScene.EggAccelObjectContainer accel = UnityEngine.Object.FindObjectOfType<HomeScene>().EggAccelObjects;
            Assert.True(StartedGame.RunUntil(() => accel.ButtonEggAccel.activeSelf, 5));
            _game.Account.Info.RemainEggAccelCount = GameServer.HomeHandlers.BasicEggAccelCount;
            _game.Account.Info.Fp = 5;
            Tap(accel.ButtonEggAccel);
            Assert.Equal("10", accel.CostFpLabel.text);
            Tap(accel.ButtonOk);
            Assert.Equal(UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.RECOVERY_ACCEL_NOT_ENOUGH_FP), accel.ErrorMessageLabel.text);
            Tap(accel.ButtonCancel);

            _game.Account.Info.Fp = 25;
            Tap(accel.ButtonEggAccel);
            Tap(accel.ButtonOk);
            Assert.Equal(15, _game.Account.Info.Fp);
            Assert.Equal(15, Game.AccountInfo.Fp);
            Assert.Equal(GameServer.HomeHandlers.BasicEggAccelCount - 1, _game.Account.Info.RemainEggAccelCount);
        }
    }
}
