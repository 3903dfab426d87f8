/*
 * Loads middle-zone rows from a base table and a localized table and indexes them three ways: by
 * zone number, as per-sub-type lists, and by sub-type for a trigger zone. LoadDataFromFile's first
 * task clears all three stores and adds each row. The second task applies localized text to zones
 * already stored, and its completion callback runs LinkPrevNextZone to rebuild back links from
 * each zone's NextMiddleZone. Each store is locked on its own dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
#pragma warning disable 1591

public class MiddleZoneDataManager : TableManager, IEnumerable<MiddleZoneData>
{
    private readonly Dictionary<int, MiddleZoneData> _dataStorage = new Dictionary<int, MiddleZoneData>();
    
    /// <summary>
    /// Keyed by the raw integer sub-type; each list keeps its rows in the order they were added.
    /// </summary>
    private readonly Dictionary<int, List<MiddleZoneData>> _dataStorageBySubType = new Dictionary<int, List<MiddleZoneData>>();
    /// <summary>
    /// Holds only the first trigger zone added for each sub-type.
    /// </summary>
    private readonly Dictionary<ZoneSubType, MiddleZoneData> _triggerZoneDataDic = new Dictionary<ZoneSubType, MiddleZoneData>();

    #region IEnumerable
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<MiddleZoneData> GetEnumerator()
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
                          lock (_dataStorageBySubType)
                          {_dataStorageBySubType.Clear();}
                          lock (_triggerZoneDataDic)
                          {_triggerZoneDataDic.Clear();}
                      },
            OnLoadListData = AddData,
        });

        AddTask(new TableTask
        {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
            Unicode = true,
            OnLoadListData = ApplyLocalizeData,
            OnLoadComplete = LinkPrevNextZone,
        });
    }

    public void AddData(IDictionary areaInfo)
    {
        if (areaInfo != null)
        {
            MiddleZoneData data;
            if (!JsonDeserializer.ParseJsonObject(areaInfo, out data))
            {return;}

            lock (_dataStorage)
            {_dataStorage.Add(data.ZoneNumber, data);}
            lock (_dataStorageBySubType)
            {
                List<MiddleZoneData> dataList;
                if (!_dataStorageBySubType.TryGetValue(data.ZoneSubType, out dataList))
                {
                    dataList = new List<MiddleZoneData>();
                    _dataStorageBySubType.Add(data.ZoneSubType, dataList);
                }
                
                dataList.Add(data);
            }

            if (data.IsTriggerZone())
            {
                // The int sub-type is cast to the enum to key the trigger store; the ContainsKey
                // check ignores later trigger zones of the same sub-type.
                var subType = (ZoneSubType)data.ZoneSubType;
                lock (_triggerZoneDataDic)
                {
                    if (!_triggerZoneDataDic.ContainsKey(subType))
                    {_triggerZoneDataDic.Add(subType, data);}
                }
            }
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            MiddleZoneData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data))
            {return;}

            var origin = GetAreaData(data.ZoneNumber);
            if (origin != null)
            {origin.ApplyLocalizationData(data);}
        }
    }

    public MiddleZoneData GetAreaData(int index)
    {
        lock (_dataStorage)
        {
            if (_dataStorage.ContainsKey(index))
            {return _dataStorage[index];}
        }
        return null;
    }

    /// <summary>
    /// On a hit, returns the stored list itself rather than a copy, so a caller's changes alter the
    /// index; returns null when the sub-type has no zones.
    /// </summary>
    public List<MiddleZoneData> GetAreaListBySubType(int subType)
    {
        lock (_dataStorageBySubType)
        {
            if (_dataStorageBySubType.ContainsKey(subType))
            {return _dataStorageBySubType[subType];}
        }
        
        return null;
    }

    public int GetAreaCount()
    {
        return _dataStorage.Count;
    }

    public MiddleZoneData GetTriggerZoneData(ZoneSubType zoneSubType)
    {
        lock (_triggerZoneDataDic)
        {
            if (_triggerZoneDataDic.ContainsKey(zoneSubType))
            {return _triggerZoneDataDic[zoneSubType];}
        }
        return null;
    }
    
    /// <summary>
    /// Rebuilds PrevMiddleZone from NextMiddleZone links. Back links are cleared first so values
    /// from an earlier load cannot remain. Zone 3 with NextMiddleZone 4 sets zone 4's
    /// PrevMiddleZone to 3. Zone 5 pointing at a missing zone 9 has its NextMiddleZone reset to 0.
    /// If several zones point at one zone, the last one enumerated sets its back link.
    /// </summary>
    public void LinkPrevNextZone()
    {
        lock (_dataStorage)
        {
            foreach (var data in _dataStorage.Values)
            {data.PrevMiddleZone = 0;}
            
            foreach (var data in _dataStorage.Values)
            {
                if (data.NextMiddleZone > 0)
                {
                    // GetAreaData locks _dataStorage again; this thread already holds that lock
                    // and C# locks are reentrant, so the call does not block.
                    var nextData = GetAreaData(data.NextMiddleZone);
                    if (nextData != null)
                    {nextData.PrevMiddleZone = data.ZoneNumber;}
                    else
                    {data.NextMiddleZone = 0;}
                }
            }
        }
    }
}
