namespace Shared.DataClass
{
    // ItemListScene names these tables in using aliases only; no caller reads a member of them.

    public class SkillInfoData
    {
    }

    public class SkillTreeInfoData
    {
    }

    public class CardGroupEffectGroupData
    {
    }

    public class CardGroupEffectData
    {
    }
}
