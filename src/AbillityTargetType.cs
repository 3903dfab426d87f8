/// <summary>
/// Whom a skill effect is aimed at.
/// </summary>
public enum AbillityTargetType
{
    Self,
}
