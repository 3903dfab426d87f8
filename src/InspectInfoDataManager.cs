/*
 * Holds one InspectPopupData parsed from a localized table file, which can come from streaming
 * assets. Each row given to AddData is parsed into the same field, so a later row replaces an
 * earlier one. GetData returns that field, a default instance until something loads.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class InspectInfoDataManager : TableManager
{
    private InspectPopupData _inspectInfo = new InspectPopupData();
    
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
            return;

        // An out argument must be assigned on every path, so _inspectInfo is overwritten by
        // ParseJsonObject even when it returns false.
        if (!JsonDeserializer.ParseJsonObject(dicInfo, out _inspectInfo))
        {
            return;
        }
    }

    public InspectPopupData GetData()
    {
        return _inspectInfo;
    }
}
