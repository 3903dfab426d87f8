using Shared.DataClass;

/// <summary>
/// What the item list scene is opened for (Type) and the item picked in it.
/// </summary>
public class ItemListSetupData
{
	public ItemListSetupData()
	{
		Type = ItemListScene.ItemListInfoSubType.None;
	}

	public CardSlotInfo BaseItem { get; set; }

	public ItemListScene.ItemListInfoSubType Type { get; set; }

	/// <summary>
	/// A worn card picked for repair in a recovery egg waits to be sent.
	/// </summary>
	public bool IsRecovery()
	{
		return Type == ItemListScene.ItemListInfoSubType.WornCard && BaseItem != null;
	}
}
