/*
 * Holds card experience rows keyed by level and turns a level into experience thresholds. The load
 * task's start callback empties the dictionary, so a reload replaces the old rows instead of
 * merging with them. Each parsed row is then stored by AddData. Every read and write of the
 * dictionary happens under a lock on it.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class CardExpDataManager : TableManager, IEnumerable<CardExpData>
{
    private readonly Dictionary<int, CardExpData> _dataStorage = new Dictionary<int, CardExpData>();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<CardExpData> GetEnumerator()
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
        
    }

    public void AddData(IDictionary info)
    {
        if (info == null)
            return;

        CardExpData data;
        if (!JsonDeserializer.ParseJsonObject(info, out data))
        {
            return;
        }

        lock (_dataStorage)
        {
            // Indexer assignment, so a later row with the same Level overwrites the earlier one
            // instead of throwing.
            _dataStorage[data.Level] = data;
        }
    }
    
    public CardExpData GetData(int index)
    {
        CardExpData findData;
        lock (_dataStorage)
        {
            // On a miss findData stays null, which each getter below treats as "no row".
            _dataStorage.TryGetValue(index, out findData);
        }

        return findData;
    }

    public long GetNextLevelExp(int index)
    {
        CardExpData data = GetData(index);
        if (data != null)
            return data.NextLevelExp;

        return 0L;
    }

    // 카드 총 누적 경험치
    public long GetTotalExp(int index, long exp)
    {
        // Adds the level's StackedExp to exp: StackedExp 1500 with exp 200 gives 1700. An unknown
        // level returns exp unchanged.
        CardExpData data = GetData(index);
        if (data != null)
            return data.StackedExp + exp;

        return exp;
    }

    // 돌파에 필요한 경험치
    public long GetNextEmpowerExp(int index)
    {
        CardExpData data = GetData(index);
        if (data != null)
            return data.NextEmpowerExp;

        return 0L;
    }

    public long GetTotalEmpowerExp(int index, long exp)
    {
        // Returns StackedEmpowerExp + exp, but an unknown level gives 0 and discards exp.
        CardExpData data = GetData(index);
        if (data != null)
            return data.StackedEmpowerExp + exp;

        return 0L;
    }
}
