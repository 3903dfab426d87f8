/*
 * Holds level-up rows keyed by Level, filled in two queued passes. First the base table, whose
 * start callback empties the dictionary, goes through AddData. Then the localized copy of the same
 * file goes through ApplyLocalizeData, which merges text into the entry with the same Level.
 * GetData returns null for an unknown level, and access to the dictionary is locked.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class LevelUpDataManager : TableManager, IEnumerable<LevelUpData>
{
    private readonly Dictionary<int, LevelUpData> _dataStorage = new Dictionary<int, LevelUpData>();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<LevelUpData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }

    public void LoadDataFromFile(string fileName)
    {
        AddTask(new TableTask { FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None), Unicode = true, OnStart = () => {
            lock (_dataStorage)
            {
                _dataStorage.Clear();
            }
        }, OnLoadListData = AddData });


        // This second pass has no OnStart, so it patches stored rows rather than clearing them.
        AddTask(new TableTask { FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal), Unicode = true, OnLoadListData = ApplyLocalizeData });
    }

    public void AddData(IDictionary info)
    {
        if (info == null)
            return;

        LevelUpData data;
        if (!JsonDeserializer.ParseJsonObject(info, out data))
        {
            return;
        }

        lock (_dataStorage)
        {
            // A repeated Level overwrites the earlier row.
            _dataStorage[data.Level] = data;
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic == null)
            return;

        LevelUpData localData;
        if (!JsonDeserializer.ParseJsonObject(dataDic, out localData))
            return;

        // Localized rows for levels not in the base table are ignored.
        LevelUpData serverData = GetData(localData.Level);
        if (serverData != null)
        {
            serverData.ApplyLocalizationData(localData);
        }
    }

    public LevelUpData GetData(int index)
    {
        LevelUpData findData;
        lock (_dataStorage)
        {
            _dataStorage.TryGetValue(index, out findData);
        }

        return findData;
    }
}
