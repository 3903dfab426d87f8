namespace Shared.DataClass
{
    [JsonSerializable]
    public class MiddleZoneData
    {
        public int ZoneNumber { get; set; }
        public string ZoneName { get; set; }
        public string Chapter { get; set; }
        public int ZoneSubType { get; set; }
        public int SmallZoneOpened { get; set; }
        public int SmallzoneStartNumber { get; set; }
        public int SmallzoneCount { get; set; }
        public int NextMiddleZone { get; set; }

        /// <summary>
        /// Linked by MiddleZoneDataManager from the other zones' NextMiddleZone; 0 means none.
        /// </summary>
        public int PrevMiddleZone { get; set; }

        public bool IsTriggerZone()
        {
            return ZoneSubType == (int)DataClass.ZoneSubType.Trigger ||
                ZoneSubType == (int)DataClass.ZoneSubType.TriggerSummon;
        }

        /// <summary>
        /// SmallZoneOpened 1: every small zone is open at once; 2: only the last reached one is
        /// listed; 0: they open one by one.
        /// </summary>
        public bool IsSmallZoneOpen()
        {
            return SmallZoneOpened == 1;
        }

        public bool IsSmallZoneLastOnly()
        {
            return SmallZoneOpened == 2;
        }

        public int GetLastZoneNumber()
        {
            return SmallzoneStartNumber + SmallzoneCount - 1;
        }

        public bool IsLastZone(int zoneNumber)
        {
            return zoneNumber >= GetLastZoneNumber();
        }

        public void ApplyLocalizationData(MiddleZoneData data)
        {
            ZoneName = data.ZoneName;
            Chapter = data.Chapter;
        }
    }
}
