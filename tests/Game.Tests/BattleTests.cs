using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Shared;
using Shared.DataClass;
using Xunit;

namespace Game.Tests
{
    public class BattleTests
    {
        // The body as PersistentScene.RequestToServer builds it (see ServerTests).
        static string Post<TRequest>(int port, TRequest request, string loginId)
        {
            Dictionary<string, object> fields = JsonDeserializer.EncodeJsonObject(request);
            long timeMs = GameServer.Server.NowMs;
            fields["L"] = loginId;
            fields["R"] = timeMs.ToString();
            string form = string.Concat(fields.Select(p => "&" + p.Key + "=" + WebSocketSharp.Net.HttpUtility.UrlEncode(p.Value.ToString())));
            using (var client = new HttpClient())
            {
                var body = new ByteArrayContent(new XorCipher().EncodeBytes(form, timeMs));
                string url = "http://127.0.0.1:" + port + "/CardRPGServer/" + JsonDeserializer.GetServiceName<TRequest>();
                return client.PostAsync(url, body).Result.Content.ReadAsStringAsync().Result;
            }
        }

        // A summoned battle, read with the client's own deserializers: the polled log comes in
        // sequence from 1, the deck's attacks hit for the cards' attack, the monster dies and the
        // end's reward is what the account now holds.
        [Fact]
        public void SummonedBattleLogPlaysInSequenceToTheReward()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new GameServer.Server();
            server.Start(port);
            try
            {
                Post(port, new Shared.RegisterAccount.Request(), "20001");
                Shared.BattleRegisterBattle.Response registered;
                JsonDeserializer.ParseJsonObject(Post(port, new Shared.BattleRegisterBattle.Request { MonsterNumber = 9001, Level = 1 }, "20001"), out registered);
                BattleData battle = registered.BattleDataTransfer.BattleData;
                string hashId = Shared.Helper.BattleIdCalculator.BuildBattleHashId(battle);
                Post(port, new Shared.BattleLoadComplete.Request { BattleHashId = hashId, BattleId = battle.BattleId }, "20001");

                var log = new List<BattleWebSocketLog>();
                for (int poll = 0; poll < 50 && !log.Any(l => l.Type == BattlwWebSocketLogType.EndSummon); poll++)
                {
                    Shared.BattleWebSocket.Response response;
                    var request = new Shared.BattleWebSocket.Request { BattleHashId = hashId, BattleId = battle.BattleId, LastLogIndex = log.Count };
                    Assert.True(JsonDeserializer.ParseJsonObject(Post(port, request, "20001"), out response));
                    log.AddRange(response.BattleLog);
                }

                Assert.Equal(Enumerable.Range(1, log.Count), log.Select(l => l.Seq));
                Assert.Equal(BattlwWebSocketLogType.LoadingComplete, log[0].Type);
                GameServer.Account account = server.Accounts["20001"];
                CardData card = GameServer.Tables.Cards().First(c => c.Number == account.Cards[0].CardNumber);
                WebSocketNormalAttackDamage hit;
                Assert.True(JsonDeserializer.ParseJsonObject(log[1].JsonValue, out hit, true));
                Assert.Equal(card.GetAttack(1, 0), hit.Value);
                Assert.Contains(log, l => l.Type == BattlwWebSocketLogType.SkillUse);
                Assert.Equal(BattlwWebSocketLogType.Kill, log[log.Count - 2].Type);
                WebSocketBattleEndSummon end;
                Assert.True(JsonDeserializer.ParseJsonObject(log.Last().JsonValue, out end, true));
                Assert.Equal(BattleResultType.Win, end.Type);
                Assert.Equal(account.Info.Exp, end.BattleReward.Exp);
                Assert.True(end.BattleReward.Exp > 0);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
