/// <summary>
/// How a boosted card shows its boosted stats: not at all, in place of the normal ones, or
/// flashing in turn with them.
/// </summary>
public enum BoostValueShowType
{
    None,
    Show,
    Flash,
}
