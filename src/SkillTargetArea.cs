/// <summary>
/// How wide a skill effect spreads.
/// </summary>
public enum SkillTargetArea
{
    Single,
}
