/// <summary>
/// The faction marks of the worn-card panel, in the order of CardFactionType, with Progress for
/// a worn card of no faction.
/// </summary>
public enum Faction
{
    None = 0,
    Eastern,
    Western,
    SF,
    Mystery,
    Etc,
    Progress,
}
