using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// What the card list scene is opened for (Type), the base card and the cards picked in it, and
/// its sort mode; the scene that opened it reads them back.
/// </summary>
public class CardListSetupData
{
	private readonly List<CardSlotInfo> _selectedCardList = new List<CardSlotInfo>();

	private readonly CardSortPopupComponent.ModeInfo _sortMode = new CardSortPopupComponent.ModeInfo();

	public CardListSetupData()
	{
		Type = CardListScene.CardListInfoSubType.None;
	}

	public List<CardSlotInfo> SelectedCardList
	{
		get { return _selectedCardList; }
	}

	public CardSlotInfo BaseCard { get; set; }

	public CardListScene.CardListInfoSubType Type { get; set; }

	public CardSortPopupComponent.ModeInfo SortMode
	{
		get { return _sortMode; }
	}

	/// <summary>
	/// Drops the picked cards the player no longer holds, and with checkBaseCard the base card too.
	/// </summary>
	public void CheckCardValid(bool checkBaseCard = false)
	{
		UserCardInfoList userCardInfoList = PersistentScene.Static.UserCardInfoList;
		_selectedCardList.RemoveAll(cardSlotInfo => cardSlotInfo == null || !userCardInfoList.CheckInfoExist(cardSlotInfo.SlotIndex));
		if (checkBaseCard && BaseCard != null && !userCardInfoList.CheckInfoExist(BaseCard.SlotIndex))
		{
			BaseCard = null;
		}
	}

	/// <summary>
	/// A card picked to grow in a recovery egg waits to be sent.
	/// </summary>
	public bool IsRecovery()
	{
		return Type == CardListScene.CardListInfoSubType.GrowCard && BaseCard != null;
	}
}
