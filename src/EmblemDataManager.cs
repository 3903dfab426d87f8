/*
 * Loads emblem rows keyed by Index through two tasks queued back to back. The base table, cleared
 * at start, fills the dictionary. A localized copy of the same file is parsed by
 * ApplyLocalizeData, which merges its text into the stored entry with the same Index.
 * UpdateDataFromServer later overwrites group, season and cost fields of stored entries from a
 * server array. Lookups take the dictionary lock, but the entries themselves are changed in place
 * outside it.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class EmblemDataManager : TableManager, IEnumerable<EmblemData>
{
    private readonly Dictionary<int, EmblemData> _dataStorage = new Dictionary<int, EmblemData>();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<EmblemData> GetEnumerator()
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

        // No OnStart here: this pass only patches entries the first task stored, so it must not
        // clear them.
        AddTask(new TableTask { FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal), Unicode = true, OnLoadListData = ApplyLocalizeData });
    }

    public void AddData(IDictionary dataInfo)
    {
        if (dataInfo == null)
            return;

        EmblemData data;
        if (!JsonDeserializer.ParseJsonObject(dataInfo, out data))
            return;

        lock (_dataStorage)
        {
            _dataStorage[data.Index] = data;
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic == null)
            return;

        EmblemData localData;
        if (!JsonDeserializer.ParseJsonObject(dataDic, out localData))
            return;

        // A localized row with no matching base entry is ignored and never adds a new emblem.
        EmblemData serverData = GetData(localData.Index);
        if(serverData != null)
        {
            serverData.ApplyLocalizationData(localData);
        }
    }
    

    public EmblemData GetData(int index)
    {
        EmblemData findData;
        lock (_dataStorage)
        {
            _dataStorage.TryGetValue(index, out findData);
        }

        return findData;
    }

    public void UpdateDataFromServer(EmblemData[] newEmblemDatas)
    {
        // Emblems not already stored are skipped, not added. Only the six fields below are copied,
        // and every other field keeps its table value.
        foreach (EmblemData data in newEmblemDatas)
        {
            EmblemData emblemData = GetData(data.Index);
            if (emblemData == null)
                continue;

            emblemData.BaseGroup = data.BaseGroup;
            emblemData.GroupType = data.GroupType;
            emblemData.SeasonIndex = data.SeasonIndex;
            emblemData.CostType = data.CostType;
            emblemData.CostTypeNumber = data.CostTypeNumber;
            emblemData.CostValue = data.CostValue;
        }
    }
}
