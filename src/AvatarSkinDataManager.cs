/*
 * Stores avatar skin rows from a table, keyed by skin index and also grouped by owning avatar
 * type, and keeps a map from lobby motion file names to their text. LoadDataFromFile queues three
 * tasks. The first clears all three maps and sends each row through AddData. The second, which is
 * start-only, runs LoadLobbyMotionData. The third reads the localized table and patches rows that
 * already exist through ApplyLocalizeData. AddData records each motion file name with an empty
 * placeholder, and LoadLobbyMotionData then fills in text only for names recorded by the time it
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class AvatarSkinDataManager : TableManager, IEnumerable<AvatarSkinData>
{
    /// <summary>
    /// Key for the default lobby motion entry; it is also the asset name loaded from the Lobby
    /// resources folder.
    /// </summary>
    private const string BaseLobbyMotionFileName = "CharacterBehaviorTree";

    private readonly Dictionary<int, AvatarSkinData> _dataStorage =
        new Dictionary<int, AvatarSkinData>();

    private readonly Dictionary<AvatarType, List<AvatarSkinData>> _dataStorageByAvatar =
        new Dictionary<AvatarType, List<AvatarSkinData>>();

    /// <summary>
    /// Keys are motion file names. An empty value means the text has not been loaded yet, and
    /// LoadLobbyMotionData requests only those entries.
    /// </summary>
    private readonly Dictionary<string, string> _lobbyMotionDic =
        new Dictionary<string, string>();

    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<AvatarSkinData> GetEnumerator()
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
                // All three maps are cleared together so a reload starts from nothing. Without
                // this, rows from an earlier load would stay in the by-avatar lists and in the
                // motion map.
                lock (_dataStorage)
                {
                    _dataStorage.Clear();
                }
                lock (_dataStorageByAvatar)
                {
                    _dataStorageByAvatar.Clear();
                }
                lock (_lobbyMotionDic)
                {
                    _lobbyMotionDic.Clear();
                }
            },
            OnLoadListData = AddData,
        });

        // This task has no file name; it exists only to run LoadLobbyMotionData as its start
        // action.
        AddTask(new TableTask()
        {
            Type = TableTaskType.StartOnly,
            OnStart = LoadLobbyMotionData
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
            AvatarSkinData data;
            // Rows that fail to parse are dropped without any error.
            if (!JsonDeserializer.ParseJsonObject(cardInfo, out data, false))
            {
                return;
            }

			lock (_dataStorage)
			{
				// Keyed by Index, so a later row with the same index replaces the earlier one
				// here.
				_dataStorage[data.Index] = data;
			}
			lock (_dataStorageByAvatar)
			{
				List<AvatarSkinData> list;
				if(!_dataStorageByAvatar.TryGetValue(data.Owner, out list))
				{
					list = new List<AvatarSkinData>();
					_dataStorageByAvatar.Add(data.Owner, list);
				}
				list.Add(data);
			}
			lock (_lobbyMotionDic)
			{
				// Only the first time a name is seen adds an empty placeholder. A name that
				// already has loaded text keeps it.
				if(string.IsNullOrEmpty(data.LobbyMotionFileName) == false && _lobbyMotionDic.ContainsKey(data.LobbyMotionFileName) == false)
				{
					_lobbyMotionDic.Add(data.LobbyMotionFileName, string.Empty);
				}
			}
        }
    }

    /// <summary>
    /// Returns null when no row has this index.
    /// </summary>
    public AvatarSkinData GetData(int index)
    {
        AvatarSkinData data;
        lock (_dataStorage)
        {
            _dataStorage.TryGetValue(index, out data);
        }
        return data;
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            AvatarSkinData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data, false))
            {
                return;
            }

			// Localization only patches rows loaded by the base table; localized rows with an
			// unknown index are ignored.
			AvatarSkinData rawData = GetData(data.Index);
			if(rawData != null)
			{
				rawData.ApplyLocalizationData(data);
			}
        }
    }

    public AvatarSkinData GetCurrentAvatarData(int characterIndex)
    {
        CharacterData cData = PersistentScene.Static.CharacterDataManager.GetCharacterData(characterIndex);
        if (cData == null)
        {
            return null;
        }

        // Uses the account's chosen skin for this character, and falls back to the character's
        // base skin when that skin index has no row.
        return GetData(PersistentScene.Static.AccountInfo.GetSkinIndex(cData), cData);
    }

    public AvatarSkinData GetCurrentAvatarData(SmallZoneData smallZoneData, int characterIndex)
    {
        // Converts the zone-relative character index into a real character index before the normal
        // lookup.
        int realCharacterIndex = SmallZoneData.GetAdventureCharacterIndex(smallZoneData, characterIndex);
        return GetCurrentAvatarData(realCharacterIndex);
    }
    
    public AvatarSkinData GetData(int index, CharacterData characterData)
    {
        AvatarSkinData data = GetData(index);
        if(data == null)
        {
            // characterData is only read when the first lookup misses, so a null characterData
            // throws only in that case.
            data = GetData(characterData.BaseSkinIndex);
        }
        return data;
    }
	
	public ICollection<int> GetIndices()
	{
		// Returns the dictionary's live key view, not a copy, so it changes with later loads.
		return _dataStorage.Keys;
	}

	public List<AvatarSkinData> GetDataByAvatarType(AvatarType type)
	{
		// Returns a new list, so callers can change it freely; an unknown avatar type gives an
		// empty list.
		var rt = new List<AvatarSkinData>();
		if(_dataStorageByAvatar.ContainsKey(type))
		{
			rt.AddRange(_dataStorageByAvatar[type]);
		}
		return rt;
	}

    public PortraitCardInfo GetAvatarSelectPortraitInfo(AvatarSkinData avatarData)
    {
        // Only the avatar-select size and center are copied; SpineScale keeps its default of 1.
        var info = new PortraitCardInfo
        {
            Width = avatarData.AvatarSelectWidth,
            Height = avatarData.AvatarSelectHeight,
            CenterX = avatarData.AvatarSelectCenterX,
            CenterY = avatarData.AvatarSelectCenterY
        };
        return info;
    }

    private void LoadLobbyMotionData()
    {
        // 기본 로비 모션 데이터 lobby/CharacterBehaviorTree.txt 로딩
        TextAsset txtAsset = Resources.Load("Lobby/" + BaseLobbyMotionFileName, typeof(TextAsset)) as TextAsset;
        // When the resource is found, its text replaces the placeholder, so the base entry is
        // never fetched again in the loop below.
        if(txtAsset != null)
        {
            string fileData = txtAsset.text;
            lock (_lobbyMotionDic)
            {
                _lobbyMotionDic[BaseLobbyMotionFileName] = fileData;
            }
        }
        else
        {
            lock(_lobbyMotionDic)
            {
                // If the resource is missing, the base key still gets an empty entry. This keeps
                // the fallback lookup in GetLobbyMotionData from failing on a missing key, and
                // also makes the loop below request the base file from the table path.
                if(_lobbyMotionDic.ContainsKey(BaseLobbyMotionFileName) == false)
                {
                    _lobbyMotionDic[BaseLobbyMotionFileName] = string.Empty;
                }
            }
        }

        // 스킨 로비 모션 데이터 lobby/{0}.txt 로딩
        List<KeyValuePair<string, string>> list;
        lock (_lobbyMotionDic)
        {
            // Takes a snapshot under the lock because the async callbacks below write to the same
            // dictionary while the loop runs.
            list = _lobbyMotionDic.ToList();
        }
        foreach(var item in list)
        {
            string fileName = item.Key;
            string data = item.Value;
            // Only entries with no text yet are requested. For example, a skin name added by
            // AddData with an empty value is fetched from Lobby/<name>.txt.
            if(string.IsNullOrEmpty(data))
            {
                // Copied to a local so each callback writes back to its own key.
                string tempFileName = fileName;
                string filePath = PersistentScene.Static.GetTableFullPath("Lobby/" + fileName + ".txt", PersistentScene.TableLocalizeType.None);
                LoadDataFromFileAsync(filePath, false, delegate(string fileData) {
					DebugWrapper.Log("LoadLobbyMotionData : [" + filePath + "] : " + (fileData != null ? fileData.Length : -1));
                    // A null or empty result leaves the empty placeholder in place. The log shows
                    // -1 when the result is null.
                    if(string.IsNullOrEmpty(fileData) == false)
                    {
                        lock(_lobbyMotionDic)
                        {
                            _lobbyMotionDic[tempFileName] = fileData;
                        }
                    }
                }, false);
            }
        }
    }

    public string GetLobbyMotionData(string motionFileName)
    {
        lock (_lobbyMotionDic)
        {
            string data;
            if (_lobbyMotionDic.TryGetValue(motionFileName, out data))
            {
                return data;
            }
            // Unknown names get the base motion text, which is an empty string if the base asset
            // was not found. The base key exists only after LoadLobbyMotionData has run following
            // the clear.
            return _lobbyMotionDic[BaseLobbyMotionFileName];
        }
    }
}
