/*
 * Loads rows from one table file, wraps each parsed CraftUniqueRawData in a CraftUniqueData, and
 * keeps them keyed by Index for lookup and enumeration. The file task's OnStart clears the
 * dictionary, and AddData stores each row under a lock.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.Helper;


/// <summary>
/// 錬金専用のレア度を扱うテーブルのマネージャークラスです。
/// </summary>
public class CraftQRareDataManager : TableManager, IEnumerable<CraftUniqueData> {
    /// <summary>データテーブルのデータのリスト</summary>
    private readonly Dictionary<int, CraftUniqueData> _dataStorage = new Dictionary<int, CraftUniqueData>();


    /// <summary>
    /// IEnumerator インタフェースのメソッドです。
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }


    /// <summary>
    /// IEnumerator インタフェースのメソッドです。
    /// </summary>
    public IEnumerator<CraftUniqueData> GetEnumerator() {
        // Enumerates the live dictionary without the lock; entries added during enumeration make
        // it throw InvalidOperationException.
        return _dataStorage.Values.GetEnumerator();
    }


    /// <summary>
    /// ファイルからデータを読み込む。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    public void LoadDataFromFile(string fileName) {
        AddTask(new TableTask {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
            Unicode = true,
            OnStart = () => {
                lock (_dataStorage) {
                    _dataStorage.Clear();
                }
            },
            OnLoadListData = AddData
        });
    }


    /// <summary>
    /// データを追加する。
    /// </summary>
    /// <param name="dictionary">データ。</param>
    public void AddData(IDictionary dictionary) {
        if (dictionary != null) {
            CraftUniqueRawData data = null;
            if (!JsonDeserializer.ParseJsonObject(dictionary, out data, true)) {
                // Rows that fail to parse are skipped.
                return;
            }

            lock (_dataStorage) {
                // A repeated Index keeps the wrapper built from the last row.
                _dataStorage[data.Index] = new CraftUniqueData(data);
            }
        }
    }

    /// <summary>
    /// インデックスからデータを取得する。
    /// </summary>
    /// <param name="index">インデックス。</param>
    /// <returns>錬金用レア度データ。</returns>
    public CraftUniqueData GetData(int index) {
        CraftUniqueData data;
        lock (_dataStorage) {
            // Returns null for an unknown index.
            _dataStorage.TryGetValue(index, out data);
        }

        return data;
    }
}
