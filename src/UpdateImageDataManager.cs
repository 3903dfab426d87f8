/// <summary>
/// Keeps image entries by Index with a running sum of their weights and returns one file name
/// chosen at random in proportion to weight. Only a base table is loaded; its start clears the
/// entries and resets the sum. GetRandomFileName draws a number below the sum and walks the entries
/// in dictionary order, subtracting each weight until the draw falls inside one: with weights 1 and
/// 3 the sum is 4, a draw of 0 picks the first and 1 to 3 pick the second. With a sum of 0 or less
/// it logs a warning and returns an empty string.
/// </summary>
public class UpdateImageDataManager : TableManager, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<Shared.DataClass.UpdateImageInfo> {
    private int _totalWeight;
    private readonly System.Collections.Generic.Dictionary<int, Shared.DataClass.UpdateImageInfo> _dataStorage = new System.Collections.Generic.Dictionary<int, Shared.DataClass.UpdateImageInfo>();
    public UpdateImageDataManager() {
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    public System.Collections.Generic.IEnumerator<Shared.DataClass.UpdateImageInfo> GetEnumerator() {
        return _dataStorage.Values.GetEnumerator();
    }
    public void LoadDataFromFile(string fileName) {
        AddTask(new TableManager.TableTask {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
            Unicode = true,
            OnStart = () => {
                lock (_dataStorage) {
                    _dataStorage.Clear();
                    _totalWeight = 0;
                }
            },
            OnLoadListData = AddData
        });
    }
    public void AddData(System.Collections.IDictionary dicInfo) {
        if (dicInfo == null) {
            return;
        }
        Shared.DataClass.UpdateImageInfo imageInfo = null;
        if (!Shared.JsonDeserializer.ParseJsonObject<Shared.DataClass.UpdateImageInfo>(dicInfo, out imageInfo, false)) {
            return;
        }
        lock (_dataStorage) {
            _dataStorage[imageInfo.Index] = imageInfo;
            _totalWeight += imageInfo.Weight;
        }
    }
    public Shared.DataClass.UpdateImageInfo GetData(int index) {
        Shared.DataClass.UpdateImageInfo imageInfo;
        lock (_dataStorage) {
            _dataStorage.TryGetValue(index, out imageInfo);
        }
        return imageInfo;
    }
    public string GetRandomFileName() {
        lock (_dataStorage) {
            if (_totalWeight <= 0) {
                DebugWrapper.LogWarning("IMG DB. IS EMPTY");
                return string.Empty;
            }
            int pick = PersistentScene.Static.Random.Next(_totalWeight);
            foreach (var imageInfo in _dataStorage.Values) {
                if (pick < imageInfo.Weight) {
                    return imageInfo.FileName;
                }
                pick -= imageInfo.Weight;
            }
        }
        return string.Empty;
    }
}
