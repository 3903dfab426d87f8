namespace Shared.DataClass
{
    [JsonSerializable]
    public class EndlessAreaUserInfo
    {
        public int Index { get; set; }
        public long MonsterHp { get; set; }
        public long RestUserHp { get; set; }
        public long MaxUserHp { get; set; }
        public int LifeCount { get; set; }
        public bool Completed { get; set; }
        public bool MessagePost { get; set; }
    }
}
