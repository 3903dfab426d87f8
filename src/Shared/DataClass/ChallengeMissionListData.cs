/*
 * Groups the short challenge mission entries under one middle zone number.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ChallengeMissionListData
    {
        public int MiddleZone { get; set; }
        public ChallengeMissionMiniData[] List { get; set; }
    }
}
