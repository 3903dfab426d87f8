/*
 * Result codes for avatar skin purchases; Exists is one, following None at zero.
 */
namespace Shared.BuyAvatarSkin
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        Exists,
    }
}
