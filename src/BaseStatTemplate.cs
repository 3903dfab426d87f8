using UnityEngine;

#if false // a second StatGameObjectContainer; StatViewer.cs's is the one built
/// <summary>
/// Every reference is optional; a scene assigns only the labels and bars it actually shows.
/// </summary>
[System.Serializable]
public class StatGameObjectContainer
{
	#region Field
	//Basic
	public UILabel TxtLabelRank;
	public UILabel TxtLabelUserName;
	public UILabel TxtLabelUserLevel;
	public UILabel TxtLabelExp;
	
	public UISprite ExpBar;
	public Transform ExpBarParent;
	public UISprite ExpBarBackDrop;
	
	public UISprite HpBar;
	public UILabel TxtLabelHp;
	public UILabel TxtLabelMaxHp;
	
	public UISprite SpBar;
	public UILabel TxtLabelSp;
	public UILabel TxtLabelMaxSp;

	public UILabel TxtStamina;
	public UILabel TxtStaminaTimer;
	public UISprite StaminaBar;
	public UISprite StaminaTimerBar;
	public Transform StaminaBarParent;
	public UISprite StaminaBarBackDrop;
	
	public GameObject TxtGoldParent;
	public GameObject TxtEnergyParent;
	public GameObject TxtMedalParent;
	public GameObject TxtKRatingParent;
	public GameObject TxtCashParent;
	public UILabel TxtWantedTimer;
	
	public UILabel TxtPrestige;
	public UILabel TxtItemInven;
	
	public UILabel TxtTop;
	public UILabel TxtBottom;
	
	public UILabel TxtShoe;
	public UILabel TxtPower;
	public UILabel TxtCardPower;
	public UILabel TxtCombatPower;
	public UILabel TxtCleanScore;
	
	// Possion_Label_Move
	public Transform TopAndUnderParent;
	public Transform PowerParent;
	#endregion
}
#endif

/// <summary>
/// Holds the container in the inspector so a scene can hand it to BindStatViewer.
/// </summary>
public class BaseStatTemplateComponent : MonoBehaviour
{
	#region Field

	public StatGameObjectContainer StatGameObjectContainer;

	#endregion
}
