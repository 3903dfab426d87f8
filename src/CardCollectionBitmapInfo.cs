using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// The card collection: for each card number, which forms of the card the player has owned, as
/// the bits of CardCollection.CollectionBit (one bit a BitType).
/// </summary>
public class CardCollectionBitmapInfo
{
	public enum BitType
	{
		Normal,
		Holo,
		Max,
		MaxHolo,
		MaxPlus,
		MaxHoloPlus,
	}

	private readonly Dictionary<int, int> _collectionBits = new Dictionary<int, int>();

	public void ClearInfoList()
	{
		_collectionBits.Clear();
	}

	/// <summary>
	/// Replaces the whole collection with the server's; null clears it.
	/// </summary>
	public void Reset(CardCollection[] cardCollections)
	{
		_collectionBits.Clear();
		if (cardCollections == null)
		{
			return;
		}
		foreach (CardCollection collection in cardCollections)
		{
			if (collection != null)
			{
				_collectionBits[collection.CardNumber] = collection.CollectionBit;
			}
		}
	}

	/// <summary>
	/// Adds the form of a card the player now holds: owned; holo when its special view is on; at
	/// its maximum level the Max forms, Plus once it is enhanced past the maximum.
	/// </summary>
	public void Set(UserCardInfo userCardInfo, CardData cardData)
	{
		if (userCardInfo == null)
		{
			return;
		}
		SetBit(userCardInfo.CardNumber, BitType.Normal);
		bool holo = userCardInfo.SpeicialView;
		if (holo)
		{
			SetBit(userCardInfo.CardNumber, BitType.Holo);
		}
		if (cardData == null || userCardInfo.Level < cardData.GetMaxLevel(userCardInfo.EvolveCount))
		{
			return;
		}
		SetBit(userCardInfo.CardNumber, holo ? BitType.MaxHolo : BitType.Max);
		if (userCardInfo.EnhanceOverCount > 0)
		{
			SetBit(userCardInfo.CardNumber, holo ? BitType.MaxHoloPlus : BitType.MaxPlus);
		}
	}

	public bool IsSet(int cardNumber, BitType bitType)
	{
		int bits;
		return _collectionBits.TryGetValue(cardNumber, out bits) && (bits & (1 << (int)bitType)) != 0;
	}

	private void SetBit(int cardNumber, BitType bitType)
	{
		int bits;
		_collectionBits.TryGetValue(cardNumber, out bits);
		_collectionBits[cardNumber] = bits | (1 << (int)bitType);
	}
}
