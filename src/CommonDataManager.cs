/*
 * Holds CommonData entries keyed by element ID, loaded either from a table file or from JSON
 * strings. After each load it rebuilds the aggregate CommonTableData from all stored entries. Both
 * load paths feed rows into AddData, and the storage dictionary is locked for writes, lookups and
 * the rebuild.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.Helper;

/// <summary>
/// コモン情報管理クラスです。
/// </summary>
public class CommonDataManager : TableManager, IEnumerable<CommonData> {
    /// <summary>コモン情報テーブルデータの格納先</summary>
    private readonly Dictionary<string, CommonData> _dataStorage = new Dictionary<string, CommonData>();

    /// <summary>
    /// 集約したコモンテーブルデータ
    /// </summary>
    public CommonTableData CommonTableData = new CommonTableData();

    /// <summary>
    /// IEnumerator インタフェースのメソッドです。
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }

    /// <summary>
    /// IEnumerable インタフェースのメソッドです。
    /// </summary>
    public IEnumerator<CommonData> GetEnumerator() {
        // Enumerates the live dictionary without the lock; a load adding entries during
        // enumeration makes it throw InvalidOperationException.
        return _dataStorage.Values.GetEnumerator();
    }

    /// <summary>
    /// 指定したテーブルファイルからデータを読み込みます。
    /// </summary>
    /// <param name="fileName">テーブルファイル名</param>
    public void LoadDataFromFile(string fileName) {
        AddTask(new TableTask {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
            Unicode = true,
            OnStart = () => {
                lock (_dataStorage) {
                    _dataStorage.Clear();
                }
            },
            OnLoadListData = AddData,
            OnLoadComplete = () => {
                lock (_dataStorage) {
                    // The aggregate is rebuilt once all rows are in, and the field is replaced
                    // with a new object rather than updated.
                    CommonTableData = CommonTableDataBuilder.BuildCommonTableData(_dataStorage);
                }
            }
        });
    }


    /// <summary>
    ///   Json文字配列からデータを追加します。
    /// </summary>
    /// <param name="jsonContent">Jsonの文字配列</param>
    public void LoadDataFromJson(string[] jsonContent) {
        // A null array queues nothing.
        if (jsonContent == null) {
            return;
        }

        AddTask(new TableTask {
            Type = TableTaskType.StartOnly,
            OnStart = () => {
                // This path does not clear storage, so JSON entries merge into what is already
                // loaded and replace entries with the same ElementId.
                LoadListDataFromJson(jsonContent,AddData);
                lock (_dataStorage) {
                    CommonTableData = CommonTableDataBuilder.BuildCommonTableData(_dataStorage);
                }
            }
        });
    }

    /// <summary>
    /// 指定したデータを追加します。
    /// </summary>
    /// <param name="dataInfo">追加するデータ</param>
    public void AddData(IDictionary dataInfo) {
        if (dataInfo != null) {
            CommonData data = null;
            // Rows that fail to parse are skipped.
            if (!JsonDeserializer.ParseJsonObject(dataInfo, out data, false)) {
                return;
            }

            // Entries without an ElementId are dropped; if an ElementId repeats, the last row is
            // kept.
            if (!string.IsNullOrEmpty(data.ElementId)) {
                lock (_dataStorage) {
                    _dataStorage[data.ElementId] = data;
                }
            }
        }
    }

    /// <summary>
    /// 指定した要素IDのコモン情報を取得します。
    /// </summary>
    /// <param name="index">要素ID</param>
    /// <returns>コモン情報</returns>
    public CommonData GetData(string index) {
        CommonData data;

        lock (_dataStorage) {
            // A null index throws ArgumentNullException from the dictionary; an unknown index
            // yields null.
            _dataStorage.TryGetValue(index, out data);
        }

        return data;
    }
}
