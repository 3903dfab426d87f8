using System.Linq;
using Shared;
using Xunit;

namespace Game.Tests
{
    public class GachaTests
    {
        // A friend-point draw charges the points and adds a card of the shipped table to the
        // account; with no points left the draw is refused with its own message.
        [Fact]
        public void DrawAddsCardsFromTheTableAndChargesFriendPoints()
        {
            int port;
            GameServer.Server server = SocialTests.StartServer(out port);
            try
            {
                SocialTests.Post<Shared.RegisterAccount.Request, Shared.RegisterAccount.Response>(port, new Shared.RegisterAccount.Request(), "31001");
                GameServer.Account account = server.Accounts["31001"];
                account.Info.Fp = GameServer.GachaHandlers.FriendshipFpCost;
                int before = account.Cards.Count;

                var drawn = SocialTests.Post<Shared.Gacha.Request, Shared.Gacha.Response>(port, new Shared.Gacha.Request { Type = Shared.Gacha.GachaType.FriendShip }, "31001");
                Shared.DataClass.UserCardInfo card = drawn.UserRewardInfo.AddedCardInfos.Single();
                Assert.Contains(GameServer.Tables.Cards(), c => c.Number == card.CardNumber);
                Assert.Equal(before + 1, account.Cards.Count);
                Assert.Equal(0, drawn.Fp);

                var refused = SocialTests.Post<Shared.Gacha.Request, Shared.Gacha.Response>(port, new Shared.Gacha.Request { Type = Shared.Gacha.GachaType.FriendShip }, "31001");
                Assert.Equal(Shared.BaseSocketItem.ErrorMessageKey.GACHA_NOT_ENOUGH_FP.ToString(), refused.MessageKey);
                Assert.Equal(before + 1, account.Cards.Count);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
