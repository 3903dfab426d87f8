/*
 * Loads loading-screen tips from a base table and a localized table into an id-keyed store, then
 * picks one at random with weights that shrink as a tip is shown more often. LoadDataFromFile
 * queues two table tasks. The first clears the store and feeds each row to AddData; the second
 * feeds localized rows to ApplyLocalizeData, which only patches tips already stored. Show counts
 * live in PlayerPrefs under CounterOptionKey plus the tip id. GetRandomData reads these counts but
 * never raises them, so a count only grows through AddUsedCount.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;

#pragma warning disable 1591

public class LoadingTipsDataManager : TableManager, IEnumerable<LoadingTipData>
{
    /// <summary>
    /// Prefix for the PlayerPrefs key of each tip's show count; tip 7 uses the key
    /// "LoadingTipCount_7".
    /// </summary>
    public const string CounterOptionKey = "LoadingTipCount_";
    
    private readonly Dictionary<int, LoadingTipData> _dataStorage = new Dictionary<int, LoadingTipData>();
    /// <summary>
    /// Title of the previous row added, carried forward to later rows whose title is empty; reset
    /// when a reload starts.
    /// </summary>
    private string _lastTitle = string.Empty;

    #region IEnumerable
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<LoadingTipData> GetEnumerator()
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
                          // Reset here so the first row of a new load cannot inherit a title from
                          // the previous load.
                          _lastTitle = string.Empty;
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

    public void AddData(IDictionary dictionary)
    {
        if (dictionary != null)
        {
            LoadingTipData data;
            if (!JsonDeserializer.ParseJsonObject(dictionary, out data, true))
            {return;}

            // A row with no title takes the title of the row added just before it, so this depends
            // on rows arriving in table order; an untitled first row keeps its empty title.
            if (string.IsNullOrEmpty(data.Title))
            {
                data.Title = _lastTitle;
            }
            
            lock (_dataStorage)
            {_dataStorage[data.Id] = data;}
            // Saved after the fallback, so a run of untitled rows all share the last explicit
            // title above them.
            _lastTitle = data.Title;
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            LoadingTipData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data, false))
            {return;}

            // Localized rows whose id was not in the base table find no origin and are dropped.
            var origin = GetData(data.Id);
            if (origin != null)
            {
                origin.ApplyLocalizationData(data);
            }
        }
    }

    public LoadingTipData GetData(int index)
    {
        LoadingTipData itemData;
        lock (_dataStorage)
        {_dataStorage.TryGetValue(index, out itemData);}
        return itemData;
    }

    /// <summary>
    /// When nothing is loaded, returns a fresh placeholder tip that is not stored. Otherwise each
    /// tip weighs 1 plus its Weight minus its show count, with that difference floored at 0 before
    /// the 1 is added. Weight 3 shown once weighs 3, and Weight 2 shown five times weighs 1, so
    /// every tip keeps some chance.
    /// </summary>
    public LoadingTipData GetRandomData()
    {
        var storage = _dataStorage.Values.ToArray();
        
        var length = storage.Length;
        if (length == 0)
        {
            return new LoadingTipData
                   {
                       Title = "Title",
                       Description = "Unknown",
                   };
        }

        var totalWeight = 0;
        var weightDic = new Dictionary<int, int>();
        foreach (var tipData in storage)
        {
            var tipKey = tipData.Id;
            var tipWeight = tipData.Weight;
            var usedCount = GetUsedCount(tipKey);
            var weight = 1 + Mathf.Max(tipWeight - usedCount, 0);
            totalWeight += weight;
            weightDic.Add(tipKey, weight);
        }
        
        // The integer overload of Range excludes the upper bound, so the roll lies between 0 and
        // totalWeight - 1.
        var random = UnityEngine.Random.Range(0, totalWeight);
        float currWeightFloat = 0;
        foreach (var pair in weightDic)
        {
            var key = pair.Key;
            var weight = pair.Value;
            currWeightFloat += weight;
            // The running sum is compared with >. With weights 4 and 1, a roll of 0 to 3 picks
            // the first tip and a roll of 4 picks the second.
            if (currWeightFloat > random)
            {
                return GetData(key);
            }
        }

        return storage[UnityEngine.Random.Range(0, length)];        
    }

    public void AddUsedCount(int id)
    {
        // Reads the current count through GetUsedCount, which defaults to 0, so the first call for
        // an unseen tip stores 1.
        var key = CounterOptionKey + id;

        var value = GetUsedCount(id);
        var newValue = value + 1;
        
        PlayerPrefs.SetInt(key, newValue);
    }

    public int GetUsedCount(int id)
    {
        var key = CounterOptionKey + id;
        var result = PlayerPrefs.GetInt(key, 0);
        return result;
    }
}
