/*
 * Card numbers to show in an inspection popup, together with its notice text.
 */
namespace Shared.DataClass
{
	[JsonSerializable]
	public class InspectPopupData
	{
        public int[] CardNumbers { get; set; }
		public string InspectNotice { get; set; }
	}
}
