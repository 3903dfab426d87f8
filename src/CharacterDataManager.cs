/*
 * Stores character rows keyed by CharacterId and, for rows with a positive CardId, also keyed by
 * CardId. A base table fills both maps, and a localized table then patches rows that already
 * exist. Both lookups return null when the key is absent.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class CharacterDataManager : TableManager, IEnumerable<CharacterData>
{
    private readonly Dictionary<int, CharacterData> _dataStorage =
        new Dictionary<int, CharacterData>();

    private readonly Dictionary<int, CharacterData> _dataStorageByCardId = 
        new Dictionary<int, CharacterData>();

	System.Collections.IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

    public IEnumerator<CharacterData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }

    public void LoadDataFromFile(string fileName)
    {
        AddTask(new TableTask
        {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
            Unicode = true,
            OnStart = () =>
            {
                lock (_dataStorage)
                {
                    _dataStorage.Clear();
                }
                // Both maps are cleared so a reload does not keep rows from the earlier load.
                lock(_dataStorageByCardId)
                {
                    _dataStorageByCardId.Clear();
                }
            },
            OnLoadListData = AddData,
        });

        AddTask(new TableTask
        {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
            Unicode = true,
            OnLoadListData = ApplyLocalizeData,
        });
    }

    public void AddData(IDictionary characterInfo)
    {
        if(characterInfo != null)
        {
			CharacterData data;
			if (!JsonDeserializer.ParseJsonObject(characterInfo, out data, false))
			{
				return;
			}

			lock (_dataStorage)
			{
				_dataStorage[data.CharacterId] = data;
			}
			// A CardId of zero or below is not indexed. A repeated CardId points to the last row
			// loaded with it.
			if(data.CardId > 0)
			{
				lock (_dataStorageByCardId)
				{
					_dataStorageByCardId[data.CardId] = data;
				}
			}
        }
    }

	public void ApplyLocalizeData(IDictionary dataDic)
	{
		if (dataDic != null)
		{
			CharacterData data;
			if (!JsonDeserializer.ParseJsonObject(dataDic, out data, false))
			{
				return;
			}

			// Localized rows patch only characters already loaded, matched by CharacterId.
			CharacterData rawData = GetCharacterData(data.CharacterId);
			if(rawData != null)
			{
				rawData.ApplyLocalizationData(data);
			}
		}
	}

    public CharacterData GetCharacterData(int index)
    {
        // Returns null when no character has this id.
        if (_dataStorage.ContainsKey(index))
        {
            return _dataStorage[index];
        }

        return null;
    }

    public CharacterData GetCharacterDataByCardId(int cardId)
    {
        // Finds a character from its card id, which was recorded during AddData.
        if (_dataStorageByCardId.ContainsKey(cardId))
        {
            return _dataStorageByCardId[cardId];
        }

        return null;
    }
}
