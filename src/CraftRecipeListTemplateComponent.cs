/*
 * Drives one recipe row. SetupUi writes the name label from the recipe's target card or item.
 * Select colors the name by whether the user holds enough of every material, and colors the
 * background by whether the row is selected. A click first calls OnClickAction and then selects
 * the row. CraftRecipeData must be set before SetupUi or Select is called.
 */
using UnityEngine;
using System;
using Shared.DataClass;

// 合成のリストの要素
public class CraftRecipeListTemplateComponent : MonoBehaviour 
{
	public UILabel		NameLabel;
	public UISprite		BackgroundSprite;
	public Color 		SelectedNameColor;
	public Color 		UnselectedNameColor;
	public Color 		SelectedBackground;
	public Color 		UnselectedBackground;
	public Vector3 		MaterialThumbSize;
	public GameObject	MaterialThumbPosition;
	public Vector3 		CardThumbSize;
	public GameObject	CardThumbPosition;
	public CraftRecipeData	CraftRecipeData { get; set; }

	private bool _selected = false;
	public Action<GameObject> OnClickAction;

	public void SetupUi()
	{
		if ( CraftRecipeData.RecipeType == CraftRecipeType.Card ) {
			CardData cardData	= PersistentScene.Static.CardDataManager.GetCardData( CraftRecipeData.TargetIndex );
			if ( cardData != null ) {
				UIHelper.SetUiLabelText( NameLabel, cardData.GetFullName() ); 
			}
		}
		else if ( CraftRecipeData.RecipeType == CraftRecipeType.Item) {
			ItemData	itemData	= PersistentScene.Static.ItemDataManager.GetItemData( CraftRecipeData.TargetIndex );
			if ( itemData != null ) {
				// The count shown is at least 1, so a target count of 0 still displays as
				// "Herbx1".
				int		count		= Math.Max( CraftRecipeData.TargetCount, 1 );
				UIHelper.SetUiLabelText( NameLabel, string.Format( "{0}x{1}", itemData.Name, count ) ); 
			}
		}
	}

	public void Select( bool selected ) 
	{
		_selected	= selected;
		// The name color follows the result of the material check, not the selection state. Only
		// the background follows the selection state.
		UIHelper.SetUiWidgetColor( NameLabel, CheckRecipeEnough() ? SelectedNameColor : UnselectedNameColor );
		UIHelper.SetUiWidgetColor( BackgroundSprite, _selected ? SelectedBackground : UnselectedBackground );
	}

#region CheckRecipeEnough 
	/// <summary>
	/// Each int[] holds an item index and then a required count. The method returns true only when
	/// every entry is met. A material whose item data is missing adds nothing to ret, so the result
	/// is then false. An empty material list gives true.
	/// </summary>
	private bool CheckRecipeEnough()
	{
		int 					ret				= 0;
		int						ITEM_INDEX		= 0;
		int						COUNT_INDEX		= 1;
		
		System.Collections.Generic.List<int[]>	materialDataList = CraftRecipeData.GetMaterialData();
		
		foreach ( int[] materialData in materialDataList )
		{
			ItemData	itemData		= PersistentScene.Static.ItemDataManager.GetItemData( materialData[ITEM_INDEX] );
			if ( itemData == null ) continue;
			int 		myItemCount		= PersistentScene.Static.UserItemInfoList.GetItemCount( itemData.Number );
			ret += (myItemCount >= materialData[COUNT_INDEX]) ? 1 : 0 ;
		}
		
		return ret == materialDataList.Count;
	}
#endregion

	private void OnClick()
	{
		if ( OnClickAction != null ) {
			OnClickAction( gameObject );
		}
		// The callback runs before this row becomes selected. If the callback clears the selection
		// of all rows, this row still ends up selected.
		Select ( true );
	}
}
