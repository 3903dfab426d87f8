/*
 * Card piece record linking a piece id to a reward card, an item id, a mask type and a piece
 * count.
 */
namespace Shared.DataClass
{
	[JsonSerializable]
	public class PieceData
	{
        public int PieceId { get; set; }
        public int RewardCardId { get; set; }
        public string MaskType { get; set; }
        public int ItemId { get; set; }
        public int PieceCount { get; set; }
        public void ApplyLocalizationData(PieceData data)
        {

        }
	}
}
