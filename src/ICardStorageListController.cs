using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// The picker's selection read as slots of the card storage rather than of the card list.
/// </summary>
public interface ICardStorageListController
{
    List<CardSlotInfo> GetSelectedUserCardSlotInfoListForCardStorage();
}
