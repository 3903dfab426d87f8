namespace Shared.BattleRegisterBattle
{
    /// <summary>
    /// 대전 생성 또는 추가 등록
    /// </summary>
    [JsonSerializable]
    public enum ErrorCode
    {
        /// <summary>
        /// None is the default value and means registration succeeded.
        /// </summary>
        None,

        Already,
        Current     // 다른 대전에 참여 중입니다.
    }
}
