/*
 * A message posted in the endless area, with the poster's login id and nickname, its creation time
 * in milliseconds, and a card to show.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EndlessAreaMessage
    {
        public string LoginId { get; set; }
        public string NickName { get; set; }
        public string Message { get; set; }
        public long CreatedTimeMs { get; set; }
        public ShowCardInfo ShowCardInfo { get; set; }
    }
}
