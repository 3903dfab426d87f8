/*
 * Reply error codes by declaration order: None is 0, Refresh is 1.
 */
namespace Shared.AddGrowCardEgg
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        Refresh,
    }
}
