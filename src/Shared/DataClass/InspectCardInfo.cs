/*
 * Flattened card snapshot for an inspection view. It is built from a CardData and its SkillData,
 * or left empty by the parameterless constructor for deserialization.
 */
namespace Shared.DataClass
{
	[JsonSerializable]
	public class InspectCardInfo
	{
		public InspectCardInfo() { }

        public InspectCardInfo(CardData cardData, SkillData skillData)
        {
            CardName = cardData.GetFullName();
            CardRarity = cardData.Rarity;
            CardNumber = cardData.Number;

            CardDesc = cardData.CardDesc;

            CardSkillName = skillData.NameKor;
            // Uses Desc when it has any characters, otherwise falls back to FixDesc.
            CardSkillDesc = skillData.Desc.Length>0? skillData.Desc : skillData.FixDesc;

            CardIllustrator = cardData.Illustrator;
		}

        public string CardName { get; set; }
        public int CardRarity { get; set; }
        public int CardNumber { get; set; }
        public string CardSkillName { get; set; }
        public string CardSkillDesc { get; set; }
        public string CardDesc { get; set; }
        public string CardIllustrator { get; set; }
	}
}
