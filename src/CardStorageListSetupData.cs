using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// The stored cards picked in the card storage scene.
/// </summary>
public class CardStorageListSetupData
{
	private readonly List<CardSlotInfo> _selectedCardList = new List<CardSlotInfo>();

	public List<CardSlotInfo> SelectedCardList
	{
		get { return _selectedCardList; }
	}

	/// <summary>
	/// Drops the picked cards no longer in storage.
	/// </summary>
	public void CheckCardValid(bool checkBaseCard)
	{
		UserCardStorageInfoList storageList = PersistentScene.Static.UserCardStorageInfoList;
		_selectedCardList.RemoveAll(cardSlotInfo => cardSlotInfo == null || !storageList.CheckInfoExist(cardSlotInfo.SlotIndex));
	}
}
