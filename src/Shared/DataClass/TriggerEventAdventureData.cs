/*
 * Holds trigger adventure records. TriggerAdventureInfo is an unserialized record with zone, end
 * time, monster number and level, and a list of login ids that starts empty so ids can be added at
 * once. TriggerEventAdventureData is the serializable form and carries an event key and trigger
 * type.
 */
using System;
using System.Collections.Generic;

namespace Shared.DataClass
{
    public class TriggerAdventureInfo
    {
        public int ZoneNumber;
        public long EndTimeMs;
        public int MonsterNumber;
        public int MonsterLevel;

        public List<string> LoginIdList = new List<string>();
    }

    [JsonSerializable]
    public class TriggerEventAdventureData
    {
        public TriggerEventAdventureData()
        {
        }

        public long EndTimeMs { get; set; }
        public int ZoneNumber { get; set; }
        public EventTriggerByType Type { get; set; }
        public string EventKey { get; set; }
        public int Number { get; set; }
        public int Level { get; set; }
    }
}
