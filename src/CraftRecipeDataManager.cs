/*
 * Loads CraftRecipeData from a base table and then a localized table, keyed by Index. The base
 * task clears storage and adds recipes through AddData. The localized task adds nothing and only
 * patches recipes already stored, through ApplyLocalizeData. Lookups, writes and the GetAllData
 * copy take the storage lock.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.Helper;

/// <summary>
/// 錬金情報テーブルデータのマネージャクラスです。
/// </summary>
public class CraftRecipeDataManager : TableManager, IEnumerable<CraftRecipeData> {
    /// <summary>レシピテーブルデータの格納先</summary>
    private readonly Dictionary<int, CraftRecipeData> _dataStorage = new Dictionary<int, CraftRecipeData>();

    /// <summary>
    /// IEnumerator インタフェースを実装します。
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }

    /// <summary>
    /// IEnumerator インタフェースを実装します。
    /// </summary>
    public IEnumerator<CraftRecipeData> GetEnumerator() {
        // Enumerates the live dictionary without the lock; entries added during enumeration make
        // it throw InvalidOperationException.
        return _dataStorage.Values.GetEnumerator();
    }

    /// <summary>
    /// ファイルからデータを読み込む。
    /// </summary>
    /// <param name="fileName">ファイル名。</param>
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

        // Localized rows do not create recipes but patch stored ones by index, so this task relies
        // on the base rows being stored first.
        AddTask(new TableTask {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
            Unicode = true,
            OnLoadListData = ApplyLocalizeData
        });
    }

    /// <summary>
    /// データを追加する。
    /// </summary>
    /// <param name="dictionary">データ一式。</param>
    public void AddData(IDictionary dictionary) {
        if (dictionary != null) {
            CraftRecipeData data = null;
            if (!JsonDeserializer.ParseJsonObject(dictionary, out data, true)) {
                return;
            }

            lock (_dataStorage) {
                // If an Index repeats, the last row is kept.
                _dataStorage[data.Index] = data;
            }
        }
    }

    /// <summary>
    /// ローカライズされたデータを反映する。
    /// </summary>
    /// <param name="dataDic">データ。</param>
    public void ApplyLocalizeData(IDictionary dataDic) {
        if (dataDic == null)
            return;

        CraftRecipeData data = null;
        // Localized rows are parsed with false as the third argument, unlike the base rows; rows
        // that fail to parse are skipped.
        if (!JsonDeserializer.ParseJsonObject(dataDic, out data, false)) {
            return;
        }

        // A localized row whose Index has no base recipe is ignored.
        var recipe = GetData(data.Index);
        if (recipe != null) {
            // The recipe is modified after GetData has released the lock.
            recipe.ApplyLocalizationData(data);
        }
    }

    /// <summary>
    /// インデックスからデータを取得する。
    /// </summary>
    /// <param name="index">インデックス。</param>
    /// <returns>錬金レシピデータ。</returns>
    public CraftRecipeData GetData(int index) {
        CraftRecipeData data;
        lock (_dataStorage) {
            _dataStorage.TryGetValue(index, out data);
        }

        return data;
    }

    /// <summary>
    /// すべてデータを取得する。
    /// </summary>
    /// <returns>レシピデータ。</returns>
    public List<CraftRecipeData> GetAllData() {
        lock (_dataStorage) {
            // Returns a copy taken under the lock, so callers may iterate it while loads run; the
            // recipe objects themselves are shared.
            return new List<CraftRecipeData>(_dataStorage.Values);
        }
    }
}
