/*
 * Loads CraftBreakRateData rows from one table file into a dictionary keyed by each row's Level
 * and looks them up by that level. The file task's OnStart clears the dictionary, and AddData
 * parses and stores each row under a lock.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.Helper;

/// <summary>
/// 錬金確率テーブルデータマネージャークラスです。
/// </summary>
public class CraftBreakRateDataManager : TableManager, IEnumerable<CraftBreakRateData> {
    /// <summary>錬金確率テーブルデータの格納先</summary>
    private readonly Dictionary<int, CraftBreakRateData> _dataStorage = new Dictionary<int, CraftBreakRateData>();

    /// <summary>
    /// IEnumerator インタフェースを実装します。
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }

    /// <summary>
    /// IEnumerator インタフェースを実装します。
    /// </summary>
    public IEnumerator<CraftBreakRateData> GetEnumerator() {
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
    /// <param name="dictionary">引数。</param>
    public void AddData(IDictionary dictionary) {
        if (dictionary != null) {
            CraftBreakRateData data = null;
            if (!JsonDeserializer.ParseJsonObject(dictionary, out data, true)) {
                // Rows that fail to parse are skipped.
                return;
            }

            lock (_dataStorage) {
                // If a Level repeats, the last row is kept.
                _dataStorage[data.Level] = data;
            }
        }
    }

    /// <summary>
    /// インデックスからデータを取得する。
    /// </summary>
    /// <param name="index">インデックス。</param>
    /// <returns>錬金確率データ。</returns>
    public CraftBreakRateData GetData(int index) {
        CraftBreakRateData data;
        lock (_dataStorage) {
            // Returns null when no row has that level.
            _dataStorage.TryGetValue(index, out data);
        }

        return data;
    }
}
