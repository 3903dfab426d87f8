/*
 * A user's monster entry, given by number and level. The constructor sets Level to 0, and the
 * server subclass adds nothing.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserMonsterData
    {
        public UserMonsterData()
        {
            Level = 0;
        }

        public int Number { get; set; }
        public int Level { get; set; }
    }

    [JsonSerializeDisable]
    public class UserMonsterDataServer : UserMonsterData
    {
        public UserMonsterDataServer() { }
    }
}
