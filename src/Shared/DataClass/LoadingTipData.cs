/*
 * Loading tip record with a Weight. ApplyLocalizationData copies only Title and Description from a
 * localized copy, keeping Id and Weight.
 */
namespace Shared.DataClass
{
	[JsonSerializable]
	public class LoadingTipData
	{
		public int Id { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public int Weight { get; set; }

		public void ApplyLocalizationData(LoadingTipData data)
		{
            Title = data.Title;
			Description = data.Description;
		}
	}
}
