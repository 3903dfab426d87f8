namespace Shared.DataClass
{
    /// <summary>
    /// The account values a stat observer redraws. Only the names matter: observers get every
    /// member once on registration and then the one that changed.
    /// </summary>
    public enum StatType
    {
        Level,
        Exp,
        Money,
        Cash,
        FreeCash,
        Fp,
        Vp,
        CurrentSp,
        MaxSp,
        CurrentBp,
        MaxBp,
        MaxCost,
        ElitePoint,
        EventPoint,
        EmblemIndex,
        CubeTicket,
        TokenCount,
        CardCount,
        FriendCount,
        MaxFriendCount,
        FriendReqCount,
        RemainEggAccelCount,
        BattleState,
        DimensionState,
        GachaState,
        RewardState,
        RecoveryState,
    }
}
