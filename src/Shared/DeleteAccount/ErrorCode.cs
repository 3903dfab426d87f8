#region Header
#endregion Header



namespace Shared.DeleteAccount
{
    ///============================================================================================================
    /// <summary>
    /// Error 코드.
    /// 0x80~0xFF 까지만 쓸 것.
    /// </summary>
    [JsonSerializable]
    public enum ErrorCode
    {
        None = 0x00,
    }
}
