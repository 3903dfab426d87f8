/*
 * Fills and shows a skill popup. Open sets the name panel, then adds one grid row per skill id
 * that has level-1 data, and finally activates Root. Close only hides Root.
 */
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The popup that lists a monster's skills, one template row a skill (name and description at
/// level 1), with the monster's name above when there is one to show.
/// </summary>
public class PopupMonsterSkillInfoComponent : MonoBehaviour
{
    public GameObject Root;
    public GameObject MonsterInfoPanel;
    public UILabel MonsterNameLabel;
    public UIGrid SkillGrid;
    public SimpleWidgetIndexerComponent SkillTemplate;

    public void Open(MonsterData monsterData, List<int> skillIdList, bool showMonsterInfo = true)
    {
        // A null monsterData hides the name panel even when showMonsterInfo is true, so
        // GetFullName is never called on null.
        var showMonster = showMonsterInfo && monsterData != null;
        UIHelper.EnableGameObject(MonsterInfoPanel, showMonster);
        if (showMonster)
            UIHelper.SetUiLabelText(MonsterNameLabel, monsterData.GetFullName());

        UIHelper.ClearListObjectComponent(SkillGrid);
        // skillIdList must not be null, since foreach over null throws.
        foreach (var skillId in skillIdList)
        {
            var skillData = PersistentScene.Static.SkillDataManager.GetData(skillId, 1);
            // Ids with no level-1 skill data are skipped, so the grid can hold fewer rows than
            // skillIdList has entries.
            if (skillData == null)
                continue;

            var row = UIHelper.AddListObject<SimpleWidgetIndexerComponent>(SkillTemplate.gameObject, SkillGrid);
            if (row == null)
                continue;

            UIHelper.EnableGameObject(row, true);
            UIHelper.SetUiLabelText(row.GetWidget<UILabel>("NameLabel"), skillData.NameKor);
            UIHelper.SetUiLabelText(row.GetWidget<UILabel>("DescLabel"), skillData.NameDescKor);
        }

        UIHelper.EnableGameObject(Root, true);
    }

    public void Close()
    {
        UIHelper.EnableGameObject(Root, false);
    }
}
