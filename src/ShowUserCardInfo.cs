using Shared.DataClass;

/// <summary>
/// A card whose skill the battle scene shows, with the skill level it is used at.
/// </summary>
public class ShowUserCardInfo
{
    public UserCardInfo UserCardInfo;
    public int SkillLevel;
}
