/*
 * A serializable pair of a BattleData and a NickName.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleDataWithLeader
    {
        public string NickName { get; set; }
        public BattleData BattleData { get; set; }
    }
}
