/// <summary>
/// Base of the per-battle-kind rules: the battle scene they act on.
/// </summary>
public class BattleProcessorBase
{
    protected PartyBattleScene Scene { get; private set; }

    public BattleProcessorBase(PartyBattleScene scene)
    {
        Scene = scene;
    }
}
