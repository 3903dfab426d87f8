/*
 * Messages for the "craft/qrare" service. The request pairs a recipe index with an array of card
 * slots. The response returns rewards, the removed card slots and Money.
 */
using Shared.DataClass;

namespace Shared.CraftQRare
{
    [JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public static string ServiceName = "craft/qrare";
        public int RecipeIndex { get; set; }
        public int[] CardSlot { get; set; }
    }

    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public ErrorCode ErrorCode { get; set; }
        public UserRewardInfo UserRewardInfo { get; set; }
        public int[] RemoveCardSlot { get; set; }
        public long Money { get; set; }
    }

}
