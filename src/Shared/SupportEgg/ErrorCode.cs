/*
 * SupportEgg error codes: None 0, Fail 1, through CardNotFound 4.
 */
namespace Shared.SupportEgg
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
        Fail,
        SupportTimeError,
        ItemNotFound,
        CardNotFound,
    }
}
