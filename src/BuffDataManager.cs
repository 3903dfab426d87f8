/*
 * Keeps buff rows keyed by BuffId. The base table fills the store, and a localized table then
 * patches the text of rows that already exist.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class BuffDataManager : TableManager, IEnumerable<BuffData>
{
    private readonly Dictionary<int, BuffData> _dataStorage =
        new Dictionary<int, BuffData>();

    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<BuffData> GetEnumerator()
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
                // Cleared on start so a reload replaces the earlier rows.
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
            OnLoadListData = ApplyLocalizeData,
        });
    }

    public void AddData(IDictionary cardInfo)
    {
        if (cardInfo != null)
        {
            BuffData data;
            if (!JsonDeserializer.ParseJsonObject(cardInfo, out data, false))
            {
                return;
            }

            lock (_dataStorage)
            {
                // A later row with the same BuffId replaces the earlier one.
                _dataStorage[data.BuffId] = data;
            }
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            BuffData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data, false))
            {
                return;
            }

			// Localized rows whose BuffId was not in the base table are ignored.
			BuffData rawData = GetData(data.BuffId);
			if(rawData != null)
			{
				rawData.ApplyLocalizationData(data);
			}
        }
    }

    /// <summary>
    /// Returns null when no buff has this id.
    /// </summary>
    public BuffData GetData(int index)
    {
        BuffData data;
        lock (_dataStorage)
        {
            _dataStorage.TryGetValue(index, out data);
        }
        return data;
    }
}
