/*
 * Builds cut-scene dialog keyed by zone and client event type, in two stages. Rows of the first
 * table only name further files. AddFileName collects those names into a set, making sure each
 * contains ".txt". PostProcess runs on load completion and queues one more table task per
 * collected name. Rows from those files reach AddData, which merges them by (Zone, EventType) and
 * appends dialog text when a key repeats. OnStart clears both the store and the name set, so a
 * reload starts empty.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class CutSceneDataManager : TableManager, IEnumerable<CutSceneData>
{
    /// <summary>
    /// Composite key of zone and event type. It defines no equality of its own, so the dictionary
    /// depends on CutSceneIndexComparer to match keys.
    /// </summary>
    private class CutSceneIndex
    {
        public int Zone;
        public ClientEventType EventType;

        public CutSceneIndex(CutSceneData data)
        {
            Zone = data.Zone;
            EventType = data.EventType;
        }

        public CutSceneIndex(int zone, ClientEventType eventType)
        {
            Zone = zone;
            EventType = eventType;
        }
    }

    private class CutSceneIndexComparer : IEqualityComparer<CutSceneIndex>
    {
        public bool Equals(CutSceneIndex x, CutSceneIndex y)
        {
            return (x.Zone == y.Zone) && (x.EventType == y.EventType);
        }

        public int GetHashCode(CutSceneIndex obj)
        {
            // Zone 3 with event value 5 hashes to 305. Different keys can share a hash (zone
            // 3/event 105 and zone 4/event 5 both give 405), but Equals still compares both
            // fields.
            return (obj.Zone*100) + (int) obj.EventType;
        }
    }

    private static readonly CutSceneIndexComparer Comparer = new CutSceneIndexComparer();

    /// <summary>
    /// Without this comparer, two CutSceneIndex objects with equal fields would count as different
    /// keys, so both the dialog merge and GetCutSceneDataByZone would miss.
    /// </summary>
    private readonly Dictionary<CutSceneIndex, CutSceneData> _dataStorage = new Dictionary<CutSceneIndex, CutSceneData>(Comparer);
    private readonly HashSet<string> _fileNameSet = new HashSet<string>();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<CutSceneData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }

    public void LoadDataFromFile(string fileName)
    {
        AddTask(
            new TableTask
                {
                    FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
                    Unicode = true,
                    OnStart = () =>
                        {
                            lock (_dataStorage)
                            {
                                _dataStorage.Clear();
                            }

                            lock (_fileNameSet)
                            {
                                _fileNameSet.Clear();
                            }
                        },
                    OnLoadListData = AddFileName,
                    OnLoadComplete = PostProcess
                });
    }

    private void AddFileName(IDictionary sequenceInfo)
    {
        if (sequenceInfo == null)
            return;

        CutSceneBaseData data;
        if (!JsonDeserializer.ParseJsonObject(sequenceInfo, out data))
            return;

        if (string.IsNullOrEmpty(data.FileName))
            return;

        // Checks Contains, not the ending, so any name with ".txt" anywhere is kept as is, while
        // "intro" becomes "intro.txt".
        if (!data.FileName.Contains(".txt"))
        {
            data.FileName += ".txt";
        }

        lock (_fileNameSet)
        {
            // The set drops repeated names, so PostProcess queues each file once.
            _fileNameSet.Add(data.FileName);
        }
    }

    private void PostProcess()
    {
        foreach (string fileName in _fileNameSet)
        {
            // These tasks have no OnStart, so their rows are added on top of the store that the
            // first load cleared.
            AddTask(new TableTask { FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeForce), Unicode = true, OnLoadListData = AddData });
        }
    }

    private void AddData(IDictionary sequenceInfo)
    {
        if (sequenceInfo == null)
            return;

        CutSceneData data;
        if (!JsonDeserializer.ParseJsonObject(sequenceInfo, out data))
            return;

        // Rows without dialog text are dropped before they can create a key.
        if (string.IsNullOrEmpty(data.Dialog))
            return;

        lock (_dataStorage)
        {
            var index = new CutSceneIndex(data);
            CutSceneData findData;
            if (_dataStorage.TryGetValue(index, out findData))
            {
                // Rows sharing a key concatenate their text in arrival order with no separator:
                // "Hello" then " there" gives "Hello there".
                findData.Dialog += data.Dialog;
            }
            else
            {
                _dataStorage.Add(index, data);
            }
        }
    }

    public CutSceneData GetCutSceneDataByZone(int zoneIndex, ClientEventType eventType)
    {
        var index = new CutSceneIndex(zoneIndex, eventType);
        CutSceneData data;
        lock (_dataStorage)
        {
            // A fresh key object matches the stored one by value through the comparer. A miss
            // returns null.
            _dataStorage.TryGetValue(index, out data);
        }

        return data;
    }
}
