/*
 * PortraitCardInfo carries a portrait's size, center and spine scale. CardDataManager stores card
 * rows keyed by Number, and can read both the base and the localized table from streaming assets.
 * GetCardData first maps the number through SwapNumberManager. GetCardDataRaw and localization use
 * the number as stored. Static helpers turn faction and rarity values into localized display
 * names, returning the UNKNOWN text for any other value.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class PortraitCardInfo
{
	/// <summary>
	/// Starts at 1, so an info built without card data still has a usable scale.
	/// </summary>
	public float SpineScale = 1f;
	public int Width { get; set; }
	public int Height { get; set; }
	public int CenterX { get; set; }
	public int CenterY { get; set; }
}

public class CardDataManager : TableManager, IEnumerable<CardData>
{
    private readonly Dictionary<int, CardData> _dataStorage =
        new Dictionary<int, CardData>();

    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<CardData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }

    /// <summary>
    /// useStreamingAsset is passed to both the base task and the localized task, so both read from
    /// the same kind of location.
    /// </summary>
    public void LoadDataFromFile(string fileName, bool useStreamingAsset = false)
    {
        AddTask(new TableTask
        {
			FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
			Unicode = true,
            UseStreamingAsset = useStreamingAsset,
            OnStart = () =>
            {
                lock (_dataStorage)
                {
                    _dataStorage.Clear();
                }
            },
            OnLoadListData = AddData,
		});

		AddTask(new TableTask
		{
			FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
			Unicode = true,
            UseStreamingAsset = useStreamingAsset,
            OnLoadListData = ApplyLocalizeData,
		});
    }

    public void AddData(IDictionary cardInfo)
    {
        if (cardInfo != null)
        {
            CardData data;
            if (!JsonDeserializer.ParseJsonObject(cardInfo, out data, false))
            {
                return;
            }

            lock (_dataStorage)
            {
                // A later row with the same Number replaces the earlier one.
                _dataStorage[data.Number] = data;
            }
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
		if(dataDic != null)
		{
			CardData data;
			if(!JsonDeserializer.ParseJsonObject(dataDic, out data, false))
			{
				return;
			}
			
			// Uses the raw lookup so a localized row patches the card stored under the same
			// Number, not a swapped one.
			CardData rawData = GetCardDataRaw(data.Number);
			if(rawData != null)
			{
				rawData.ApplyLocalizationData(data);
			}
		}
    }

	public CardData GetCardData(int index)
	{
        // The requested number is replaced by its swapped number before the lookup.
        index = PersistentScene.Static.SwapNumberManager.SwapCardNumber(index);
		return GetCardDataRaw(index);
	}

    public CardData GetCardDataRaw(int index)
    {
        CardData data;
        lock (_dataStorage)
        {
            _dataStorage.TryGetValue(index, out data);
        }
        return data;
    }

	public PortraitCardInfo GetPortraitCardInfo(int index)
	{
		// Never returns null. A missing card gives zero size and offsets with a scale of 1.
		var info = new PortraitCardInfo();
		var data = GetCardData(index);
		if(data != null)
		{
			info.Width = data.PortraitWidth;
			info.Height = data.PortraitHeight;
			// The offsets fill the Center fields.
			info.CenterX = data.PortraitOffsetX;
			info.CenterY = data.PortraitOffsetY;
			// A scale of zero or below becomes 1. For example, 0 gives 1, while 1.2 stays 1.2.
			info.SpineScale = data.SpineScale > 0f ? data.SpineScale : 1f;
		}
		return info;
	}

	public static string GetCardFactionName(int faction)
	{
        // The int is cast to the enum, and values outside the named cases fall through to the
        // UNKNOWN text.
        switch ((CardFactionType)faction)
        {
            case CardFactionType.None:
                // None uses the same "all" label as the rarity sort.
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.SORT_RARITY_ALL);

            case CardFactionType.Eastern:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORN_FACTION_EAST);
                
            case CardFactionType.Western:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORN_FACTION_WEST);
                
            case CardFactionType.SF:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORN_FACTION_SF);
                
            case CardFactionType.Mystery:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORN_FACTION_MYSTERY);
                
            case CardFactionType.Etc:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORN_FACTION_ETC);
        }

        return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN);
	}
    
	public static string GetCardRarityName(CardCollectionSortComponent.CardCollectionGrade grade)
	{
        switch (grade)
        {
            case CardCollectionSortComponent.CardCollectionGrade.Normal:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.SORT_RARITY_NORMAL);
                
            case CardCollectionSortComponent.CardCollectionGrade.Rare:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.SORT_RARITY_RARE);
                
            case CardCollectionSortComponent.CardCollectionGrade.SuperRare:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.SORT_RARITY_SUPERRARE);
                
            case CardCollectionSortComponent.CardCollectionGrade.All:
                return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.SORT_RARITY_ALL);
        }

		return UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN);
	}
}
