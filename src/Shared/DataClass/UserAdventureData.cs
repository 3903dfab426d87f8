namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserAdventureData
    {
        public UserAdventureDataSub[] SubDatas { get; set; }

        /// <summary>
        /// Puts a middle zone's progress in place of the one with its zone number, or adds it.
        /// </summary>
        public void UpdateAdventureDataSub(UserAdventureDataSub subData)
        {
            if (subData == null)
                return;

            var subDatas = new System.Collections.Generic.List<UserAdventureDataSub>(SubDatas ?? new UserAdventureDataSub[0]);
            var index = subDatas.FindIndex(e => e.ZoneNumber == subData.ZoneNumber);
            if (index >= 0)
                subDatas[index] = subData;
            else
                subDatas.Add(subData);
            SubDatas = subDatas.ToArray();
        }
    }
}
