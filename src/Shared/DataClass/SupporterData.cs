/*
 * A serializable record of a supporting player: login id, nickname, a millisecond time and the
 * card shown for them.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class SupporterData
    {
        public string LoginId { get; set; }
        public string NickName { get; set; }
        public long TimeMs { get; set; }
        public ShowCardInfo CardInfo { get; set; }
    }
}
