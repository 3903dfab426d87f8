/*
 * Round-trips a card-lock request and response through JsonDeserializer, checking that the base
 * request and response members travel under one-letter keys instead of their property names. The
 * request goes object, dictionary, MiniJSON text, dictionary, object. The response goes text,
 * object, text, object. Between them, both the encoding and the parsing side of the key map are
 * exercised.
 */
using System.Collections.Generic;
using Shared;
using Shared.BaseSocketItem;
using Xunit;

namespace Game.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RequestRoundTripsWithShortKeysThroughTheGenericMembers()
        {
            var request = new Shared.CardLock.Request { CardSlot = new[] { 3, 5 }, Locked = true, RequestTimeMs = 1718000000000, LoginId = "10001", SessionId = "s1" };

            Dictionary<string, object> args = JsonDeserializer.EncodeJsonObject(request);
            // RequestTimeMs is a long, yet its dictionary value is expected in string form, and
            // the long property name must not appear as a key.
            Assert.Equal("1718000000000", args["R"]);
            Assert.Equal("10001", args["L"]);
            Assert.Equal("s1", args["S"]);
            Assert.False(args.ContainsKey("LoginId"));
            Assert.Equal("cardlock", JsonDeserializer.GetServiceName<Shared.CardLock.Request>());
            Assert.Equal("L", JsonDeserializer.GetConvertDictionary<BaseRequest>()["LoginId"]);

            Shared.CardLock.Request back;
            // Parsing from the IDictionary that MiniJSON produces must turn the short keys back
            // into the base members, as well as CardSlot and Locked.
            Assert.True(JsonDeserializer.ParseJsonObject(MiniJSON.Json.Deserialize(MiniJSON.Json.Serialize(args)) as System.Collections.IDictionary, out back));
            Assert.Equal(new[] { 3, 5 }, back.CardSlot);
            Assert.True(back.Locked);
            Assert.Equal(1718000000000, back.RequestTimeMs);
            Assert.Equal("10001", back.LoginId);
            Assert.Equal("s1", back.SessionId);
        }

        [Fact]
        public void ResponseBaseBlockRoundTrips()
        {
            // Keys are per type: at the top level B is BaseErrorCode, while inside each M entry A
            // and B are MissionId and Count.
            const string reply = "{\"P\":\"cardlock\",\"L\":0,\"D\":2,\"T\":5,\"R\":1718000000000,\"U\":false," +
                "\"B\":\"ContentStop\",\"K\":\"FAIL\",\"A\":\"{}\",\"M\":[{\"A\":7,\"B\":2}],\"ErrorCode\":\"None\"}";

            Shared.CardLock.Response response;
            Assert.True(JsonDeserializer.ParseJsonObject(reply, out response));
            Assert.Equal(BaseErrorCode.ContentStop, response.BaseErrorCode);
            Assert.Equal(1718000000000, response.ResponseTimeMs);
            Assert.Equal(5, response.ProcessTimeMs);
            Assert.Equal("FAIL", response.MessageKey);
            Assert.Equal(7, response.UpdatedMissionInfos[0].MissionId);

            Shared.CardLock.Response again;
            // Encoding the parsed response must also write back members the first parse read from
            // P and D, not only the ones checked above.
            Assert.True(JsonDeserializer.ParseJsonObject(JsonDeserializer.EncodeJsonString(response), out again));
            Assert.Equal(BaseErrorCode.ContentStop, again.BaseErrorCode);
            Assert.Equal("cardlock", again.ServicePath);
            Assert.Equal(2, again.ProcessDelayMs);
            Assert.Equal(2, again.UpdatedMissionInfos[0].Count);
        }
    }
}
