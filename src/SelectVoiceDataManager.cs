/*
 * Loads select-screen voice rows from a base table and a localized table into a store keyed by
 * Index, and filters them per avatar. Each filter takes rows of one Type and keeps those whose
 * FileName ends in the avatar's one-letter suffix from GetSuffix. LoadDataFromFile's first task
 * clears and refills the store; the second patches rows already stored with localized text.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
#pragma warning disable 1591

public class SelectVoiceDataManager : TableManager, IEnumerable<SelectVoiceData>
{
    private readonly Dictionary<int, SelectVoiceData> _dataStorage = new Dictionary<int, SelectVoiceData>();

    #region IEnumerable
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<SelectVoiceData> GetEnumerator()
    {
        return _dataStorage.Values.GetEnumerator();
    }
    #endregion IEnumerable
    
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

    public void AddData(IDictionary dataInfo)
    {
        if (dataInfo != null)
        {
            SelectVoiceData data;
            if (!JsonDeserializer.ParseJsonObject(dataInfo, out data))
            {return;}

            // A repeated Index replaces the earlier row.
            lock (_dataStorage)
            {_dataStorage[data.Index] = data;}
        }
    }

    public void ApplyLocalizeData(IDictionary dataDic)
    {
        if (dataDic != null)
        {
            SelectVoiceData data;
            if (!JsonDeserializer.ParseJsonObject(dataDic, out data))
            {return;}

            var origin = GetData(data.Index);
            if (origin != null)
            {
                origin.ApplyLocalizationData(data);
            }
        }
    }

    /// <summary>
    /// Private and used only by ApplyLocalizeData in this class; returns null on a miss.
    /// </summary>
    private SelectVoiceData GetData(int index)
    {
        lock (_dataStorage)
        {
            if (_dataStorage.ContainsKey(index))
            {return _dataStorage[index];}
        }
        return null;
    }
    
    /// <summary>
    /// Maps Miu, Sella and Delphine to M, S and D. Any other avatar gets an empty string, which
    /// never equals a one-character ending, so both list methods return empty lists for it.
    /// </summary>
    public static string GetSuffix(AvatarType avatarType)
    {
        var suffix = string.Empty;
        switch (avatarType)
        {
            case AvatarType.Miu: suffix = "M"; break;
            case AvatarType.Sella: suffix = "S"; break;
            case AvatarType.Delphine: suffix = "D"; break;
        }
        return suffix;
    }
    
    /// <summary>
    /// Returns a new list of Type 1 rows for the avatar. The filter compares the last character of
    /// FileName, so a file name ending in "S" is listed for Sella. FileName must be non-empty here,
    /// because with length 0 Substring starts at -1 and throws.
    /// </summary>
    public List<SelectVoiceData> GetTalkDataList(AvatarType avatarType)
    {
        var suffix = GetSuffix(avatarType);
        var list = new List<SelectVoiceData>();
        lock (_dataStorage)
        {
            foreach (var data in _dataStorage.Values)
            {
                if (data.Type != 1)
                {continue;}
                
                // 동료 인사말, AvatarType(M, S, D) 에 따라 필터링
                var lastCharacter = data.FileName.Substring(data.FileName.Length - 1);
                if (lastCharacter == suffix)
                {
                    list.Add(data);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Same suffix filter as GetTalkDataList, applied to Type 2 rows.
    /// </summary>
    public List<SelectVoiceData> GetEasterEggDataList(AvatarType avatarType)
    {
        var suffix = GetSuffix(avatarType);
        var list = new List<SelectVoiceData>();
        lock (_dataStorage)
        {
            foreach (var data in _dataStorage.Values)
            {
                if (data.Type != 2)
                {continue;}

                // 히든보이스, AvatarType(M, S, D) 에 따라 필터링
                var lastCharacter = data.FileName.Substring(data.FileName.Length - 1);
                if (lastCharacter == suffix)
                {
                    list.Add(data);
                }
            }
        }
        return list;
    }
}
