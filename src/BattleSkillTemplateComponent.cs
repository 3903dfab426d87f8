using UnityEngine;

public class BattleSkillTemplateComponent : MonoBehaviour
{
	public GameObject ThumbnailPosition; //카드 썸네일 위치
	public float ThumbnailSize = 0.5f; //카드 썸네일 크기
	public UILabel SkillNameLabel; //가르킬 역할. 타입 색깔도 이쪽에서 만지면 될 듯.

    /// <summary>
    /// Types 1, 2 and 3 each map to a fixed colour; any other value gives white.
    /// </summary>
    public void SetColor(int skillType)
    {
        if (null == SkillNameLabel)
        {
            return;
        }

        switch (skillType)
        {
        default:
            SkillNameLabel.color = Color.white;
            break;
        case 1:
            SkillNameLabel.color = new Color(0f, 1f, 1f);
            break;
        case 2:
            SkillNameLabel.color = Color.red;
            break;
        case 3:
            SkillNameLabel.color = Color.green;
            break;
        }
    }
}
