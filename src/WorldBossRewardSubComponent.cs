using UnityEngine;
/// <summary>
/// Holds the references for one cloned reward entry, used by the season reward list.
/// </summary>
public class WorldBossRewardSubComponent : MonoBehaviour
{
    // 보상 설명
    public UILabel RewardDescLabel;

    // 선택할 수 있는 카드의 경우 카드가 생성될 위치
    public GameObject CardPosition;

    // 돋보기 표시.
    public GameObject LoolMarkObject;
}
