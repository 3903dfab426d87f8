/*
 * Keeps speech entries by Index from a base table and a localized table and hands out one at
 * random. The base task clears the store when it starts and adds rows through AddData; the
 * localized task's rows update entries already stored, matched by Index, and unmatched rows are
 * dropped. GetRandomData picks uniformly among the stored keys.
 */
using System.Linq;

public class UpdateSpeakDataManager : TableManager, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<Shared.DataClass.UpdateSpeakData> {
    private readonly System.Collections.Generic.Dictionary<int, Shared.DataClass.UpdateSpeakData> _dataStorage = new System.Collections.Generic.Dictionary<int, Shared.DataClass.UpdateSpeakData>();
    public UpdateSpeakDataManager() {
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    public System.Collections.Generic.IEnumerator<Shared.DataClass.UpdateSpeakData> GetEnumerator() {
        return _dataStorage.Values.GetEnumerator();
    }
    public void LoadDataFromFile(string fileName, bool useStreamingAsset = false) {
        AddTask(new TableManager.TableTask {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
            Unicode = true,
            UseStreamingAsset = useStreamingAsset,
            OnStart = () => {
                lock (_dataStorage) {
                    _dataStorage.Clear();
                }
            },
            OnLoadListData = AddData
        });
        AddTask(new TableManager.TableTask {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
            Unicode = true,
            UseStreamingAsset = useStreamingAsset,
            OnLoadListData = ApplyLocalizeData
        });
    }
    public void AddData(System.Collections.IDictionary sequenceInfo) {
        if (sequenceInfo == null) {
            return;
        }
        Shared.DataClass.UpdateSpeakData speakData = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.UpdateSpeakData>(sequenceInfo, out speakData, true)) {
            return;
        }
        lock (_dataStorage) {
            // A later row with the same Index replaces the earlier one.
            _dataStorage[speakData.Index] = speakData;
        }
    }
    public void ApplyLocalizeData(System.Collections.IDictionary dataDic) {
        if (dataDic == null) {
            return;
        }
        Shared.DataClass.UpdateSpeakData localizeData = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.UpdateSpeakData>(dataDic, out localizeData, false)) {
            return;
        }
        var speakData = GetData(localizeData.Index);
        if (speakData != null) {
            speakData.ApplyLocalizationData(localizeData);
        }
    }
    public Shared.DataClass.UpdateSpeakData GetData(int index) {
        lock (_dataStorage) {
            // An unknown index gives null, which ApplyLocalizeData uses to skip rows.
            if (_dataStorage.ContainsKey(index)) {
                return _dataStorage[index];
            }
        }
        return null;
    }
    public Shared.DataClass.UpdateSpeakData GetRandomData() {
        int[] keys;
        lock (_dataStorage) {
            // Keys are copied under the lock so the draw works on a fixed snapshot; GetData then
            // locks again, so if the store is cleared in between the result can be null.
            keys = _dataStorage.Keys.ToArray();
        }
        if (keys.Length > 0) {
            // Every key is equally likely regardless of content: with 4 keys, Next(4) returns 0 to
            // 3 and each value maps to one key.
            int pick = PersistentScene.Static.Random.Next(keys.Length);
            return GetData(keys[pick]);
        }
        // An empty store gives null.
        return null;
    }
}
