/*
 * A speak-script step that makes the area list scene show a given middle zone and small zone. It
 * builds a local Response, stores its area data in the adventure context and sets the middle
 * zone's ZoneIndex from the zone table. It then initializes the scene from that response and
 * records the small zone as the current area.
 */
using Shared.AreaList;
using Shared.DataClass;
using Shared.DataManager;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ShowAreaListData : CustomSpeakData
{
    public int MiddleZoneNumber { get; set; }
    public int SmallZoneNumber { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        AreaListScene scene = FindObjectOfType(typeof(AreaListScene)) as AreaListScene;
        if (scene == null)
        {
            // A missing scene is logged as an error before the step ends.
            DebugWrapper.LogError("No AreaListScene found");
            yield break;
        }

        Response response = new Response();
        response.AreaInfo = new UserAdventureData()
        {
            SubDatas = new UserAdventureDataSub[1] { new UserAdventureDataSub() { ZoneIndex = 0, ZoneNumber = MiddleZoneNumber } }
        };
        response.UserAreaMapData = new UserAreaMapData()
        {
            ZoneNumber = SmallZoneNumber,
            CellX = -1,
            CellY = 0,
            Completed = true
        };

        PersistentScene.Static.AdventureContext.UserAreaMapData = response.UserAreaMapData;
        PersistentScene.Static.AdventureContext.UserAdventureData = response.AreaInfo;

        MiddleZoneData middleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetAreaData(MiddleZoneNumber);
        if (middleZoneData != null)
        {
            // ZoneIndex is the small zone's offset within its middle zone; for example, a
            // SmallzoneStartNumber of 2001 and a SmallZoneNumber of 2003 give 2. If the middle
            // zone is missing from the table, the seeded ZoneIndex of 0 is kept.
            int zoneIndex = SmallZoneNumber - middleZoneData.SmallzoneStartNumber;
            // Updates the matching sub entry in place, or appends a new one when no entry has this
            // middle zone number.
            UserAdventureDataSub userAdventureData = PersistentScene.Static.AdventureContext.UserAdventureData.SubDatas.FirstOrDefault(userAdventureDataSub => userAdventureDataSub.ZoneNumber == MiddleZoneNumber);
            if (userAdventureData != null)
            {
                userAdventureData.ZoneIndex = zoneIndex;
            }
            else
            {
                List<UserAdventureDataSub> subDataList = new List<UserAdventureDataSub>(PersistentScene.Static.AdventureContext.UserAdventureData.SubDatas);

                subDataList.Add(new UserAdventureDataSub { ZoneNumber = MiddleZoneNumber, ZoneIndex = zoneIndex });

                PersistentScene.Static.AdventureContext.UserAdventureData.SubDatas = subDataList.ToArray();
            }
        }

        scene.InitAreaData(response, true);

        PersistentScene.Static.CurrentAreaNumber = SmallZoneNumber;
    }
}

public class ShowAreaListDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        int arg1 = context.GetTokenInt(1);
        int arg2 = context.GetTokenInt(2);

        return new ShowAreaListData() { MiddleZoneNumber = arg1, SmallZoneNumber = arg2 };
    }
}
