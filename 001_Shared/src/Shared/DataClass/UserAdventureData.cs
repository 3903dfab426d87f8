namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserAdventureData
    {
        public UserAdventureDataSub[] SubDatas { get; set; }
    }
}
