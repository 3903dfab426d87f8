/*
 * Holds only inspector references for a summoned mob skill entry: name and description labels plus
 * the block icons component.
 */
using UnityEngine;
using Shared.DataClass;
using Shared.Helper;

public class SummonMobSkillTemplateComponent : MonoBehaviour
{
    // 스킬명
    public UILabel SkillName;

    // 스킬 설명
    public UILabel SkillDesc;

    // 블록
    public BattleBlockIconsTemplateComponent BattleBlockIconsTemplateComponent;
}
