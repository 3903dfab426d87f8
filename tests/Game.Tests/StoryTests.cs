using System;
using System.Linq;
using System.Xml;
using BT;
using Shared.DataClass;
using UnityEngine;
using Xunit;
using static Game.Tests.StartedGame;

namespace Game.Tests
{
    public class StoryTests
    {
        class TreeHost : MonoBehaviour { }

        [Fact]
        public void ScriptSplitsOnHashAndCommaAndSkipsUnknownCommands()
        {
            var container = new SpeakDataContainer();
            ClientZoneSpeakDataManager.InitSpeakDataCommand(container);

            SpeakData[] steps = container.CreateZoneSpeakDataFromString("na,Guide,Hello, summoner#NOSUCHCOMMAND,1#MOVESCENE,LandscapeBasic#WAIT,2000");

            Assert.Equal(3, steps.Length);
            var text = Assert.IsType<TextSpeakData>(steps[0]);
            Assert.Equal(TextSpeakData.TextType.Narration, text.Type);
            Assert.Equal("Guide", text.SpeakerName);
            // The text is the rest of the block, its commas put back.
            Assert.Equal("Hello, summoner", text.Text);
            Assert.Equal(Shared.SceneType.LandscapeBasic, Assert.IsType<MoveSceneData>(steps[1]).SceneType);
            Assert.IsType<WaitSpeakData>(steps[2]);
        }

        [Fact]
        public void TreeRunsTheFirstEligibleBranchAndSwitchesWhenThePhaseChanges()
        {
            var document = new XmlDocument();
            document.LoadXml(
                "<Root>" +
                "  <Sequence><CheckPhase Phase=\"Moved\" /><Wait Duration=\"100\" /></Sequence>" +
                "  <Sequence><MoveToTarget TargetPosition=\"(0, 0, 2)\" Speed=\"1\" /><SetPhase Phase=\"Moved\" /></Sequence>" +
                "</Root>");
            var root = (Root)CharacterComponent.CreateBehavior(document.DocumentElement);
            var owner = new GameObject("Owner");
            var context = new BehaviorContext { Component = owner.AddComponent<TreeHost>(), OwnerObject = owner };
            try
            {
                for (int frame = 0; frame < 10; frame++)
                {
                    root.Update(context);
                    EngineLoop.RunFrame(0.1f);
                }
                // About a second at speed 1: half way, still in the moving branch.
                Assert.InRange(owner.transform.position.z, 0.8f, 1.2f);
                Assert.Equal(string.Empty, context.Phase);

                for (int frame = 0; frame < 20; frame++)
                {
                    root.Update(context);
                    EngineLoop.RunFrame(0.1f);
                }
                Assert.Equal(new Vector3(0, 0, 2), owner.transform.position);
                Assert.Equal(new Vector3(0, 0, 1), owner.transform.forward);
                Assert.Equal("Moved", context.Phase);
                Assert.True(root.IsRunning());
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(owner);
            }
        }

        // A random selector's pick, both children still eligible, runs to its end: the draw its
        // selector makes again each frame does not stop it (it draws from the booted game's Random).
        [Fact]
        public void RandomSelectorRunsItsPickToItsEnd()
        {
            using (new StartedGame(firstInstall: false))
            {
                var document = new XmlDocument();
                document.LoadXml("<Root><Sequence><RandomSelector><Wait Duration=\"1\" /><Wait Duration=\"1\" /></RandomSelector><SetPhase Phase=\"Picked\" /></Sequence></Root>");
                var root = (Root)CharacterComponent.CreateBehavior(document.DocumentElement);
                GameObject owner = GameObject.Find("Persistent");
                var context = new BehaviorContext { Component = owner.AddComponent<TreeHost>(), OwnerObject = owner };
                float start = Time.time;
                for (int frame = 0; frame < 30 && context.Phase != "Picked"; frame++)
                {
                    root.Update(context);
                    EngineLoop.RunFrame(0.1f);
                }
                Assert.Equal("Picked", context.Phase);
                Assert.True(Time.time >= start + 1f, "picked after " + (Time.time - start));
            }
        }

