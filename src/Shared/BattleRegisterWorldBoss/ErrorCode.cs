namespace Shared.BattleRegisterWorldBoss
{
    [JsonSerializable]
    public enum ErrorCode
    {
        /// <summary>
        /// None is the default value and means registration succeeded.
        /// </summary>
        None,

        Already,    // 이미 참여중 입니다. 
        Current,    // 다른 대전에 참여 중입니다.

        NoBattle,   // Battle 이 없습니다.
        NoCash,     // 캐시가 부족합니다.
        NoMoney,    // 재화가 부족합니다. 
    }
}
