/*
 * Loads piece rows from a base table and a localized table into a store keyed by PieceId.
 * LoadDataFromFile queues the base task, which clears the store and adds each row through AddData.
 * It then queues the localized task, whose rows ApplyLocalizeData merges into pieces already
 * stored. AddData and GetPieceData lock the dictionary while they touch it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
#pragma warning disable 1591

public class PieceDataManager : TableManager, IEnumerable<PieceData>
{
    private readonly Dictionary<int, PieceData> _dataStorage = new Dictionary<int, PieceData>();

    #region IEnumerable
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<PieceData> GetEnumerator()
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

    public void AddData(IDictionary popupInfo)
    {
        if (popupInfo != null)
        {
            PieceData data;
            if (!JsonDeserializer.ParseJsonObject(popupInfo, out data))
            {return;}

            // Indexer assignment means a repeated PieceId replaces the earlier row instead of
            // throwing.
            lock (_dataStorage)
            {_dataStorage[data.PieceId] = data;}
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            PieceData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data))
            {return;}

            // Localized rows with no matching base piece are dropped.
            var origin = GetPieceData(data.PieceId);
            if (origin != null)
            {
                origin.ApplyLocalizationData(data);
            }
        }
    }

    /// <summary>
    /// The parameter is a PieceId; returns null when no stored piece has it.
    /// </summary>
    public PieceData GetPieceData(int index)
    {
        lock (_dataStorage)
        {
            if (_dataStorage.ContainsKey(index))
            {return _dataStorage[index];}
        }
        return null;
    }
}
