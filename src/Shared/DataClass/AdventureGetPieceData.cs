/*
 * The serializable result of getting a piece: the PieceId and its item data, whether
 * AllPiecesExist, the reward card's id and info, and the piece items that were removed.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AdventureGetPieceData
    {
        public int PieceId { get; set; }
        public bool AllPiecesExist { get; set; }
        public UserItemData PieceItemData { get; set; }
        public int RewardCardId { get; set; }
        public UserCardInfo RewardCardInfo { get; set; }
        public UserItemData[] RemovedPieceItemData { get; set; }
    }
}
