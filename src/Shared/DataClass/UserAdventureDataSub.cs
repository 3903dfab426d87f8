namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserAdventureDataSub
    {
        public int ZoneNumber { get; set; }
        public int ZoneIndex { get; set; }
        public int NewIndex { get; set; }

        /// <summary>
        /// ZoneIndex is the reached small zone of the middle zone; the ones before it are cleared.
        /// </summary>
        public bool IsCompletedSmallZone(MiddleZoneData middleZoneData, int zoneNumber)
        {
            return zoneNumber < middleZoneData.SmallzoneStartNumber + ZoneIndex;
        }

        /// <summary>
        /// NewIndex counts the small zones already seen.
        /// </summary>
        public bool IsVisitedSmallZone(MiddleZoneData middleZoneData, int zoneNumber)
        {
            return zoneNumber < middleZoneData.SmallzoneStartNumber + NewIndex;
        }
    }
}
