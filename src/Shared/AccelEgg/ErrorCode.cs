/*
 * Reply error codes, numbered by declaration order: None 0, PopupErrorMsg 1.
 */
namespace Shared.AccelEgg
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        PopupErrorMsg,
    }
}
