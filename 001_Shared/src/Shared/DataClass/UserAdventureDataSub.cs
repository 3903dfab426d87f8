namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserAdventureDataSub
    {
        public int ZoneNumber { get; set; }
        public int ZoneIndex { get; set; }
        public int NewIndex { get; set; }
    }
}
