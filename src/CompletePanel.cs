using UnityEngine;

/// <summary>
/// クリア報酬画面の表示制御
/// </summary>
public class CompletePanel : MonoBehaviour
{

	/// <summary> パネル </summary>
	[SerializeField]
	public GameObject Panel;

	/// <summary> マップ名ラベル </summary>
	[SerializeField]
	public UILabel MapNameLabel;

	/// <summary> 獲得EXPオブジェクト </summary>
	[SerializeField]
	public AreaListScene.ClearInfoContainer ExpObject;

	/// <summary> 獲得ポイントオブジェクト </summary>
	[SerializeField]
	public AreaListScene.ClearInfoContainer PointObject;

	/// <summary> 報酬パネル </summary>
	[SerializeField]
	public GameObject RewardPanel;

	/// <summary> 報酬タイトルラベル </summary>
	[SerializeField]
	public UILabel RewardTitleLabel;

	/// <summary> 報酬名ラベル </summary>
	[SerializeField]
	public UILabel RewardNameLabel;

	/// <summary> 報酬名動的ラベル </summary>
	[SerializeField]
	public UIDynamicLabel RewardNameDynamicLabel;

	/// <summary> 報酬サムネイル位置 </summary>
	[SerializeField]
	public GameObject RewardThumbPosition;

	/// <summary> 報酬アイテム数パネル </summary>
	[SerializeField]
	public GameObject RewardItemCountPanel;

	/// <summary> 報酬アイテム数ラベル </summary>
	[SerializeField]
	public UILabel RewardItemCountLabel;

	/// <summary> 報酬カードサイズ </summary>
	[SerializeField]
	public float RewardCardSize;

	/// <summary> 報酬アイテムサイズ </summary>
	[SerializeField]
	public float RewardItemSize;

	/// <summary> 報酬カード枚数パネル </summary>
	[SerializeField]
	public GameObject RewardCardCountPanel;

	/// <summary> 報酬カード枚数ラベル </summary>
	[SerializeField]
	public UILabel RewardCardCountLabel;

	/// <summary> 完了ボタン </summary>
	[SerializeField]
	public UIButtonController CompleteButton;

	/// <summary> 次のゾーンボタン </summary>
	[SerializeField]
	public UIButtonController NextZoneButton;

	/// <summary> もう一度挑戦ボタン </summary>
	[SerializeField]
	public UIButtonController PlayAgainButton;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

}
