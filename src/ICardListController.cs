using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// What a card-list mode (CardListInfo*) may do to the card picker's selection.
/// </summary>
public interface ICardListController
{
    void AddUserCardSelected(int cardSlotIndex);
    void RemoveUserCardSelected(int cardSlotIndex);
    void ClearUserCardSelected();
    int GetSelectedUserCardCount();
    List<int> GetSelectedUserCardIndices();
    List<CardSlotInfo> GetSelectedUserCardSlotInfoList();
    int GetFocusedCardSlotIndex();
}
