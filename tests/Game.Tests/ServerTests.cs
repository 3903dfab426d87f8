using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ServerTests
    {
        // The server's account rules as the start's scenes meet them: the register scene's taken id
        // is refused with the server's own error, and a login brings back the account the server
        // holds, its cash and its finished tutorials (the lobby tutorial does not start again).
        [Fact]
        public void TakenIdIsRefusedAndLoginBringsBackTheHeldAccount()
        {
            using (var game = new StartedGame())
            {
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f));
                GameServer.Account held = GameServer.Account.Create("10002");
                held.Info.FreeCash = 30;
                foreach (int group in PersistentScene.Static.TutorialSequenceManager.GetGroupIndexList(Shared.SceneType.LandscapeBasic))
                {
                    held.TutorialClears.Add(group, 1);
                }
                game.Server.Accounts.Add("10002", held);

                StartedGame.Say("tap RegisterButton");
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeRegisterAccount", 10f));
                StartedGame.Say("type LoginIdInput 10002");
                StartedGame.Say("tap LandscapeRegisterAccount/ConfirmButton");
                string refused = UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.LOGIN_INVALID_ID);
                Assert.True(StartedGame.RunUntil(() => StartedGame.Say("screen").Contains(refused), 5f));
                Assert.Single(game.Server.Accounts);
                StartedGame.Say("tap OkButton");

                // Where the SDK's login reply ends on a device.
                LoginScene.ProcessLogin("10002", string.Empty, Shared.Login.Publisher.Nortator, null);
                TutorialProcessor tutorial = PersistentScene.Static.TutorialProcessor;
                Assert.True(StartedGame.RunUntil(() => tutorial.IsInTutorial
                    || (Application.loadedLevelName == "LandscapeBasic" && !PersistentScene.Static.SceneMoveManager.IsSceneMoving), 20f));
                Assert.False(tutorial.IsInTutorial);
                Assert.True(StartedGame.RunUntil(() => StartedGame.Say("screen").Contains("CashValueLabel: 30"), 5f));
            }
        }

        // A held account whose flag word has its nickname set (AccountFlagType.NickNameSet's value)
        // logs in to Home, not to the nickname step.
        [Fact]
        public void HeldAccountWithItsNickNameFlagIsNotAskedForAName()
        {
            using (var game = new StartedGame())
            {
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f));
                GameServer.Account held = GameServer.Account.Create("10003");
                held.Info.AccountFlag = ((long)Shared.DataClass.AccountFlagType.NickNameSet).ToString();
                game.Server.Accounts.Add("10003", held);

                LoginScene.ProcessLogin("10003", string.Empty, Shared.Login.Publisher.Nortator, null);
                Assert.True(StartedGame.RunUntil(() => Application.loadedLevelName == "LandscapeBasic" || Application.loadedLevelName == "LandScapeNickName", 20f));
                Assert.Equal("LandscapeBasic", Application.loadedLevelName);
            }
        }

        [Fact]
        public void CipherIsReversedWithTheKeyItCarries()
        {
            const string form = "&L=10001&R=1718000000000&NickName=%ED%85%8C";
            byte[] body = new XorCipher().EncodeBytes(form, 1718000000000L);
            Assert.NotEqual(System.Text.Encoding.UTF8.GetBytes(form), body.Skip(8));
            Assert.Equal(form, new XorCipher().DecodeBytes(body));
        }
    }
}
