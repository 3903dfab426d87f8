/*
 * Builds a UseSkillData whose skill id is read from token 1 of the context.
 */
using UnityEngine;

public class UseSkillDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        UseSkillData data = new UseSkillData();
        data.SkillId = context.GetTokenInt(1);
        return data;
    }
}
