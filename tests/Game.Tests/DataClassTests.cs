/*
 * Parses a card table row with MiniJSON into a dictionary and hands it to the generated CardData
 * parser, then checks each field against the row.
 */
using System.Collections;
using Shared;
using Shared.DataClass;
using Xunit;

namespace Game.Tests
{
    public class DataClassTests
    {
        [Fact]
        public void ParsesACardTableRowWithLongNames()
        {
            // Number and BaseHp come as quoted strings while Rarity is a bare number, so the row
            // checks that both forms reach int and long fields.
            const string row = "{\"Number\":\"1001\",\"FamilyName\":\"Ria\",\"GivenName\":\"Bell\",\"Rarity\":5," +
                "\"BaseHp\":\"1200\",\"EvolveReqPoint\":[10,20,30],\"Role\":\"Healer\",\"SpineScale\":0.5}";
            var dict = MiniJSON.Json.Deserialize(row) as IDictionary;

            CardData card;
            Assert.True(JsonDeserializer_Shared_DataClass_CardData.ParseJsonObject(dict, out card, false));
            Assert.Equal(1001, card.Number);
            Assert.Equal("Bell", card.GivenName);
            Assert.Equal(5, card.Rarity);
            Assert.Equal(1200L, card.BaseHp);
            Assert.Equal(new[] { 10, 20, 30 }, card.EvolveReqPoint);
            Assert.Equal(CardRoleType.Healer, card.Role);
            Assert.Equal(0.5f, card.SpineScale);
        }
    }
}
