/*
 * Holds a single EnableContent object parsed from a localized table file, which can come from
 * streaming assets. Every row passed to AddData is parsed into the same field, so each successful
 * row replaces the last. GetData returns that field, a default instance before anything loads.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class EnableContentDataManager : TableManager
{    
    private EnableContent ContentList = new EnableContent();

    public void LoadDataFromFile(string fileName, bool useStreamingAsset)
    {
        AddTask(
           new TableTask
           {
               FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.LocalizeNormal),
               Unicode = true,
               UseStreamingAsset = useStreamingAsset,
               OnStart = () =>
               {
               },
               OnLoadListData = AddData
           });        
    }

    public void AddData(IDictionary dicInfo)
    {
        if (dicInfo == null)
        {
            return;
        }

        // Since an out argument must be assigned on every path, ContentList is overwritten by
        // ParseJsonObject even when it returns false.
        if (!JsonDeserializer.ParseJsonObject(dicInfo, out ContentList))
        {
            return;
        }
    }

    public EnableContent GetData()
    {
        return ContentList;
    }
}
