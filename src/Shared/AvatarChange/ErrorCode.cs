/*
 * Only None is defined, so this error code's defined value is 0.
 */
namespace Shared.AvatarChange
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
    }
}
