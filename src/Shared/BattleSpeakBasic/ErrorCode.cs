namespace Shared.BattleSpeakBasic
{
    [JsonSerializable]
    public enum ErrorCode
    {
        /// <summary>
        /// CoolTime limits how often a player can speak, per its comment.
        /// </summary>
        None,

        BattleNonExist,     // 존재하지 않는 대전 입니다.
        UserNonExist,       // 존재하지 않는 유저 입니다. 
        CoolTime,           // 대화는 5초에 한 번만 가능합니다.
    }
}
