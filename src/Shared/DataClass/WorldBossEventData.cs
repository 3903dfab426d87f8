/*
 * A world boss event row: id, start and end dates, title and a PrevId.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WorldBossEventData
    {
        public int Id { get; set; }
        public long StartDate { get; set; }
        public long EndDate { get; set; }
        public string Title { get; set; }
        public int PrevId { get; set; }
    }
}
