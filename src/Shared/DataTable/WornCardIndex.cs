namespace Shared.DataTable
{
	/// <summary>
	/// Slots of a worn card item's FunctionArgs (see DataClass.WornCardDecorator).
	/// </summary>
	public static class WornCardIndex
	{
		/// <summary>
		/// The faction, 1 to 4 as CardFactionType.
		/// </summary>
		public const int SkillType = 4;
		/// <summary>
		/// The grade the reward card frame shows.
		/// </summary>
		public const int BasicStatGrade = 6;
	}
}
