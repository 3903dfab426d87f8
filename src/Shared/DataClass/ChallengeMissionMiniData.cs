/*
 * A short challenge mission entry: index, name, type, level limit and the index of the mission
 * before it.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ChallengeMissionMiniData
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public ChallengeMissionType Type { get; set; }
        public int LimitLevel { get; set; }
        public int PrevMissionIndex { get; set; }
    }
}
