/// <summary>
/// What one material card of a synthesize recipe must have: these skills and at least this
/// level. A blank one asks for nothing.
/// </summary>
public class CraftUniqueDataSub
{
    public CraftUniqueDataSub()
        : this(null, 0)
    {
    }

    public CraftUniqueDataSub(int[] skillList, int level)
    {
        SkillList = skillList ?? new int[0];
        Level = level;
    }

    public int[] SkillList { get; private set; }
    public int Level { get; private set; }
}
