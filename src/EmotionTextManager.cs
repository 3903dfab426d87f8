/*
 * Loads emotion text rows keyed by EmotionId and also files each row into per-EmotionLogType
 * lists, one dictionary for owner speakers and one for joiner speakers. GetRandomText picks a line
 * from these lists. The base table task clears all three dictionaries at start and feeds AddData.
 * A second task on the localized copy patches stored rows in place through ApplyLocalizeData. The
 * lists hold the same objects as the main dictionary, so localized text applied later also shows
 * up in random picks.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class EmotionTextManager : TableManager, IEnumerable<EmotionData>
{
    private readonly Dictionary<int, EmotionData> _dataStorage = new Dictionary<int, EmotionData>();
    /// <summary>
    /// Owner-side lists, holding rows whose speaker is None or Owner.
    /// </summary>
    private readonly Dictionary<EmotionLogType, List<EmotionData>> _emotionOwnerListDictionary = new Dictionary<EmotionLogType, List<EmotionData>>();
    /// <summary>
    /// Joiner-side lists, holding rows whose speaker is None or Joiner.
    /// </summary>
    private readonly Dictionary<EmotionLogType, List<EmotionData>> _emotionJoinerListDictionary = new Dictionary<EmotionLogType, List<EmotionData>>();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<EmotionData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }

    public void LoadDataFromFile(string fileName)
    {
        AddTask(
            new TableTask
                {
                    FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None),
                    Unicode = true,
                    OnStart = () =>
                    {
                        lock (_dataStorage)
                        {
                            _dataStorage.Clear();
                        }

                        lock (_emotionOwnerListDictionary)
                        {
                            _emotionOwnerListDictionary.Clear();
                        }

                        lock (_emotionJoinerListDictionary)
                        {
                            _emotionJoinerListDictionary.Clear();
                        }
                    },
                    OnLoadListData = AddData
                });

        AddTask(new TableTask { FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal), Unicode = true, OnLoadListData = ApplyLocalizeData });
    }

    public void AddData(IDictionary popupInfo)
    {
        if (popupInfo == null)
            return;

        EmotionData data;
        if (!JsonDeserializer.ParseJsonObject(popupInfo, out data))
            return;

        lock (_dataStorage)
        {
            _dataStorage[data.EmotionId] = data;
        }

        // Runs after the _dataStorage lock is released. The helper takes each list dictionary's
        // own lock.
        AddEmotionDataToDic(data.EmotionType, data.EmotionSpeaker, data);
    }

    private void AddEmotionDataToDic(EmotionLogType type, EmotionSpeaker speaker, EmotionData emotionData)
    {
        // A None speaker goes into both dictionaries, so its line can be picked for either side.
        // Owner or Joiner goes into one, and any other speaker value goes into neither.
        if (speaker == EmotionSpeaker.None || speaker == EmotionSpeaker.Owner)
        {
            lock(_emotionOwnerListDictionary)
            {
                List<EmotionData> emotionList ;
                if(_emotionOwnerListDictionary.TryGetValue(type, out emotionList) == false)
                {
                    // A list is created with the first row of its type, so a type with no rows has
                    // no key at all.
                    emotionList = new List<EmotionData>();
                    _emotionOwnerListDictionary.Add(type, emotionList);
                }

                // Keeps the same entry from being added twice to one list.
                if(emotionList.Contains(emotionData) == false)
                {
                    emotionList.Add(emotionData);
                }
            }
        }

        if(speaker == EmotionSpeaker.None || speaker == EmotionSpeaker.Joiner)
        {
            lock (_emotionJoinerListDictionary)
            {
                List<EmotionData> emotionList;
                if (_emotionJoinerListDictionary.TryGetValue(type, out emotionList) == false)
                {
                    emotionList = new List<EmotionData>();
                    _emotionJoinerListDictionary.Add(type, emotionList);
                }

                if (emotionList.Contains(emotionData) == false)
                {
                    emotionList.Add(emotionData);
                }
            }
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic == null)
            return;

        EmotionData localData;
        if (!JsonDeserializer.ParseJsonObject(dataDic, out localData))
            return;

        EmotionData serverData = GetData(localData.EmotionId);
        if(serverData != null)
        {
            serverData.ApplyLocalizationData(localData);
        }
    }

    public EmotionData GetData(int index)
    {
        EmotionData findData;
        lock (_dataStorage)
        {
            _dataStorage.TryGetValue(index, out findData);
        }

        return findData;
    }

    public string GetRandomText(EmotionLogType type, bool isOwner)
    {
        List<EmotionData> emotionList = null;
 
        // Chooses the owner or joiner dictionary that AddEmotionDataToDic filled.
        Dictionary<EmotionLogType, List<EmotionData>> emotionDic = isOwner ? _emotionOwnerListDictionary : _emotionJoinerListDictionary;

        if (emotionDic.TryGetValue(type, out emotionList))
        {
            int count = emotionList.Count;
            if (count > 0)
            {
                // The int overload of UnityEngine.Random.Range excludes the maximum, so with 3
                // lines idx is 0, 1 or 2.
                int idx = UnityEngine.Random.Range(0, count);
                return emotionList[idx].Text;
            }
        }
        // An unknown type or an empty list yields an empty string, not null.
        return string.Empty;
    }
}
