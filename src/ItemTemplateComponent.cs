using Shared.DataClass;

using UnityEngine;

/// <summary>
/// One row of the inventory: the owner sets Data, calls SetData for the icon and fills the labels.
/// </summary>
public class ItemTemplateComponent : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel StackLabel;
	public UILabel ExplainLabel;
	public GameObject UseButton;
	public GameObject ThumbPosition;
	public Vector3 ThumbScale = Vector3.one;

	public UserItemData Data { get; set; }

	public void SetData()
	{
		ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(Data.Number);
		if (itemData != null && ThumbPosition != null)
		{
			PersistentScene.Static.BuildItemImage(itemData, ThumbScale, ThumbPosition.transform);
		}
	}
}
