/*
 * Loads tutorial steps from a table and answers which step follows another, which groups belong to
 * a scene and whether the player has cleared them. Rows carry a group index but no order, so
 * AddData numbers them by their position in the file and stores each under its sequence Id. The
 * localized pass numbers its rows the same way, which is why both table tasks reset the two
 * counters when they start and why the localized file must list rows in the same order. Clearing
 * state comes from PersistentScene, not from this table.
 */
using System.Linq;

public class TutorialSequenceManager : TableManager, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<Shared.DataClass.TutorialSequence> {
    /// <summary>
    /// Group and order number of the last row numbered; shared by AddData and ApplyLocalizeData and
    /// reset at the start of each table task.
    /// </summary>
    private int _lastAddedGroupIndex;
    private int _lastAddedOrderIndex;
    private readonly System.Collections.Generic.Dictionary<int, Shared.DataClass.TutorialSequence> _dataStorage = new System.Collections.Generic.Dictionary<int, Shared.DataClass.TutorialSequence>();
    public TutorialSequenceManager() {
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    public System.Collections.Generic.IEnumerator<Shared.DataClass.TutorialSequence> GetEnumerator() {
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
                _lastAddedGroupIndex = 0;
                _lastAddedOrderIndex = 0;
            },
            OnLoadListData = AddData
        });
        AddTask(new TableManager.TableTask {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
            Unicode = true,
            UseStreamingAsset = useStreamingAsset,
            OnStart = () => {
                _lastAddedGroupIndex = 0;
                _lastAddedOrderIndex = 0;
            },
            OnLoadListData = ApplyLocalizeData
        });
    }
    public void AddData(System.Collections.IDictionary sequenceInfo) {
        if (sequenceInfo == null) {
            return;
        }
        Shared.DataClass.TutorialSequence sequence = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.TutorialSequence>(sequenceInfo, out sequence, false)) {
            return;
        }
        // Consecutive rows of one group count up from 1, and any change of group restarts at 1;
        // groups 5, 5, 6, 5 get orders 1, 2, 1, 1.
        if (sequence.SeqGroupIndex == _lastAddedGroupIndex) {
            sequence.OrderNumber = ++_lastAddedOrderIndex;
        } else {
            sequence.OrderNumber = 1;
        }
        _lastAddedGroupIndex = sequence.SeqGroupIndex;
        _lastAddedOrderIndex = sequence.OrderNumber;
        lock (_dataStorage) {
            _dataStorage[sequence.Id()] = sequence;
        }
    }
    public void ApplyLocalizeData(System.Collections.IDictionary dataDic) {
        if (dataDic == null) {
            return;
        }
        Shared.DataClass.TutorialSequence localizeData = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.TutorialSequence>(dataDic, out localizeData, false)) {
            return;
        }
        if (localizeData.SeqGroupIndex == _lastAddedGroupIndex) {
            localizeData.OrderNumber = ++_lastAddedOrderIndex;
        } else {
            localizeData.OrderNumber = 1;
        }
        _lastAddedGroupIndex = localizeData.SeqGroupIndex;
        _lastAddedOrderIndex = localizeData.OrderNumber;
        // The recomputed order number is what lets localizeData.Id() find the stored step; a
        // localized row with no matching step is dropped.
        var sequence = GetSequenceData(localizeData.Id());
        if (sequence != null) {
            sequence.ApplyLocalizationData(localizeData);
        }
    }
    public Shared.DataClass.TutorialSequence GetSequenceData(int index) {
        Shared.DataClass.TutorialSequence sequence;
        lock (_dataStorage) {
            _dataStorage.TryGetValue(index, out sequence);
        }
        return sequence;
    }
    public int GetNextSequenceId(int tutorialSequenceId, bool sameGroup) {
        Shared.DataClass.TutorialSequence[] candidates;
        lock (_dataStorage) {
            // With sameGroup the search stays within the group decoded from the id, so the last
            // step of a group yields -1 instead of the next group's first step.
            if (sameGroup) {
                int groupId = Shared.DataClass.TutorialSequence.GetGroupIndex(tutorialSequenceId);
                // Reads the dictionary under the lock, like the other accessors.
                candidates = _dataStorage.Values.Where(e => e.SeqGroupIndex == groupId).ToArray();
            } else {
                candidates = _dataStorage.Values.ToArray();
            }
        }
        // Returns -1 when there are no candidates, when the given id is not among them, or when it
        // is the highest; sorting by Id defines the sequence.
        if (!candidates.Any()) {
            return -1;
        }
        var sorted = candidates.OrderBy(e => e.Id()).ToArray();
        for (int i = 0; i < sorted.Length - 1; i++) {
            if (sorted[i].Id() == tutorialSequenceId) {
                return sorted[i + 1].Id();
            }
        }
        return -1;
    }
    public int GetLastTutorialSequenceId() {
        lock (_dataStorage) {
            if (_dataStorage.Count > 0) {
                // The largest key, or 0 below when the store is empty.
                return _dataStorage.Keys.Max();
            }
        }
        return 0;
    }
    public System.Collections.Generic.List<int> GetGroupIndexList(SceneType sceneType) {
        return GetGroupIndexList(sceneType.ToString());
    }
    public System.Collections.Generic.List<int> GetGroupIndexList(string sceneType) {
        var groupIndexList = new System.Collections.Generic.List<int>();
        lock (_dataStorage) {
            foreach (var pair in _dataStorage) {
                // Only entries whose key decodes to order number 1 count, so each run of a group
                // contributes its first step; list order follows dictionary enumeration.
                if (Shared.DataClass.TutorialSequence.GetOrderNumber(pair.Key) == 1 && pair.Value.SceneType == sceneType) {
                    groupIndexList.Add(pair.Value.SeqGroupIndex);
                }
            }
        }
        return groupIndexList;
    }
    public void GetNoticeUIList(SceneType sceneType, ref System.Collections.Generic.List<string> outList) {
        int? lowestGroupIndex = null;
        string sceneName = sceneType.ToString();
        // Reads under the lock. Only a step whose group is lower than every earlier match is
        // added, so the result depends on dictionary order and may hold several entries.
        lock (_dataStorage) {
            foreach (var pair in _dataStorage) {
                if (Shared.DataClass.TutorialSequence.GetOrderNumber(pair.Key) != 1 || pair.Value.SceneType != sceneName) {
                    continue;
                }
                if ((!lowestGroupIndex.HasValue || pair.Value.SeqGroupIndex < lowestGroupIndex.Value) && pair.Value.NoticeUI != string.Empty) {
                    lowestGroupIndex = pair.Value.SeqGroupIndex;
                    // Entries are appended to the caller's list, which is never cleared here.
                    outList.Add(pair.Value.NoticeUI);
                }
            }
        }
    }
    public bool IsTutorialDone(int groupIndex) {
        if (PersistentScene.Static.TutorialClearDatas == null) {
            return false;
        }
        // A group with no clear record counts as not done; a recorded value of 0 also counts as
        // not done.
        if (!PersistentScene.Static.TutorialClearDatas.ContainsKey(groupIndex)) {
            return false;
        }
        return PersistentScene.Static.TutorialClearDatas[groupIndex] != 0;
    }
    public bool IsTutorialDone(string sceneType) {
        if (PersistentScene.Static.TutorialClearDatas == null) {
            return false;
        }
        var groupIndexList = GetGroupIndexList(sceneType);
        // The scene counts as done when any one of its groups is cleared; a scene with no groups
        // gives false.
        for (int i = 0; i < groupIndexList.Count; i++) {
            if (IsTutorialDone(groupIndexList[i])) {
                return true;
            }
        }
        return false;
    }
}
