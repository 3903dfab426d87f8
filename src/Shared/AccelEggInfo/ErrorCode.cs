/*
 * Reply error code with only None, so its defined value is 0.
 */
namespace Shared.AccelEggInfo
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
    }
}
