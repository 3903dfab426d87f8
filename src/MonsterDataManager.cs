/*
 * Loads monster rows from a base table and a localized table into a store keyed by monster number.
 * Lookups either pass the number through a swap first or read the stored number directly.
 * LoadDataFromFile's first task clears the store and adds each row; the second patches monsters
 * already stored with localized text.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
public class MonsterDataManager : TableManager, IEnumerable<MonsterData>
{
    private readonly Dictionary<int, MonsterData> _dataStorage = new Dictionary<int, MonsterData>();
    
    #region IEnumerable
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<MonsterData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }
    #endregion IEnumerable 
    
    public void LoadDataFromFile(string fileName)
    {
        AddTask(new TableTask
        {
            FileName = PersistentScene.Static.GetTableFullPath(fileName),
            Unicode = true,
            OnStart = delegate
                      {
                          lock (_dataStorage)
                          {_dataStorage.Clear();}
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

    public void AddData(IDictionary info)
    {
        if (info != null)
        {
            MonsterData data;
            if (!JsonDeserializer.ParseJsonObject(info, out data))
            {return;}
            
            // A later row with the same number replaces the earlier one.
            lock (_dataStorage)
            {_dataStorage[data.Number] = data;}
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            MonsterData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data))
            {return;}

            // Uses the raw lookup, so localization matches the number as stored, with no swap
            // applied.
            var origin = GetDataRaw(data.Number);
            if (origin != null)
            {origin.ApplyLocalizationData(data);}
        }
    }

    /// <summary>
    /// Maps the requested number through SwapNumberManager first, so the result may be a different
    /// monster from the one asked for; returns null when the mapped number is not stored.
    /// </summary>
    public MonsterData GetData(int index)
    {
        index = PersistentScene.Static.SwapNumberManager.SwapMonsterNumber(index);
        return GetDataRaw(index);
    }

    /// <summary>
    /// Looks the number up unchanged and returns null on a miss; unlike the other lookups in these
    /// managers, it takes no lock.
    /// </summary>
    public MonsterData GetDataRaw(int index)
    {
        if (_dataStorage.ContainsKey(index))
        {return _dataStorage[index];}
        return null;
    }
}
