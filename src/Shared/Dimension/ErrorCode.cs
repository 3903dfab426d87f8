/*
 * Dimension error codes from None to Refresh, numbered 0x00 to 0x04.
 */
namespace Shared.Dimension
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None = 0x00,
        Reload = 0x01,
        Already = 0x02,
        NotEnoughSp = 0x03,
        Refresh = 0x04,
    }
}
