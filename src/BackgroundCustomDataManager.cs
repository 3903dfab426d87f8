/*
 * Collects background file names into groups and returns a random name from a group on each
 * request, avoiding immediate repeats. AddData parses raw rows and adds each FileName to the set
 * of its Group's entry. GetRandomData leaves out both the last name returned for any group and the
 * last name returned for the requested group. It records the new pick in both places, and returns
 * "nowloading" when it has nothing to give. GetData is not supported and always throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;

public class BackgroundCustomDataManager : TableManager, IEnumerable<BackgroundCustomData>
{
    private readonly Dictionary<int, BackgroundCustomData> _dataStorage =
        new Dictionary<int, BackgroundCustomData>();

	/// <summary>
	/// Last name returned for each group index.
	/// </summary>
	private readonly Dictionary<int, string> _prevFileNameDic =
		new Dictionary<int, string>();

	/// <summary>
	/// Last name returned by any call, whatever the group; it shares the lock on _prevFileNameDic.
	/// </summary>
	private string _prevFileName = string.Empty;

    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<BackgroundCustomData> GetEnumerator()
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
                lock(_prevFileNameDic)
                {
                    _prevFileNameDic.Clear();
                    _prevFileName = string.Empty;
                }
            },
            OnLoadListData = AddData,
        });
    }

    public void AddData(IDictionary sequenceInfo)
    {
        if (sequenceInfo != null)
        {
            BackgroundCustomDataRaw rawData;
            if (!JsonDeserializer.ParseJsonObject(sequenceInfo, out rawData, true))
            {
                return;
            }

            BackgroundCustomData data = null;
            lock (_dataStorage)
            {
				// Rows with the same Group share one entry, and each row adds its file name to
				// that entry's set.
				if(_dataStorage.TryGetValue(rawData.Group, out data) == false)
                {
                    data = new BackgroundCustomData();
					_dataStorage.Add(rawData.Group, data);
                }
            }
            data.FileNameSet.Add(rawData.FileName);
        }
    }

    public BackgroundCustomData GetData(int index)
    {
        // Always throws; callers must use GetRandomData.
        throw new Exception("Non-Usable");
    }

    public string GetRandomData(int index)
    {
        BackgroundCustomData data = null;
        lock (_dataStorage)
        {
            if (!_dataStorage.TryGetValue(index, out data) || data == null)
            {
                // An unknown group, or one whose stored value is null, gives the "nowloading"
                // name.
                return "nowloading";
            }
        }

        lock(_prevFileNameDic)
        {
            string prevFileName;
            if(_prevFileNameDic.TryGetValue(index, out prevFileName) == false)
            {
                prevFileName = string.Empty;
            }

            List<string> selectableList = new List<string>();
            foreach(string fileName in data.FileNameSet)
            {
                // A name is kept only if it differs from both previous picks. For example, with
                // set {a, b}, global last a, and group last b, nothing is kept.
                if(fileName.Equals(_prevFileName) == false && fileName.Equals(prevFileName) == false)
                {
                    selectableList.Add(fileName);
                }
            }
            if(selectableList.Count <= 0)
            {
                // With no candidates, the group's own last pick is repeated. In the example above
                // this returns b.
                if(string.IsNullOrEmpty(prevFileName) == false)
                {
                    return prevFileName;
                }
                else
                {
                    if(string.IsNullOrEmpty(_prevFileName) == false)
                    {
                        // If the group has no last pick, the global last pick is reused and
                        // recorded for this group. For example, set {a} with global last a returns
                        // a.
                        _prevFileNameDic[index] = _prevFileName;
                        return _prevFileName;
                    }
                    else
                    {
                        return "nowloading";
                    }
                }
            }

			// Next(count) gives a value from 0 to count-1, so any candidate can be chosen.
			int random = PersistentScene.Static.Random.Next(selectableList.Count);
            _prevFileName = selectableList[random];
            _prevFileNameDic[index] = _prevFileName;

            return _prevFileName;
        }
    }
}
