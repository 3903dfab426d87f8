/// <summary>
/// Revive handling for this battle mode only hides the revive panels.
/// </summary>
public class BattleProcessorNormal : BattleProcessorBase, IBattleProcessor
{
    public BattleProcessorNormal(PartyBattleScene scene)
        : base(scene)
    {
    }

    public void RefreshReviveState()
    {
        Scene.HideRevivePanel();
    }
}
