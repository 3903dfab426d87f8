using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.StartedGame;

namespace Game.Tests
{
    public class MapTests
    {
        // Three cells ahead of a start cell, and one branch cell left of the middle one.
        const string Area = "{\"Tiles\":[{\"CellX\":0,\"CellY\":0},{\"CellX\":0,\"CellY\":1},{\"CellX\":0,\"CellY\":2},{\"CellX\":-1,\"CellY\":1}]," +
            "\"Events\":[{\"MapEventType\":\"Start\",\"TileList\":[0,0]},{\"EventId\":3,\"MapEventType\":\"GetMoney\",\"TileList\":[0,2]}]}";
        const string Prop = "{\"Map\":{\"CameraFov\":25},\"Props\":[],\"Paths\":[{\"FromTileCellX\":0,\"FromTileCellY\":0,\"ToTileCellX\":0,\"ToTileCellY\":1,\"PointList\":[0,0,0,0,500,1000]}]}";

        [Fact]
        public void LoadsTilesEventsAndPathsOfAnArea()
        {
            var area = TileHelper.LoadArea(Area, Prop);

            Assert.Equal(4, area.TileList.Count);
            Assert.Equal(new Vector3(-1, 0, 1), area.GetTile(-1, 1).transform.position);
            Assert.Equal(MapEventType.GetMoney, area.GetTileEventList(0, 2).Single().MapEventType);
            Assert.Same(area.GetTile(0, 0), area.GetEventByType(MapEventType.Start).Single().TileList.Single());
            Assert.Equal(new Vector3(0, 0.5f, 1), area.PathList.Single().PointList[1]);
            Assert.Equal(25f, area.MapComponent.CameraFov);
        }

        [Fact]
        public void WalksPathsForwardAndLeftFromTheStart()
        {
            TileHelper.LoadArea(Area, Prop);

            var paths = TileHelper.RecalculatePathList()
                .Select(p => (p.FromTileCellX, p.FromTileCellY, p.ToTileCellX, p.ToTileCellY)).ToList();

            // The entry from one cell behind the start, then every step toward +Y or -X that has a tile.
            Assert.Equal(new[] { (0, -1, 0, 0), (0, 0, 0, 1), (0, 1, 0, 2), (0, 1, -1, 1) }, paths);
            // With no ground under them a step's points are its two ends.
            var step = TileHelper.RecalculatePathList()[3];
            Assert.Equal(new[] { new Vector3(0, 0, 1), new Vector3(-1, 0, 1) }, step.PointList);
        }

        static T Find<T>(Func<T, bool> which) where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(which);
        }

