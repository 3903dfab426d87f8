/*
 * Result codes for a user deck check: Success is zero, and nine other outcomes are numbered 1 to
 * 9. Every value is numbered explicitly, so the codes stay fixed if members are reordered.
 */
#region Header
#endregion Header


namespace Shared.DataClass
{
    /// ============================================================================================================
    /// <summary>
    /// 유저 Deck구성 체크 결과 Code
    /// </summary>
    [JsonSerializeDisable]
    public enum UserDeckCheckResultType
    {
        Success = 0,
        DbServerDown = 1,
        AccountNotFound = 2,
        RequestNotValid = 3,
        EncounterNotFound = 4,
        EncounterEnded = 5,
        InvalidToken = 6,
        NotEnoughBC = 7,
        UserDeckError = 8,
		BattleHostError	= 9,
    }
}
