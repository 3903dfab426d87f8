/*
 * One row of card experience for a level: the experience needed for the next level and the stacked
 * total, plus the same pair for empower experience.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardExpData
    {
        public int Level { get; set; }
        public long NextLevelExp { get; set; }
        public long StackedExp { get; set; }
        public long NextEmpowerExp { get; set; }
        public long StackedEmpowerExp { get; set; }
    }
}
