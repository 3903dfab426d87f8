/*
 * Monthly popup states Normal, Refill and Expired, with None as zero.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum MonthlyPopupType
    {
        None = 0,
        Normal = 1,
        Refill = 2,
        Expired = 3,
    }
}
