/*
 * Loads skill description rows from a single table into a store keyed by their string Index;
 * unlike the other managers, it queues no localized table. The load task clears the store before
 * adding rows, and AddData and GetData lock the dictionary while they touch it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
#pragma warning disable 1591
public class SkillDescDataManager : TableManager, IEnumerable<SkillDescData>
{
    private readonly Dictionary<string, SkillDescData> _dataStorage = new Dictionary<string, SkillDescData>();
    
    #region IEnumerable
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<SkillDescData> GetEnumerator()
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
    }

    public void AddData(IDictionary cardInfo)
    {
        if (cardInfo != null)
        {
            SkillDescData data;
            if (!JsonDeserializer.ParseJsonObject(cardInfo, out data))
            {return;}
            
            // A repeated Index replaces the earlier row.
            lock (_dataStorage)
            {_dataStorage[data.Index] = data;}
        }
    }

    /// <summary>
    /// TryGetValue leaves the result null when the key is missing, so a miss returns null.
    /// </summary>
    public SkillDescData GetData(string index)
    {
        SkillDescData skillData;
        lock (_dataStorage)
        {_dataStorage.TryGetValue(index, out skillData);}
        return skillData;
    }
}
