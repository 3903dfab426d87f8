/// <summary>
/// Keeps zone-opening entries keyed by ZoneSubType, so each sub type has at most one entry and a
/// later row of the same type replaces the earlier one. LoadDataFromFile queues a base table task,
/// which clears the store when it starts and adds rows through AddData, and a localized table task,
/// whose rows ApplyLocalizeData copies onto the entry of the same type. Localized rows for a type
/// with no entry are dropped, and GetData returns null for such a type. Stores and lookups lock the
/// dictionary; the enumerator reads its values without the lock.
/// </summary>
public class ZoneOpenDataManager : TableManager, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<Shared.DataClass.ZoneOpenInfo> {
    private readonly System.Collections.Generic.Dictionary<Shared.DataClass.ZoneSubType, Shared.DataClass.ZoneOpenInfo> _dataStorage = new System.Collections.Generic.Dictionary<Shared.DataClass.ZoneSubType, Shared.DataClass.ZoneOpenInfo>();
    private string _fileName = string.Empty;
    public ZoneOpenDataManager() {
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    public System.Collections.Generic.IEnumerator<Shared.DataClass.ZoneOpenInfo> GetEnumerator() {
        return _dataStorage.Values.GetEnumerator();
    }
    public void LoadDataFromFile(string fileName) {
        AddTask(new TableManager.TableTask {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
            Unicode = true,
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
            OnLoadListData = ApplyLocalizeData
        });
    }
    public void AddData(System.Collections.IDictionary areaInfo) {
        if (areaInfo == null) {
            return;
        }
        Shared.DataClass.ZoneOpenInfo openInfo = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.ZoneOpenInfo>(areaInfo, out openInfo, false)) {
            return;
        }
        lock (_dataStorage) {
            _dataStorage[openInfo.ZoneType] = openInfo;
        }
    }
    public void ApplyLocalizeData(System.Collections.IDictionary dataDic) {
        if (dataDic == null) {
            return;
        }
        Shared.DataClass.ZoneOpenInfo localizeData = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.ZoneOpenInfo>(dataDic, out localizeData, false)) {
            return;
        }
        var openInfo = GetData(localizeData.ZoneType);
        if (openInfo != null) {
            openInfo.ApplyLocalizationData(localizeData);
        }
    }
    public Shared.DataClass.ZoneOpenInfo GetData(Shared.DataClass.ZoneSubType type) {
        lock (_dataStorage) {
            if (_dataStorage.ContainsKey(type)) {
                return _dataStorage[type];
            }
        }
        return null;
    }
}
