namespace Shared.DataClass
{
    /// <summary>
    /// Attack and Hp are flat values. The members from Skill onward are rates, as the comment
    /// marks.
    /// </summary>
    [JsonSerializable]
    public enum EventBuffType
    {
        Attack,             // 실제 Attack 값
        Hp,                 // 실제 Hp값

        /* rate */
        Skill,              // 전투 유저 스킬시 전투코스트 소모량 절감
        UserExp,            // 유저 경험치 획득량 증가
        CardExp,            // 전투 카드에 경험치 획득량 증가
        Gold,               // 골드 획득량 증가
        Mileage,            // 마일리지(일반) 획득량 증가
        AuctionMileage,     // 마일리지(프리미엄) 획득량 증가
        EventPoint,         // 이벤트 포인트 획득량 증가
        Ap,                 // ap 획득량 증가(공격력)
        EvolveExp,          // 진화 경험치 획득량 증가
        Bp,                 // bp 획득량 증가(전투코스트)
    }

    /// <summary>
    /// Codes start at 1, with no zero member. A zero read from data matches no name.
    /// </summary>
    [JsonSerializable]
    public enum EventDailyBonusType
    {
        Gold = 1,           // Money
        FriendPoint = 2,    // Fp
        CubeTicket = 3,     // TicketGacha
        Card = 4,           // Card
        Item = 5,           // Item
    }

    [JsonSerializable]
    public enum EventTargetType
    {
        Global,             // 전 계정
        Specific,           // 특정 계정
    }
    /// <summary>
    /// None is 3, not 0, so a default value of 0 means OnTime rather than no trigger.
    /// </summary>
    [JsonSerializable]
    public enum EventTriggerByType
    {
        OnTime = 0,         // 쿨타임(시간마다)
        WorldBossDefeat = 1, // 월보스 토벌 시
        SummonDefeat = 2,   // 엘리트 토벌 시
        None = 3,           // 트리거 없는 이벤트
    }

    [JsonSerializable]
    public enum EventTriggerType
    {
        /// <summary>
        /// None is 0 and OpenArea is 1.
        /// </summary>
        None                // 트리거 없음
        , OpenArea
    }
}
