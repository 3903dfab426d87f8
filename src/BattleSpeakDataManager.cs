/*
 * Loads battle speak rows and splits them by Number divided by 1000 into a speak category. Rows
 * whose category is above User go into per-category dictionaries. All other rows go into
 * _dataStorage, keyed by Number, and only these are enumerated. The localized table is routed by
 * the same split, patching rows through ApplyLocalizeData. GetBattleUserSpeakId picks a row from a
 * category by taking the given index modulo the category's row count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;

public class BattleSpeakDataManager : TableManager, IEnumerable<Shared.DataClass.BattleSpeakData>
{
    private readonly Dictionary<int, Shared.DataClass.BattleSpeakData> _dataStorage =
        new Dictionary<int, Shared.DataClass.BattleSpeakData>();

    /// <summary>
    /// Holds the rows whose category is above User, keyed by Number within each category.
    /// </summary>
    private readonly Dictionary<BattlePlayerSpeakEnum, Dictionary<int, Shared.DataClass.BattleSpeakData>> _battleUserSpeakIdDic =
        new Dictionary<BattlePlayerSpeakEnum, Dictionary<int, Shared.DataClass.BattleSpeakData>>();

    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<Shared.DataClass.BattleSpeakData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }

    public void LoadDataFromFile(string fileName)
    {
        AddTask(new TableTask
        {
            FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
            Unicode = true,
            OnStart = () =>
            {
                lock (_dataStorage)
                {
                    _dataStorage.Clear();
                }
				// Both stores are cleared so a reload does not keep rows from the earlier load.
				lock(_battleUserSpeakIdDic)
				{
					_battleUserSpeakIdDic.Clear();
				}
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
            Shared.DataClass.BattleSpeakData data;
            if (!JsonDeserializer.ParseJsonObject(cardInfo, out data, false))
            {
                return;
            }

			// Integer division gives the thousands part, so Number 3012 falls in category 3. This
			// relies on the enum values following that numbering.
			BattlePlayerSpeakEnum speakEnum = (BattlePlayerSpeakEnum)((data.Number) / 1000);
			// This depends on the enum order: only categories numbered after User are pooled.
			if(speakEnum > BattlePlayerSpeakEnum.User)
			{
				lock (_battleUserSpeakIdDic)
				{
					Dictionary<int, Shared.DataClass.BattleSpeakData> dic;
					if(_battleUserSpeakIdDic.TryGetValue(speakEnum, out dic) == false)
					{
						dic = new Dictionary<int, Shared.DataClass.BattleSpeakData>();
						_battleUserSpeakIdDic.Add(speakEnum, dic);
					}
					// A repeated Number within a category replaces the earlier row.
					dic[data.Number] = data;
				}
			}
			else
			{
				lock (_dataStorage)
				{
					_dataStorage[data.Number] = data;
				}
			}
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            Shared.DataClass.BattleSpeakData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data, false))
            {
                return;
            }

			BattlePlayerSpeakEnum speakEnum = (BattlePlayerSpeakEnum)((data.Number) / 1000);
			if(speakEnum > BattlePlayerSpeakEnum.User)
			{
				// The lookup uses the modulo selection with the row's own Number as the index.
				Shared.DataClass.BattleSpeakData rawData = GetBattleUserSpeakId((BattlePlayerSpeakEnum)((data.Number) / 1000), data.Number);
				if(rawData != null)
				{
					rawData.ApplyLocalizationData(data);
				}
			}
			else
			{
				// Rows in User or lower categories are matched directly by Number.
				Shared.DataClass.BattleSpeakData rawData = GetData(data.Number);
				if(rawData != null)
				{
					rawData.ApplyLocalizationData(data);
				}
			}
        }
    }

    public Shared.DataClass.BattleSpeakData GetData(int index)
    {
        Shared.DataClass.BattleSpeakData data;
        lock (_dataStorage)
        {
            _dataStorage.TryGetValue(index, out data);
        }
        return data;
    }

	public Shared.DataClass.BattleSpeakData GetBattleUserSpeakId(BattlePlayerSpeakEnum type, int index)
	{
		lock (_battleUserSpeakIdDic)
		{
			Dictionary<int, Shared.DataClass.BattleSpeakData> userSpeakDataDic;
			if (_battleUserSpeakIdDic.TryGetValue(type, out userSpeakDataDic))
			{
				// An empty category returns null, which also avoids a modulo by zero below.
				if(userSpeakDataDic.Count <= 0)
				{
					return null;
				}

				// The list is rebuilt from the dictionary values on every call.
				List<Shared.DataClass.BattleSpeakData> list = userSpeakDataDic.Values.ToList();
				// The index wraps around the row count. For example, index 7 with 3 rows gives
				// position 1.
				int arrIndex = index % list.Count;
				return list[arrIndex];
			}
		}

		// A category with no dictionary gives null.
		return null;
	}
}
