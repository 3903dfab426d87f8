/*
 * The serializable address of a battle server: its IP and index.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleServerInfo
    {
        public string ServerIp { get; set; }
        public int ServerIndex { get; set; }
    }
}
