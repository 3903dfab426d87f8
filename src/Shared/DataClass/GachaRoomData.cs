/*
 * A gacha room given as a login id and a host string.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class GachaRoomData
    {
        public string LoginId { get; set; }
        public string Host { get; set; }
    }
}
