using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.StartedGame;

namespace Game.Tests
{
    // The Nortator SDK bridge (002_part) and NortatorManager on a device reported as Android, through
    // the program as the start joins it; the plugin's replies come in as on a device, by SendMessage to
    // the controller's GameObject by name.
    public class ThirdPartyTests : IDisposable
    {
        const string MemberNo = "7700000001";
        readonly StartedGame _game = new StartedGame(server =>
        {
            // The SDK's member, known to the game's server by its member number.
            server.Accounts[MemberNo] = GameServer.Account.Create(MemberNo);
            Application.platform = RuntimePlatform.Android;
        });

        public ThirdPartyTests()
        {
            Assert.True(RunUntil(() => GameObject.Find("NortatorController") != null, 5f));
        }

        public void Dispose()
        {
            _game.Dispose();
            // The platform and the SDK's statics as other tests expect them.
            Application.platform = RuntimePlatform.WindowsEditor;
            NortatorController.afterLoginListenerList.Clear();
            NortatorController.purchaseItemListenerList.Clear();
            LoginScene.LoginSuccess = LoginScene.FirstLogin = false;
        }

        static void Say(string line)
        {
            Start.Host.Execute(line, new StringWriter());
            Start.Host.Wait(0.3f);
        }

        // The plugin's reply, as UnitySendMessage delivers it.
        static void Reply(string method, string message)
        {
            GameObject.Find("NortatorController").SendMessage(method, message);
            Start.Host.Wait(0.1f);
        }

        // Initialize's reply echoes the callback number the SDK gave the plugin: numbers grow by one, so
        // it is the one before the next. The title then asks for the SDK's login (loginReply answers it)
        // and goes on to the login screen.
        static void ReplyInitialized(string loginReply = null)
        {
            int next = NortatorHelper.PutCallbackObject(new object());
            NortatorHelper.GetCallbckObject(next);
            Reply("nortator_message_initialize", (next - 1) + "|0|2|ok|");
            if (loginReply != null)
            {
                Reply("nortator_listener_afterLogin", loginReply);
            }
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeLogin", 30f), Application.loadedLevelName);
        }

        // Touch to start, the agreement's two marks and close, its notice's OK; the SDK's login then
        // replies with the member (login type 1, not a guest).
        void LogInToHome()
        {
            Say("tap TouchAnyArea");
            LoginScene login = UnityEngine.Object.FindObjectOfType<LoginScene>();
            // Close shows only with both marks ticked (the placeholders start ticked; a tap toggles).
            Assert.True(login.Agreement.Root.activeSelf);
            UICamera.Tap(login.Agreement.CheckButton1);
            Assert.False(login.Agreement.CloseButton.activeSelf);
            UICamera.Tap(login.Agreement.CheckButton1);
            Say("tap CloseButton");
            UICamera.Tap(PersistentScene.Static.GeneralPopupComponent.AnnouncePopup.OkButton);
            Start.Host.Wait(1f);
            Assert.Null(_game.Server.Accounts[MemberNo].SessionId);

            Reply("nortator_listener_afterLogin", "0|2|ok|1|" + MemberNo + "|3|Kim|0||");
            Assert.True(RunUntil(() => Application.loadedLevelName == "LandscapeBasic" && !PersistentScene.Static.SceneMoveManager.IsSceneMoving, 20f), Application.loadedLevelName);
        }

        [Fact]
        public void SdkLoginReplyLogsTheMemberInToHome()
        {
            Assert.NotNull(PersistentScene.Static.NortatorManager);
            Assert.True(PersistentScene.IsPersistentObject(GameObject.Find("NortatorController")));
            ReplyInitialized();
            LogInToHome();
            Assert.Equal(_game.Server.Accounts[MemberNo].SessionId, PersistentScene.SessionId);
            Assert.Equal(MemberNo, PersistentScene.Static.AccountInfo.LoginId);
        }

        [Fact]
        public void MalformedLoginReplyLeavesTheFirstLoginButtons()
        {
            // No separators: the helper's readers leave the failure defaults, so no login is made.
            ReplyInitialized("login failed");
            LoginScene login = UnityEngine.Object.FindObjectOfType<LoginScene>();
            Assert.True(login.Login.StartButton.activeSelf && login.Login.ContinueButton.activeSelf);
            Assert.False(login.Login.TouchAnyArea.activeSelf);
            Assert.Null(_game.Server.Accounts[MemberNo].SessionId);
        }

        // The member at Home buys the second product (500 cash and 50 bonus) in the shop; the SDK's
        // billing then answers with purchaseReply.
        GameServer.Account BuyInTheShop(string purchaseReply)
        {
            ReplyInitialized();
            LogInToHome();
            Say("tap ShopButton");
            Assert.True(RunUntil(() => GameObject.Find("Cash2") != null, 5f));
            Say("tap Cash2");
            Reply("nortator_listener_purchaseItem", purchaseReply);
            Start.Host.Wait(1f);
            return _game.Server.Accounts[MemberNo];
        }

        static string ShopCash()
        {
            return GameObject.Find("ShopCashLabel").GetComponent<UILabel>().text;
        }

        [Fact]
        public void SuccessfulPurchaseReplySendsTheReceiptWhichTheBillingRefusesUnpaid()
        {
            GameServer.Account account = BuyInTheShop("0|2|ok|8|order-01|");
            Assert.True(ShowsText(UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.NORTATOR_INVALID_ORDER)));
            Assert.Equal(0, account.Info.Cash + account.Info.FreeCash);
            Assert.Equal("0", ShopCash());
        }

        [Fact]
        public void PaidOrdersReceiptBringsItsCashToTheShop()
        {
            // The test's own call is the store's billing paying the order.
            _game.Server.Accounts[MemberNo].PayOrder("order-02");
            GameServer.Account account = BuyInTheShop("0|2|ok|8|order-02|");
            Assert.Equal(500, account.Info.Cash);
            Assert.Equal(50, account.Info.FreeCash);
            Assert.Equal("550", ShopCash());
        }

        [Fact]
        public void CancelledPurchaseReplySendsNoReceipt()
        {
            // Were its receipt sent, this paid order would bring its cash.
            _game.Server.Accounts[MemberNo].PayOrder("order-03");
            GameServer.Account account = BuyInTheShop("1|9|cancelled|8|order-03|");
            Assert.Equal(0, account.Info.Cash + account.Info.FreeCash);
            Assert.Equal("0", ShopCash());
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
        // objects, lists, long integers and strings.
        [Fact]
        public void FriendListReplyParsesThroughMiniJson()
        {
            var callback = new FriendsCallback();
            int number = NortatorHelper.PutCallbackObject(callback);
            Reply("nortator_message_GetFacebookFriendsList",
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
