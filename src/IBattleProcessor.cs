/// <summary>
/// The rules of one kind of battle that the battle scene defers to.
/// </summary>
public interface IBattleProcessor
{
    /// <summary>
    /// Shows or hides the revive panels of the player and the party.
    /// </summary>
    void RefreshReviveState();
}
