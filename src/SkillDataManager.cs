/*
 * Loads skill rows from a base table and a localized table into one list per SkillId, where a
 * row's list position is its level minus one. LoadDataFromFile's first task clears the store and
 * adds each row. The second merges localized text into whatever row GetData returns for the same
 * id and level. Unlike the other managers here, this class is not enumerable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
#pragma warning disable 1591

public class SkillDataManager : TableManager
{
    private readonly Dictionary<int, List<SkillData>> _dataStorage = new Dictionary<int, List<SkillData>>();
    
    public void LoadDataFromFile(string fileName)
    {
        AddTask(new TableTask
        {
            FileName = PersistentScene.Static.GetTableFullPath(fileName),
            Unicode = true,
            OnStart = delegate
                      {
                          lock (_dataStorage)
                          {_dataStorage.Clear();}
                      },
            OnLoadListData = AddData,
        });

        AddTask(new TableTask
        {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
            Unicode = true,
            OnLoadListData = ApplyLocalizeData,
        });
    }

    public void AddData(IDictionary cardInfo)
    {
        if (cardInfo != null)
        {
            SkillData data;
            if (!JsonDeserializer.ParseJsonObject(cardInfo, out data))
            {return;}
            lock (_dataStorage)
            {
                List<SkillData> list;
                if (!_dataStorage.TryGetValue(data.SkillId, out list))
                {
                    list = new List<SkillData>();
                    _dataStorage.Add(data.SkillId, list);
                }

                // Levels 1 and below both map to slot 0.
                var index = Math.Max(data.SkillLevel - 1, 0);
                
                // Pads missing lower levels with null so the row lands in its level's slot. With 1
                // entry and level 4, the index is 3 and rest is 2, so two nulls are added and the
                // row goes to slot 3. A repeated id and level overwrites that slot.
                if (list.Count <= index)
                {
                    var rest = index - list.Count;
                    for (var i = 0; i < rest; ++i)
                    {list.Add(null);}
                    
                    list.Add(data);
                }
                else
                {
                    list[index] = data;
                }
            }
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            SkillData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data))
            {return;}

            var origin = GetData(data.SkillId, data.SkillLevel);
            if (origin != null)
            {
                origin.ApplyLocalizationData(data);
            }
        }
    }

    /// <summary>
    /// The first parameter is a SkillId. Level is clamped into the stored range rather than
    /// rejected: with 3 stored levels, level 7 returns slot 2 and level 0 returns slot 0. A slot
    /// left as null padding returns null, and so does an unknown id.
    /// </summary>
    public SkillData GetData(int index, int level)
    {
        lock (_dataStorage)
        {
            List<SkillData> list;
            if (_dataStorage.TryGetValue(index, out list))
            {
                if (list.Count > 0)
                {
                    level = Math.Max(Math.Min(level - 1, list.Count - 1), 0);
                    return list[level];
                }
            }
        }
        return null;
    }
}
