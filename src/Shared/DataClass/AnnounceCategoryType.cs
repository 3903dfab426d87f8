/*
 * Announcement categories: None is zero, codes 1 to 6 run without a gap, and Etc sits apart at 99.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum AnnounceCategoryType
    {
        None = 0x00,

        Event = 0x01,
        Important = 0x02,

        Campaign = 0x03,
        Update = 0x04,
        Maintenance = 0x05,
        Problem = 0x06,
        Etc = 99,

    }
}
