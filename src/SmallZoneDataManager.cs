/*
 * Loads small-zone rows from a table and keeps them by zone number. LoadDataFromFile queues two
 * table tasks: the base table, which clears the store when it starts and adds each row through
 * AddData, and the localized table, whose rows ApplyLocalizeData copies onto zones already stored.
 * LinkToMiddleZones later rewrites each zone's parent from the middle-zone ranges, so any
 * ParentZoneNumber read from the file is replaced once it runs.
 */
using System.Linq;

public class SmallZoneDataManager : TableManager, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<Shared.DataClass.SmallZoneData> {
    private readonly System.Collections.Generic.Dictionary<int, Shared.DataClass.SmallZoneData> _dataStorage = new System.Collections.Generic.Dictionary<int, Shared.DataClass.SmallZoneData>();
    public SmallZoneDataManager() {
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    public System.Collections.Generic.IEnumerator<Shared.DataClass.SmallZoneData> GetEnumerator() {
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
        Shared.DataClass.SmallZoneData zoneData = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.SmallZoneData>(areaInfo, out zoneData, false)) {
            return;
        }
        if (areaInfo.Contains("ParentZoneNumber")) {
            // Table numbers arrive boxed as long, so they are unboxed as long and then narrowed to
            // int.
            zoneData.ParentZoneNumber = (int)(long)areaInfo["ParentZoneNumber"];
        }
        var pickableCard = areaInfo["PickableCard"] as System.Collections.IList;
        if (pickableCard != null) {
            // Each list element must be a boxed long; Cast<long> fails on anything else.
            zoneData.PickableCard = pickableCard.Cast<long>().Select(value => (int)value).ToArray();
        }
        lock (_dataStorage) {
            // A later row with the same ZoneNumber replaces the earlier one.
            _dataStorage[zoneData.ZoneNumber] = zoneData;
        }
    }
    public void ApplyLocalizeData(System.Collections.IDictionary dataDic) {
        if (dataDic == null) {
            return;
        }
        Shared.DataClass.SmallZoneData localizeData = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.SmallZoneData>(dataDic, out localizeData, false)) {
            return;
        }
        // Localized rows for zone numbers not in the store are dropped.
        var zoneData = GetAreaData(localizeData.ZoneNumber);
        if (zoneData != null) {
            zoneData.ApplyLocalizationData(localizeData);
        }
    }
    public Shared.DataClass.SmallZoneData GetAreaData(int index) {
        Shared.DataClass.SmallZoneData zoneData;
        lock (_dataStorage) {
            _dataStorage.TryGetValue(index, out zoneData);
        }
        return zoneData;
    }
    public void LinkToMiddleZones(MiddleZoneDataManager middleZoneDataManager) {
        if (middleZoneDataManager == null) {
            return;
        }
        lock (_dataStorage) {
            foreach (var smallZone in _dataStorage.Values) {
                // Parents are cleared first so a zone outside every middle-zone range ends with 0.
                smallZone.ParentZoneNumber = 0;
            }
            foreach (Shared.DataClass.MiddleZoneData middleZone in middleZoneDataManager) {
                Shared.DataClass.SmallZoneData lastZone = null;
                // Each middle zone owns SmallzoneCount consecutive numbers from
                // SmallzoneStartNumber; numbers with no stored zone are skipped, and the highest
                // stored one is flagged as last. For start 101 and count 3 with only 101 and 102
                // stored, both get the parent and 102 is the last.
                for (int i = 0; i < middleZone.SmallzoneCount; i++) {
                    int zoneNumber = middleZone.SmallzoneStartNumber + i;
                    if (_dataStorage.ContainsKey(zoneNumber)) {
                        lastZone = _dataStorage[zoneNumber];
                        lastZone.ParentZoneNumber = middleZone.ZoneNumber;
                    }
                }
                if (lastZone != null) {
                    lastZone.IsLastSmallZone = true;
                }
            }
        }
    }
}
