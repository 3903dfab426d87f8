/*
 * Keeps item definitions keyed by Number. Loading queues the base table, whose start callback
 * clears the dictionary and whose rows AddData stores. It then queues a localized copy whose rows
 * ApplyLocalizeData merges into matching stored items. GetItemData looks up one item and
 * GetItemList filters by ItemType. Both read under the dictionary's lock.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;

public class ItemDataManager : TableManager, IEnumerable<ItemData>
{
    private readonly Dictionary<int, ItemData> _dataStorage = new Dictionary<int, ItemData>();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<ItemData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }

    public void LoadDataFromFile(string fileName)
    {
        AddTask(
            new TableTask
            {
                FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
                Unicode = true,
                OnStart = () =>
                {
                    lock (_dataStorage)
                    {
                        _dataStorage.Clear();
                    }
                },
                OnLoadListData = AddData
            });

        // No OnStart: this pass only patches items the first task stored, so it must not clear
        // them.
        AddTask(new TableTask { FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal), Unicode = true, OnLoadListData = ApplyLocalizeData });
    }

    public void AddData(IDictionary itemInfo)
    {
        if (itemInfo == null)
            return;
        
        ItemData data;
        if (!JsonDeserializer.ParseJsonObject(itemInfo, out data))
        {
            return;
        }

        lock(_dataStorage)
        {
            // A repeated Number overwrites the earlier item.
            _dataStorage[data.Number] = data;
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic == null)
            return;

        ItemData localData;
        if (!JsonDeserializer.ParseJsonObject(dataDic, out localData))
            return;

        // Localized rows whose number is not in the base table are dropped.
        ItemData serverData = GetItemData(localData.Number);
        if (serverData != null)
        {
            serverData.ApplyLocalizationData(localData);
        }
    }

    public ItemData GetItemData(int index)
    {
        ItemData findItemData;
        lock (_dataStorage)
        {
            _dataStorage.TryGetValue(index, out findItemData);
        }

        return findItemData;
    }

    public List<ItemData> GetItemList(ItemType type)
    {
        List<ItemData> items = new List<ItemData>();
        lock (_dataStorage)
        {
            // Matches are copied into a new list inside the lock, so the caller gets a snapshot it
            // can change freely. An unmatched type gives an empty list, not null.
            items.AddRange(from pair in _dataStorage where pair.Value.ItemType == type select pair.Value);
        }
        return items;
    }
}