        // The game as the start joins it (as StartTests does), against a server of its own.
        static void Play(Action<GameServer.Server> job)
        {
            using (var game = new StartedGame())
            {
                job(game.Server);
            }
        }

        // A new account's login starts the lobby tutorial, which takes it home.
        static GameServer.Account LogInNewPlayer(GameServer.Server server)
        {
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f));
            var account = GameServer.Account.Create("20001");
            server.Accounts["20001"] = account;
            LoginScene.ProcessLogin("20001", string.Empty, Shared.Login.Publisher.Nortator, null);
            Assert.True(RunUntil(() => PersistentScene.Static.TutorialProcessor.IsInTutorial, 10f));
            Assert.True(RunUntil(() => !PersistentScene.Static.TutorialProcessor.IsInTutorial, 20f));
            Assert.Equal("LandscapeBasic", Application.loadedLevelName);
            return account;
        }

        [Fact]
        public void OpeningTutorialGoesThroughItsStepsWithAutoTutorial()
        {
            Play(server =>
            {
                // A first install: once the boot's player answers the voice popup, the patch download
                // starts the opening, which AutoTutorial plays through (its focus step waits for a tap
                // on the focus area, which AutoTutorial gives too).
                Assert.True(RunUntil(() => ShowsText("Welcome, summoner."), 40f));
                Assert.True(RunUntil(() => ShowsText("Your journey begins."), 20f));
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 20f));
                Assert.Equal(1, PersistentScene.Static.Option.GetValueInt("OpeningTutorialCompleted"));
            });
        }

        [Fact]
        public void LobbyTutorialEndsInCompleteTutorial()
        {
            Play(server =>
            {
                GameServer.Account account = LogInNewPlayer(server);
                Assert.True(RunUntil(() => account.TutorialClears.ContainsKey(2), 10f));
                Assert.Equal((int)TutorialResult.Completed, account.TutorialClears[2]);
            });
        }

        [Fact]
        public void LobbyAvatarsTreeMovesItBetweenItsPositions()
        {
            Play(server =>
            {
                LogInNewPlayer(server);
                CharacterComponent avatar = null;
                Assert.True(RunUntil(() => (avatar = UnityEngine.Object.FindObjectOfType<CharacterComponent>()) != null, 10f));
                Transform first = avatar.transform.parent;
                Assert.True(RunUntil(() => avatar.transform.parent != first, 10f));
                Assert.True(RunUntil(() => avatar.transform.parent == first, 10f));
            });
        }

        static T Find<T>(Func<T, bool> which) where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(which);
        }

        // Zone 101's cut scene, from the Config's localized table set (only a localization has cut
        // scenes), plays on entering the zone by typed lines, a tap a line.
        [Fact]
        public void EnteringZone101PlaysItsCutScene()
        {
            Play(server =>
            {
                LogInNewPlayer(server);
                // The cut scenes are among the tables that go on loading in the background.
                Assert.True(RunUntil(() => PersistentScene.Static.CutSceneDataManager.Loaded, 20f));
                Say("tap AdventureButton");
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAreaList" && ShowsText("Forest Path"), 20f));
                Say("tap LandscapeAreaList/Button1Scenario/ButtonEnter");
                Assert.True(RunUntil(() => Find<MiddleZoneTemplateComponent>(t => t.ZoneData != null) != null, 5f));
                Say("tap LandscapeAreaList/Grid/TemplateButton(Clone)/ButtonEnter");
                Assert.True(RunUntil(() => Find<SmallZoneTemplateComponent>(t => t.ZoneNumber == 101) != null, 5f));
                Say("tap LandscapeAreaList/Grid/TemplateButton(Clone)/ButtonEnterController/ButtonEnable");
                Assert.True(RunUntil(() => ShowsText("A path opens into the forest."), 30f));
                // A tap while a line is still being written finishes it; the next goes on.
                for (int tap = 0; tap < 10 && !ShowsText("Step in."); tap++)
                {
                    Say("tap WholeScreenClickHandler");
                    Start.Host.Wait(0.5f);
                }
                Assert.True(ShowsText("Step in."));
            });
        }

        // MapTests sees zone 101's speak lines on entering it; here zone 102's script, entered the
        // same way, ends in MOVESCENE, which takes the player back to the world map.
        [Fact]
        public void EnteringAZonePlaysItsSpeakScriptAndItsMoveSceneActs()
        {
            Play(server =>
            {
                GameServer.Account account = LogInNewPlayer(server);
                // Zone 101 cleared, so the world map opens zone 102.
                account.AdventureProgress[1] = new UserAdventureDataSub { ZoneNumber = 1, ZoneIndex = 1, NewIndex = 1 };
                UICamera.Tap(GameObject.Find("AdventureButton"));
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAreaList" && ShowsText("Forest Gate"), 20f));
                UICamera.Tap(GameObject.Find("LandscapeAreaList/Button1Scenario/ButtonEnter"));
                Assert.True(RunUntil(() => Find<MiddleZoneTemplateComponent>(t => t.ZoneData != null && t.ZoneData.ZoneNumber == 1) != null, 5f));
                UICamera.Tap(Find<MiddleZoneTemplateComponent>(t => t.ZoneData.ZoneNumber == 1).ButtonEnter);
                Assert.True(RunUntil(() => Find<SmallZoneTemplateComponent>(t => t.ZoneNumber == 102) != null, 5f));
                UICamera.Tap(Find<SmallZoneTemplateComponent>(t => t.ZoneNumber == 102).ButtonEnterController.ButtonEnable);

                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAdventure" && ShowsText("The gate is barred from the other side."), 30f));
                for (int tap = 0; tap < 20 && Application.loadedLevelName == "LandscapeAdventure"; tap++)
                {
                    UICamera.Tap(GameObject.Find("WholeScreenClickHandler"));
                    Start.Host.Wait(0.5f);
                }
                Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeAreaList", 20f));
                Assert.Equal(102, account.AreaMap.ZoneNumber);
            });
        }

        // A tutorial's synthesize step (CARDSYNTHESIZE: made card, material card, its level and evolve,
        // no byproduct) run in the synthesize scene: the material and the made card each take a slot
        // of their own, so the made card is found by its slot.
        [Fact]
        public void TutorialSynthesizeStepPutsItsTwoCardsInTwoSlots()
        {
            Play(server =>
            {
                LogInNewPlayer(server);
                CloseNewPlayerBonusPopups();
                Say("tap CardMenuButton");
                Say("tap CardSynthesizeButton");
                CardSynthesizeScene scene = null;
                Assert.True(RunUntil(() => (scene = UnityEngine.Object.FindObjectOfType<CardSynthesizeScene>()) != null && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 10f));
                var container = new SpeakDataContainer();
                ClientZoneSpeakDataManager.InitSpeakDataCommand(container);
                var step = Assert.IsType<CardSynthesizeData>(container.CreateZoneSpeakDataFromString("CARDSYNTHESIZE,7001,1001,1,0,0,0").Single());
                scene.StartCoroutine(step.OnCustomAction(null));
                Start.Host.Wait(1);

                UserCardInfo material = PersistentScene.Static.UserCardInfoList.GetInfoByCardNumber(1001);
                UserCardInfo made = PersistentScene.Static.UserCardInfoList.GetInfoByCardNumber(7001);
                Assert.NotEqual(material.SlotIndex, made.SlotIndex);
                Assert.Same(made, PersistentScene.Static.UserCardInfoList.GetInfo(made.SlotIndex));
            });
        }
    }
}
