/*
 * Popup content record with up to two button labels and an image.
 */
namespace Shared.DataClass
{
	[JsonSerializable]
	public class PopupData
	{
		public PopupData() { }

		public int PopupId { get; set; }
		public string Content { get; set; }
		public string ButtonText1 { get; set; }
		public string ButtonText2 { get; set; }
		public string Image { get; set; }

		/// <summary>
		/// Copies the text fields only; PopupId and Image keep their values.
		/// </summary>
		public void ApplyLocalizationData(PopupData monsterData)
		{
			Content = monsterData.Content;
			ButtonText1 = monsterData.ButtonText1;
			ButtonText2 = monsterData.ButtonText2;
		}
	}
}
