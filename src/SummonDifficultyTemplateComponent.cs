using UnityEngine;
using Shared.Helper;

/// <summary>
/// List entry for one selectable difficulty; setting Level or Picked updates its label or highlight
/// at once.
/// </summary>
public class SummonDifficultyTemplateComponent : MonoBehaviour {
	
	//ラベル
	public UILabel LevelLabel;
	
	//ハイライト
	public GameObject Highlight;
	
	private int _level;
	public int Level{
		get{ return _level;}
		set{ _level = value; UIHelper.SetUiLabelText(LevelLabel, _level); }
	}
	
	private bool _picked = false;
	public bool Picked{
		get{return _picked;}
		set{ _picked = value; UIHelper.EnableGameObject(Highlight, _picked); }
	}
	
	/// <summary>
	/// Not read here; left for the owning list to decide whether this entry can be picked.
	/// </summary>
	public bool PickAble=true;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
