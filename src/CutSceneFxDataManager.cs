/*
 * Keeps cut-scene effect rows keyed by their Command string, loaded from one table file without
 * localization. The load task's start callback empties the dictionary, AddData stores each parsed
 * row, and GetData looks up a command. All access goes through a lock on the dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class CutSceneFxDataManager : TableManager, IEnumerable<CutSceneFxInfoData>
{
    private readonly Dictionary<string, CutSceneFxInfoData> _dataStorage = new Dictionary<string, CutSceneFxInfoData>();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<CutSceneFxInfoData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }

    public void LoadDataFromFile(string fileName)
    {
        AddTask(new TableTask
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
    }

    public void AddData(IDictionary dicInfo)
    {
        if (dicInfo == null)
            return;

        CutSceneFxInfoData data;
        if (!JsonDeserializer.ParseJsonObject(dicInfo, out data))
            return;

        lock (_dataStorage)
        {
            // A repeated Command overwrites the earlier row.
            _dataStorage[data.Command] = data;
        }
    }

    public CutSceneFxInfoData GetData(string command)
    {
        CutSceneFxInfoData findData;
        lock (_dataStorage)
        {
            // A miss leaves findData null. A null command makes Dictionary.TryGetValue throw
            // ArgumentNullException.
            _dataStorage.TryGetValue(command, out findData);
        }

        return findData;
    }
}
