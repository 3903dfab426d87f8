using Shared.DataClass;

/// <summary>
/// Battle kinds as the battle scene names them. A party rush is the summoned party battle.
/// </summary>
public static class BattleSceneType
{
    public const BattleType PartyRush = BattleType.Summon;
}
