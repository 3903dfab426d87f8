using System;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game as the start joins it, with the server stand-in in this process on a free port and
    /// one account logged in through LoginScene; each card screen is opened from the card menu, its
    /// cards chosen through its picker, and its own buttons are tapped.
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
            // Cards in no deck, for the grow-card egg and two synthesize materials, and a worn card to recover.
            foreach (int number in new[] { 1001, 1002, 1003 })
            {
                Account.AddCard(number);
            }
            // Cards for the deck's free places (20, 23) and two evolve materials (21, 22).
            foreach (int number in new[] { 7001, 1004, 1004, 1004 })
            {
                Account.AddCard(number);
            }
            Account.Items.Add(new UserItemData { Number = 5001, Stack = 1 });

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

        /// <summary>Opens the card screen from the card menu, as the player does.</summary>
        private static void Open<T>(string menuButton) where T : BaseScene
        {
            StartedGame.Say("tap CardMenuButton");
            StartedGame.Say("tap " + menuButton);
            Assert.True(StartedGame.RunUntil(() => UnityEngine.Object.FindObjectOfType<T>() != null && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            Start.Host.Wait(1);
        }

        /// <summary>Taps the scene's button that opens the card picker, the rows of these slots in its list, then its confirm button; the scene it returns to.</summary>
        private static T Pick<T>(Func<T, GameObject> button, params int[] slots) where T : MonoBehaviour
        {
            Tap(button(UnityEngine.Object.FindObjectOfType<T>()));
            Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeCardList" && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            Start.Host.Wait(1);
            CardListSelectController list = UnityEngine.Object.FindObjectOfType<CardListScene>().CardListSelectController;
            foreach (int slot in slots)
            {
                // The list shows the rows around its focus; a row off the screen is reached by tapping the shown row
                // nearest it, tapped again to let it go where the tap chose it.
                for (int tries = 0; tries < 3 && list.GetCardComponent(slot) == null; tries++)
                {
                    List<int> sorted = list.GetSortedUserCardList().Select(c => c.UserCardInfo.SlotIndex).ToList();
                    int near = sorted.Where(s => list.GetCardComponent(s) != null).OrderBy(s => Math.Abs(sorted.IndexOf(s) - sorted.IndexOf(slot))).First();
                    bool chosen = list.GetSelectedUserCardIndices().Contains(near);
                    Tap(list.GetCardComponent(near).gameObject, 1);
                    if (!chosen && list.GetSelectedUserCardIndices().Contains(near))
                    {
                        Tap(list.GetCardComponent(near).gameObject, 0.5f);
                    }
                }
                Tap(list.GetCardComponent(slot).gameObject, 0.5f);
            }
            Tap(UnityEngine.Object.FindObjectOfType<CardListScene>().CardCardListObjects.ConfirmButton.ButtonEnable);
            Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName != "LandscapeCardList" && !Game.SceneMoveManager.IsSceneMoving, 10f));
            Start.Host.Wait(1);
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        /// <summary>The base menu's egg button, then the first egg slot's empty button (its grow and recover buttons).</summary>
        private static RecoverySlotTemplateComponent OpenEmptyEggSlot()
        {
            StartedGame.Say("tap BaseMenuButton");
            StartedGame.Say("tap EggButton");
            RecoverySlotTemplateComponent slot = null;
            Assert.True(StartedGame.RunUntil(() => (slot = UnityEngine.Object.FindObjectsOfType<RecoverySlotTemplateComponent>().FirstOrDefault(s => s.Data != null && s.Data.EggSlot == 1)) != null, 10f), Application.loadedLevelName);
            Start.Host.Wait(1);
            Tap(slot.EmptySlotButton, 0.5f);
            return slot;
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
            Open<CardEnhanceScene>("CardEnhanceButton");
            Pick<CardEnhanceScene>(s => s.CardEnhanceInfos.BaseCardButton, 4);
            var scene = Pick<CardEnhanceScene>(s => s.CardEnhanceInfos.BurnCardButton, 5);
            Tap(scene.CardEnhanceInfos.OkButton.ButtonEnable);

            UserCardInfo enhanced = Game.UserCardInfoList.GetInfo(4);
            Assert.Equal(2, enhanced.Level);
            Assert.Equal(1, enhanced.EnhanceCount);
            Assert.Null(Game.UserCardInfoList.GetInfo(5));
            Assert.Equal(money - Game.CommonDataManager.CommonTableData.CardEnhance_Money_Cost, Game.AccountInfo.Money);
            Assert.Contains("CurrLevelLabel: 2", Screen());
        }

        // The burned cards' experience, and an evolve material's evolve points (half the first step's), for the evolve
        // money; a second material fills the step, and the evolve count rises.
        [Fact]
        public void EvolveGivesTheBurnedCardsExperienceAndTheMaterialsEvolvePointsForTheEvolveMoney()
        {
            long money = Game.AccountInfo.Money;
            Open<CardEvolveScene>("CardEvolveButton");
            Pick<CardEvolveScene>(s => s.CardEvolveInfos.BaseCardButton, 6);
            var scene = Pick<CardEvolveScene>(s => s.CardEvolveInfos.BurnCardAddButton, 8, 21);
            Tap(scene.CardEvolveInfos.OkButton.ButtonEnable);

            Assert.Equal(2, Game.UserCardInfoList.GetInfo(6).Level);
            Assert.Null(Game.UserCardInfoList.GetInfo(8));
            Assert.Equal(money - 2 * Game.CommonDataManager.CommonTableData.CardEvolve_Money_Cost[0], Game.AccountInfo.Money);
            Assert.Contains("EvolvePointLabel: 50.00%", Screen());

            scene = Pick<CardEvolveScene>(s => s.CardEvolveInfos.BurnCardAddButton, 22);
            Tap(scene.CardEvolveInfos.OkButton.ButtonEnable);
            Assert.Equal(1, Game.UserCardInfoList.GetInfo(6).EvolveCount);
            Assert.Equal(1, _game.Account.Card(6).EvolveCount);
            Assert.Contains("CurEvolveCountLabel: 1 / 2", Screen());
        }

        [Fact]
        public void SellingTwoCardsPaysTheirValue()
        {
            long money = Game.AccountInfo.Money;
            Open<CardSellScene>("CardSellButton");
            var scene = Pick<CardSellScene>(s => s.CardSellInfos.ManualAddButton, 10, 11);
            Tap(scene.CardSellInfos.OkButton.ButtonEnable);

            Assert.Null(Game.UserCardInfoList.GetInfo(10));
            Assert.Null(Game.UserCardInfoList.GetInfo(11));
            Assert.Equal(money + 2 * 5, Game.AccountInfo.Money);
            Assert.DoesNotContain(_game.Account.Cards, c => c.SlotIndex == 10 || c.SlotIndex == 11);
        }

        [Fact]
        public void StoredCardLeavesTheListAndComesBack()
        {
            Open<CardStorageScene>("CardStorageButton");
            var scene = Pick<CardStorageScene>(s => s.CardStorageInfos.CardGetInButton.ButtonEnable, 13);
            Tap(scene.CardStorageInfos.GetInOkButton.ButtonEnable);
            Confirm();
            Confirm();
            Assert.Null(Game.UserCardInfoList.GetInfo(13));
            Assert.Equal(13, _game.Account.Storage.Single().UserCardInfo.SlotIndex);

            scene = Pick<CardStorageScene>(s => s.CardStorageInfos.CardGetOutButton.ButtonEnable, 13);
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
            Open<CardSynthesizeScene>("CardSynthesizeButton");
            Pick<CardSynthesizeScene>(s => s.CardSynthesizeInfos.ButtonTargetCard, recipe.Index);
            Pick<CardSynthesizeScene>(s => s.CardSynthesizeInfos.CardPrime.ButtonSelect, 18);
            Pick<CardSynthesizeScene>(s => s.CardSynthesizeInfos.CardSub1.ButtonSelect, 12);
            var scene = Pick<CardSynthesizeScene>(s => s.CardSynthesizeInfos.CardSub2.ButtonSelect, 19);
            Tap(scene.CardSynthesizeInfos.OkButton.ButtonEnable);

            Assert.Contains(Game.UserCardInfoList, c => c.CardNumber == recipe.CardNumber);
            Assert.Null(Game.UserCardInfoList.GetInfo(18));
            Assert.Equal(money - recipe.Price, Game.AccountInfo.Money);
        }

        [Fact]
        public void CraftBreakTurnsTheCardIntoMaterial()
        {
            Open<CraftBreakScene>("CraftBreakButton");
            var scene = Pick<CraftBreakScene>(s => s.SceneInfos.CardAddButton, 9);
            Tap(scene.SceneInfos.OkButton.ButtonEnable);
            Confirm();

            Assert.Null(Game.UserCardInfoList.GetInfo(9));
            Assert.True(Game.UserItemInfoList.GetItemCount(2001) >= 1);
        }

        // A grow egg takes minutes (15 for a level 1 card); the recovery screen's finish-now, a cash a minute left, is
        // refused by the server without the cash, then done with it, and the egg received.
        [Fact]
        public void GrowCardEggIsFinishedNowForItsCashAndReceivedOneLevelUp()
        {
            RecoverySlotTemplateComponent slot = OpenEmptyEggSlot();
            Pick<RecoveryListScene>(s => slot.GrowCardButton, 17);
            Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeRecovery" && !Game.SceneMoveManager.IsSceneMoving, 10f), Screen());
            Start.Host.Wait(1);
            RecoveryScene recovery = UnityEngine.Object.FindObjectOfType<RecoveryScene>();
            Assert.StartsWith("00:14:", recovery.RecoveryObjects.TimeLeftValueLabel.text);
            Assert.Equal("15 " + UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.STAT_CASH), recovery.OwnerObjects.FinishPriceValueLabel.text);
            _game.Account.Info.Cash = _game.Account.Info.FreeCash = 5;
            Tap(recovery.OwnerObjects.FinishNowButton.ButtonEnable);
            Confirm();
            Assert.Contains(": " + UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.RECOVERY_INSTANT_CASH_NOT_ENOUGH), Screen());
            Tap(Game.GeneralPopupComponent.AnnouncePopup.OkButton);

            _game.Account.Info.Cash = 20;
            Tap(recovery.OwnerObjects.FinishNowButton.ButtonEnable);
            Confirm();
            Assert.Equal(10, _game.Account.Info.Cash + _game.Account.Info.FreeCash);
            Assert.Equal("00:00:00", recovery.RecoveryObjects.TimeLeftValueLabel.text);
            Tap(recovery.OwnerObjects.ReceiveButton);

            Assert.Equal(2, Game.UserCardInfoList.GetInfo(17).Level);
            Assert.True(_game.Account.Eggs[0].IsEmpty());
        }

        [Fact]
        public void WornCardPickedFromTheItemListIsRecoveredAsItsCard()
        {
            int cards = _game.Account.Cards.Count;
            RecoverySlotTemplateComponent slot = OpenEmptyEggSlot();
            Tap(slot.RecoveryButton);
            Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeItemList" && !Game.SceneMoveManager.IsSceneMoving, 10f), Application.loadedLevelName);
            Start.Host.Wait(1);
            var picker = UnityEngine.Object.FindObjectOfType<ItemListScene>();
            Tap(picker.ItemListSelectController.GetCardComponent(5001).gameObject, 0.5f);
            Tap(picker.ItemListObjects.ConfirmButton.gameObject);

            // The worn card's egg takes no time: it is received at once, as the card the item names.
            Assert.True(StartedGame.RunUntil(() => _game.Account.Cards.Count == cards + 1, 10f));
            Assert.Equal(1001, _game.Account.Cards.Last().CardNumber);
            Assert.Equal(0, Game.UserItemInfoList.GetItemCount(5001));
            Assert.True(_game.Account.Eggs[0].IsEmpty());
        }

        // The deck screen's edit on deck 0 (cards 1 to 3, passive 14): its third card taken out, three list cards put in
        // up to the fifth place, saved on the server; without its leader the scene's own check refuses the save.
        [Fact]
        public void DeckEditedUpToTheFifthCardIsSavedAndWithoutItsLeaderRefused()
        {
            Open<DeckSettingScene>("CardDeckButton");
            var scene = UnityEngine.Object.FindObjectOfType<DeckSettingScene>();
            while (Game.AccountInfo.CurrentDeckNo != 0)
            {
                Tap(scene.DeckSettingObjects.NextDeckButton);
            }
            Func<int, GameObject> deckCard = place => scene.DeckSettingObjects.DeckPanelList1[place].DeckCardPosition.GetComponentsInChildren<ThumbnailTemplateComponent>().Single().gameObject;
            Func<string, long> total = label => long.Parse(Screen().Split('\n').Single(l => l.StartsWith("  " + label + ": ")).Split(':')[1]);
            long atk = total("TotalAtkOriginal");
            Tap(scene.DeckSettingObjects.EditButtonAllSlot);
            Tap(deckCard(2), 0.5f);
            Assert.Equal(atk - 120, total("TotalAtkNew"));
            foreach (int slot in new[] { 20, 23, 3 })
            {
                Tap(scene.CardListSelectController.GetCardComponent(slot).gameObject, 0.5f);
            }
            Tap(scene.DeckSettingObjects.SaveButtonAllSlot);
            Assert.Equal(new[] { 1, 2, 20, 23, 3 }, _game.Account.Decks[0].ActiveIndices);
            Assert.Equal(atk + 300 + 50, total("TotalAtkOriginal"));

            Tap(scene.DeckSettingObjects.EditButtonAllSlot);
            Tap(deckCard(0), 0.5f);
            Tap(scene.DeckSettingObjects.SaveButtonAllSlot);
            Assert.Contains(": " + UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.CARD_DECK_SETTING_NOLEADERCARD), Screen());
            Tap(Game.GeneralPopupComponent.AnnouncePopup.OkButton);
            Tap(scene.DeckSettingObjects.CancelButtonAllSlot);
            Assert.Equal(1, _game.Account.Decks[0].ActiveIndices[0]);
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