        // Boots the game against a server of its own (as StartTests does), logs a new account in,
        // taps through the lobby tutorial, closes the daily check's popups and opens the world map
        // from the home menu; then the job.
        static void OnWorldMap(Action<GameServer.Account> job)
        {
            using (var game = new StartedGame())
            {
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f));
                var account = game.Server.Accounts["30001"] = GameServer.Account.Create("30001");
                LoginScene.ProcessLogin("30001", string.Empty, Shared.Login.Publisher.Nortator, null);
                Assert.True(RunUntil(() => PersistentScene.Static.TutorialProcessor.IsInTutorial, 20f));
                for (int tap = 0; tap < 20 && PersistentScene.Static.TutorialProcessor.IsInTutorial; tap++)
                {
                    UICamera.Tap(GameObject.Find("WholeScreenClickHandler"));
                    Start.Host.Wait(0.3f);
                }
                CloseNewPlayerBonusPopups();
                UICamera.Tap(GameObject.Find("AdventureButton"));
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAreaList" && ShowsText("Forest Path"), 20f));
                job(account);
            }
        }

        // The world map's button of the kind, its middle zone, then the small zone's enter button.
        static void TapIntoZone(string worldMapButton, int middleZone, int smallZone)
        {
            UICamera.Tap(GameObject.Find("LandscapeAreaList/" + worldMapButton + "/ButtonEnter"));
            Assert.True(RunUntil(() => Find<MiddleZoneTemplateComponent>(t => t.ZoneData != null && t.ZoneData.ZoneNumber == middleZone) != null, 5f));
            UICamera.Tap(Find<MiddleZoneTemplateComponent>(t => t.ZoneData.ZoneNumber == middleZone).ButtonEnter);
            Assert.True(RunUntil(() => Find<SmallZoneTemplateComponent>(t => t.ZoneNumber == smallZone) != null, 5f));
            UICamera.Tap(Find<SmallZoneTemplateComponent>(t => t.ZoneNumber == smallZone).ButtonEnterController.ButtonEnable);
        }

        [Fact]
        public void WorldMapListsTheZoneAndEnteringItShowsItsMap()
        {
            OnWorldMap(account =>
            {
                // Entering with no SP left is answered by the scene's own SP recovery path: with no
                // cash to spend, its not-enough-cash message.
                account.Info.Sp.Value = 0;
                TapIntoZone("Button1Scenario", 1, 101);
                string noCash = UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
                Assert.True(RunUntil(() => ShowsText(noCash), 10f));
                Assert.Equal("LandscapeAreaList", Application.loadedLevelName);

                account.Info.Sp.Value = 10;
                UICamera.Tap(Find<SmallZoneTemplateComponent>(t => t.ZoneNumber == 101).ButtonEnterController.ButtonEnable);
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAdventure" && ShowsText("Forest Path"), 20f));
                Assert.Equal(9, account.Info.Sp.Value);
                Assert.Equal(101, account.AreaMap.ZoneNumber);
            });
        }

        // Taps through what the adventure shows between steps (the zone's cut scene, its speaks)
        // until a tap on the map (the scene's OnPress) is taken as a step: the server's cell moves.
        static void Step(AdventureScene scene, GameServer.Account account)
        {
            int cellY = account.AreaMap.CellY;
            for (int tap = 0; tap < 60 && account.AreaMap.CellY == cellY; tap++)
            {
                bool showing = scene.SpeakProcessorManager.IsSpeakProcessorExist() || PersistentScene.Static.CutSceneProcessor.IsInProgress();
                UICamera.Tap(showing ? GameObject.Find("WholeScreenClickHandler") : scene.gameObject);
                Start.Host.Wait(0.5f);
            }
            Assert.Equal(cellY + 1, account.AreaMap.CellY);
            Assert.True(RunUntil(() => Vector3.Distance(scene.GetPlayerPosition(), new Vector3(0, 0, cellY + 1)) < 0.01f, 10f));
        }

        [Fact]
        public void StepsAlongThePathMeetTheirEvents()
        {
            OnWorldMap(account =>
            {
                TapIntoZone("Button1Scenario", 1, 101);
                // The zone's cut scene first, a tap a line, then its speak.
                Assert.True(RunUntil(() => ShowsText("A path opens into the forest."), 30f));
                for (int tap = 0; tap < 10 && PersistentScene.Static.CutSceneProcessor.IsInProgress(); tap++)
                {
                    UICamera.Tap(GameObject.Find("WholeScreenClickHandler"));
                    Start.Host.Wait(0.5f);
                }
                Assert.True(RunUntil(() => ShowsText("The woods are quiet today."), 10f));
                var scene = UnityEngine.Object.FindObjectOfType<AdventureScene>();
                long money = PersistentScene.Static.AccountInfo.Money;
                Step(scene, account);
                Step(scene, account);
                // The money event: the pickup's reward reaches the player's stats.
                Assert.True(RunUntil(() => PersistentScene.Static.AccountInfo.Money == money + 50, 10f));
                Step(scene, account);
                Assert.True(RunUntil(() => ShowsText("Something glints under the leaves."), 10f));
                Step(scene, account);
            });
        }

        // Taken up where the player left zone 101 (the server's map at cell 4): the map's monster
        // (cell 5) leads to a battle fought to its result and back to the map, its chest (cell 6)
        // gives a Goblin stone; that last cell clears the zone, whose complete button leads back to
        // the world map, where the next small zone is now open.
        [Fact]
        public void MapsMonsterIsFoughtAndItsChestOpenedOnTheWayToTheClear()
        {
            OnWorldMap(account =>
            {
                account.AreaMap = new Shared.DataClass.UserAreaMapData { ZoneNumber = 101, CellY = 4, ActiveTriggerEvents = new int[0], PrevLevel = 1, PostLevel = 1 };
                // Cards strong enough that the stand-in's rounds end the battle in a few seconds.
                account.Cards.ForEach(card => card.Level = 30);
                TapIntoZone("Button1Scenario", 1, 101);
                // An unfinished zone is taken up once the game's notice of it is closed.
                string reEnter = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_ENTER_ALREADY_ENTERED);
                PopupMessageComponent popups = PersistentScene.Static.GeneralPopupComponent;
                PopupMessageComponent.PopupPanelContainer notice = null;
                Assert.True(RunUntil(() => (notice = new[] { popups.AnnouncePopup, popups.MessagePopup }.FirstOrDefault(p => p.Root.activeInHierarchy)) != null && ShowsText(reEnter), 10f));
                for (int tap = 0; tap < 10 && notice.Root.activeInHierarchy; tap++)
                {
                    UICamera.Tap(notice.OkButton);
                    Start.Host.Wait(0.5f);
                }
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAdventure" && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 30f));
                var scene = UnityEngine.Object.FindObjectOfType<AdventureScene>();
                for (int tap = 0; tap < 60 && account.AreaMap.CellY == 4; tap++)
                {
                    UICamera.Tap(scene.SpeakProcessorManager.IsSpeakProcessorExist() ? GameObject.Find("WholeScreenClickHandler") : scene.gameObject);
                    Start.Host.Wait(0.5f);
                }
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapePartyBattle" && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 30f));
                var battle = GameObject.Find("LandscapePartyBattle").GetComponent<PartyBattleScene>();
                Assert.Equal("Goblin", battle.EnemyObjects.BattleUiComponentEnemy.NameLabel.text);
                UICamera.Tap(battle.ReadyObjects.ReadyButton);
                Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<BattleResultComponent>() != null, 60f));
                for (int tap = 0; tap < 30 && Application.loadedLevelName == "LandscapePartyBattle"; tap++)
                {
                    BattleResultComponent result = UnityEngine.Object.FindObjectOfType<BattleResultComponent>();
                    if (result != null)
                    {
                        UICamera.Tap(result.CloseButton);
                    }
                    Start.Host.Wait(0.5f);
                }
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAdventure" && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 30f));

                scene = UnityEngine.Object.FindObjectOfType<AdventureScene>();
                int stones = PersistentScene.Static.UserItemInfoList.GetItemCount(401);
                Step(scene, account);
                Assert.True(RunUntil(() => PersistentScene.Static.UserItemInfoList.GetItemCount(401) == stones + 1, 10f));

                for (int tap = 0; tap < 40 && !scene.IsComplete; tap++)
                {
                    UICamera.Tap(GameObject.Find("WholeScreenClickHandler"));
                    Start.Host.Wait(0.5f);
                }
                Assert.True(scene.IsComplete);
                UICamera.Tap(scene.CompleteObjects.CompleteButton.ButtonEnable);
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAreaList" && ShowsText("Forest Gate"), 20f));
                Assert.Equal(1, account.AdventureProgress[1].ZoneIndex);
            });
        }

        [Fact]
        public void DimensionEntersAndFliesOnByItself()
        {
            OnWorldMap(account =>
            {
                TapIntoZone("Button6Trigger", 2, 201);
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeDimension", 20f));
                var scene = UnityEngine.Object.FindObjectOfType<DimensionScene>();

                // With auto move on, the flight asks for its first move itself and shows its reward.
                UICamera.Tap(scene.UiObjects.AutoButton.gameObject);
                Assert.True(RunUntil(() => account.AreaMap.MoveCount == 1, 20f));
                Assert.True(RunUntil(() => ShowsText("+100"), 10f));

                // The last move is the player's tap; the cleared dimension's complete button leads
                // back to the world map.
                Assert.True(RunUntil(() => !PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled(), 10f));
                for (int tap = 0; tap < 40 && !account.AreaMap.Completed; tap++)
                {
                    UICamera.Tap(scene.BaseGameObjects.BackgroundObject);
                    Start.Host.Wait(0.5f);
                }
                Assert.True(account.AreaMap.Completed);
                Assert.True(RunUntil(() => scene.CompleteObjects.CompleteButton.ButtonEnable.activeInHierarchy, 20f));
                UICamera.Tap(scene.CompleteObjects.CompleteButton.ButtonEnable);
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAreaList", 20f));
            });
        }
    }
}
