/*
 * Five independent bool flags, JSON-serializable; each is false on a new instance until set.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EnableContent
    {
        public bool Craft { get; set; }
        public bool QR { get; set; }
        public bool EggAccel { get; set; }
        public bool GoldTicket { get; set; }
        public bool PositionTicket { get; set; }
    }
}
