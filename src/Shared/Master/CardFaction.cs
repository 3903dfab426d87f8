namespace Shared.Master
{
	/// <summary>
	/// Faction numbers of the card master (CardData.Faction), as the card-sort filter names them;
	/// they are the values of DataClass.CardFactionType.
	/// </summary>
	public class CardFaction
	{
		public static class Faction
		{
			/// <summary>
			/// CardFactionType.Eastern; the filter's Oriental genre.
			/// </summary>
			public const int JAPAN = 1;
			/// <summary>
			/// CardFactionType.Western; the filter's Fantasy genre.
			/// </summary>
			public const int HEIAN = 2;
			public const int FF = 3;
			public const int MYSTERY = 4;
		}
	}
}
