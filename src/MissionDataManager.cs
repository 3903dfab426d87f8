/*
 * Loads mission rows from a base table and a localized table into a store keyed by mission index
 * and into per-category lists. LoadDataFromFile's first task clears both stores and adds each row;
 * the second applies localized text only to missions already stored. Rows with Enable false are
 * dropped at load, so they cannot be looked up, listed or localized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
#pragma warning disable 1591

public class MissionDataManager : TableManager, IEnumerable<MissionData>
{
    private readonly Dictionary<int, MissionData> _dataStorage = new Dictionary<int, MissionData>();
    private readonly Dictionary<MissionCategoryType, List<MissionData>> _dataByCategory = new Dictionary<MissionCategoryType, List<MissionData>>();

    #region IEnumerable
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<MissionData> GetEnumerator()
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
                          lock (_dataByCategory)
                          {_dataByCategory.Clear();}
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

    public void AddData(IDictionary itemInfo)
    {
        if (itemInfo != null)
        {
            MissionData data;
            if (!JsonDeserializer.ParseJsonObject(itemInfo, out data))
            {return;}

            // Because the row is skipped here, any later localization row for this mission finds
            // no origin and is ignored.
            if (!data.Enable)
            {return;}
            
            // Indexer assignment lets a later row with the same index replace an earlier one in
            // this store.
            lock (_dataStorage)
            {_dataStorage[data.Index] = data;}
            
            lock (_dataByCategory)
            {
                List<MissionData> dataList;
                if (!_dataByCategory.TryGetValue(data.CategoryType, out dataList))
                {
                    dataList = new List<MissionData>();
                    _dataByCategory.Add(data.CategoryType, dataList);
                }
                
                // Category lists grow by appending, so they keep load order.
                dataList.Add(data);
            }
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            MissionData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data))
            {return;}

            var origin = GetMissionData(data.Index);
            if (origin != null)
            {
                origin.ApplyLocalizationData(data);
            }
        }
    }

    public MissionData GetMissionData(int index)
    {
        lock (_dataStorage)
        {
            if (_dataStorage.ContainsKey(index))
            {return _dataStorage[index];}
        }
        return null;
    }

    /// <summary>
    /// On a hit, returns the stored list itself; on a miss, returns a new empty list, so callers
    /// never receive null.
    /// </summary>
    public List<MissionData> GetMissionListByCategory(MissionCategoryType type)
    {
        lock (_dataByCategory)
        {
            if (_dataByCategory.ContainsKey(type))
            {return _dataByCategory[type];}
        }
        return new List<MissionData>();
    }

    public int GetItemCount()
    {
        lock (_dataStorage)
        {
            return _dataStorage.Count;
        }
    }
}
