/*
 * Reply error code holding only None, so its defined value is 0.
 */
namespace Shared.AddWornCard
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
    }
}
