/*
 * An event monster's number, level limit and skill ids.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventMonsterData
    {
        public int Number { get; set; }
        public int LimitLevel { get; set; }
        public int[] SkillId { get; set; }
    }
}
