namespace Shared.BattleRegisterEndlessArea
{
    [JsonSerializable]
    public enum ErrorCode
    {
        /// <summary>
        /// None is the default value and means registration succeeded.
        /// </summary>
        None,

        Already,
        Current,    // 다른 대전에 참여 중입니다.

        NoBattle,   // Battle 이 없습니다.
        NoLife,     // 모든 파트너가 소진
    }
}
