/*
 * A serializable reference to a battle's host: its type, hash id, battle id and host.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleHostInfo
    {
        public BattleHostInfo()
        {
        }

        /// <summary>
        /// Copies Type, BattleId and Host from the BattleData and takes the hash id as a separate
        /// argument, since BattleData has no such field.
        /// </summary>
        public BattleHostInfo(BattleData battleData, string battleHashId)
        {
            Type = battleData.Type;
            BattleHashId = battleHashId;
            BattleId = battleData.BattleId;
            Host = battleData.Host;
        }

        public BattleType Type { get; set; }
        public string BattleHashId { get; set; }
        public long BattleId { get; set; }
        public string Host { get; set; }
    }
}
