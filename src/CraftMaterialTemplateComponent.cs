/*
 * Holds references for one crafting material entry: its labels, thumbnail size and anchor, shade
 * panel, the colors for enough and lacking, and its item. Its own Start and Update do nothing, so
 * other code reads and fills these fields.
 */
using UnityEngine;
using Shared.DataClass;

public class CraftMaterialTemplateComponent : MonoBehaviour 
{
	public UILabel		CountLabel;
	public UILabel		CountUnitLabel;
	public UILabel		NameLabel;
	public Vector3		ThumbSize;
	public GameObject	ThumbPosition;
	public GameObject	ShadePanel;
	public UILabel		CostCountLabel;
	public Color		MaterialEnoughColor;
	public Color		MaterialLackColor;
	public ItemData		ItemData;
	public UILabel		AnyUseLabel;

	// Use this for initialization
	private void Start () 
	{
	}
	
	// Update is called once per frame
	private void Update () 
	{
	}
}
