using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.StartedGame;

namespace Game.Tests
{
    // The Nortator SDK bridge (NortatorController, NortatorSDK) and NortatorManager on a device reported as Android, through
    // the program as the start joins it; the SDK's Java plugin is its stand-in, which answers by
    // SendMessage to the controller's GameObject by name, as on a device, and pays only when told to.
    public class ThirdPartyTests : IDisposable
    {
        readonly StartedGame _game = new StartedGame(server => Application.platform = RuntimePlatform.Android);

        public ThirdPartyTests()
        {
            Assert.True(RunUntil(() => GameObject.Find("NortatorController") != null, 5f));
        }

        public void Dispose()
        {
            _game.Dispose();
            // The platform and the SDK's statics as other tests expect them.
            Application.platform = RuntimePlatform.WindowsEditor;
            Quit();
            NortatorPlugin.NortatorPluginActivity.PayNextPurchase(null);
        }

        // What the process ending clears: the SDK's listeners and the login's statics.
        static void Quit()
        {
            NortatorController.afterLoginListenerList.Clear();
            NortatorController.purchaseItemListenerList.Clear();
            LoginScene.LoginSuccess = LoginScene.FirstLogin = false;
        }

        static void Say(string line)
        {
            Start.Host.Execute(line, new StringWriter());
            Start.Host.Wait(0.3f);
        }

        static bool AtScene(string name)
        {
            return Application.loadedLevelName == name && !PersistentScene.Static.SceneMoveManager.IsSceneMoving;
        }

        // A device with no member saved: the title's SDK login fails, so the login screen offers the
        // first login and the continue buttons; the first login (after the agreement's two marks, its
        // close and the notice's OK) makes the device's member, whose account the server makes as
        // registration does: the nickname step, then Home.
        GameServer.Account FirstLoginToHome()
        {
            Assert.True(RunUntil(() => AtScene("LandscapeLogin"), 40f), Application.loadedLevelName);
            LoginScene login = UnityEngine.Object.FindObjectOfType<LoginScene>();
            Assert.True(login.Login.StartButton.activeSelf && login.Login.ContinueButton.activeSelf);
            Assert.False(login.Login.TouchAnyArea.activeSelf);
            Say("tap StartButton");
            // Close shows only with both marks ticked (the placeholders start ticked; a tap toggles).
            Say("tap CheckButton1");
            Assert.False(login.Agreement.CloseButton.activeSelf);
            Say("tap CheckButton1");
            Say("tap CloseButton");
            Say("tap OkButton");
            Assert.True(RunUntil(() => AtScene("LandScapeNickName"), 10f), Application.loadedLevelName);
            GameServer.Account account = Assert.Single(_game.Server.Accounts.Values);
            Assert.Equal(account.SessionId, PersistentScene.SessionId);
            Say("type NickNameInput Alice");
            Assert.True(RunUntil(() => AtScene("LandscapeBasic"), 20f), Application.loadedLevelName);
            return account;
        }

        [Fact]
        public void FirstLoginMakesTheDevicesMemberWhoseNextStartLogsStraightBackIn()
        {
            string memberNo = FirstLoginToHome().Info.LoginId;

            // The game launched again on the same device: the title's SDK login answers the saved
            // member, so the login screen's touch logs straight in.
            Quit();
            Relaunch();
            Assert.True(RunUntil(() =>
            {
                Say("tap TouchSkip");
                return AtScene("LandscapeLogin");
            }, 40f), Application.loadedLevelName);
            LoginScene login = UnityEngine.Object.FindObjectOfType<LoginScene>();
            Assert.False(login.Login.StartButton.activeSelf);
            Say("tap TouchAnyArea");
            Assert.True(RunUntil(() => AtScene("LandscapeBasic"), 20f), Application.loadedLevelName);
            Assert.Equal(memberNo, PersistentScene.Static.AccountInfo.LoginId);
            Assert.Equal(memberNo, Assert.Single(_game.Server.Accounts.Keys));
        }

        static string ShopCash()
        {
            return GameObject.Find("ShopCashLabel").GetComponent<UILabel>().text;
        }

        static string RefusedOrder()
        {
            return UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.NORTATOR_INVALID_ORDER);
        }

        // The member at Home buys the second product (500 cash and 50 bonus) in the shop: the SDK's
        // billing answers unpaid, which sends no receipt; paid by the test's own call, it sends the
        // order's receipt, which the server's billing refuses unless that order was paid there too.
        [Fact]
        public void ShopPurchaseIsUnpaidUnlessTheTestPays()
        {
            GameServer.Account account = FirstLoginToHome();
            Say("tap ShopButton");
            Assert.True(RunUntil(() => GameObject.Find("Cash2") != null, 5f));

            Say("tap Cash2");
            Start.Host.Wait(1f);
            Assert.False(ShowsText(RefusedOrder()));
            Assert.Equal(0, account.Info.Cash + account.Info.FreeCash);

            NortatorPlugin.NortatorPluginActivity.PayNextPurchase("order-01");
            Say("tap Cash2");
            Assert.True(RunUntil(() => ShowsText(RefusedOrder()), 5f));
            Assert.Equal(0, account.Info.Cash + account.Info.FreeCash);
            Assert.Equal("0", ShopCash());
            Say("tap OkButton");

            account.PayOrder("order-02");
            NortatorPlugin.NortatorPluginActivity.PayNextPurchase("order-02");
            Say("tap Cash2");
            Assert.True(RunUntil(() => ShopCash() == "550", 5f), ShopCash());
            Assert.Equal(500, account.Info.Cash);
            Assert.Equal(50, account.Info.FreeCash);
        }

        private class FriendsCallback : NortatorSDK.IGetFacebookFriendsListCallback
        {
            public NortatorSDK.ReturnModel Model;
            public List<NortatorSDK.FriendInfoModel> Friends;

            public void OnFacebookFriendsList(NortatorSDK.ReturnModel returnModel, List<NortatorSDK.FriendInfoModel> fbFriendsList)
            {
                Model = returnModel;
                Friends = fbFriendsList;
            }
        }

        // The one JSON reply: the controller's (long) casts and key reads hold only if MiniJSON gives
        // objects, lists, long integers and strings. No call of the game asks for the friend list, so
        // the plugin's stand-in answers none: the reply comes as UnitySendMessage delivers it.
        [Fact]
        public void FriendListReplyParsesThroughMiniJson()
        {
            var callback = new FriendsCallback();
            int number = NortatorHelper.PutCallbackObject(callback);
            GameObject.Find("NortatorController").SendMessage("nortator_message_GetFacebookFriendsList",
                "{\"CallbackNumber\":" + number + ",\"ReturnCode\":0,\"ReturnMessage\":\"ok \\\"fine\\\"\"," +
                "\"FriendList\":[{\"MemberNo\":9007199254740993,\"FbNickName\":\"Kim\",\"FbMemberNo\":null}," +
                "{\"MemberNo\":2,\"FbNickName\":\"\\uAC00\",\"FbMemberNo\":77}]}");

            Assert.Equal("ok \"fine\"", callback.Model.returnMessage);
            Assert.Equal(2, callback.Friends.Count);
            Assert.Equal(9007199254740993L, callback.Friends[0].memberNo);
            Assert.Equal("\uAC00", callback.Friends[1].fbNickName);
            Assert.Equal(77L, callback.Friends[1].fbMemberNo);
        }
    }
}
