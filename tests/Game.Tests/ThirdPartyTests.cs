using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ThirdPartyTests
    {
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

        // The SDK's JSON reply reaches NortatorController as a device would send it; its (long) casts
        // and key reads hold only if MiniJSON gives objects, lists, long integers and strings.
        [Fact]
        public void NortatorFriendListReplyParsesThroughMiniJson()
        {
            var callback = new FriendsCallback();
            int number = NortatorHelper.PutCallbackObject(callback);
            var go = new GameObject("NortatorManager");
            go.AddComponent<NortatorController>();

            go.SendMessage("nortator_message_GetFacebookFriendsList",
                "{\"CallbackNumber\":" + number + ",\"ReturnCode\":0,\"ReturnMessage\":\"ok \\\"fine\\\"\"," +
                "\"FriendList\":[{\"MemberNo\":9007199254740993,\"FbNickName\":\"Kim\",\"FbMemberNo\":null}," +
                "{\"MemberNo\":2,\"FbNickName\":\"\\uAC00\",\"FbMemberNo\":77}]}");

            Assert.Equal("ok \"fine\"", callback.Model.returnMessage);
            Assert.Equal(2, callback.Friends.Count);
            Assert.Equal(9007199254740993L, callback.Friends[0].memberNo);
            Assert.Equal("Kim", callback.Friends[0].fbNickName);
            Assert.Equal("\uAC00", callback.Friends[1].fbNickName);
            Assert.Equal(77L, callback.Friends[1].fbMemberNo);
        }
    }
}
