/*
 * Describes one small zone of the adventure map as a serializable row. It holds entry rules,
 * rewards for the first and later clears, per-event percentages with their argument arrays, boss
 * data, and sound, character and culling settings. The methods read int flags as booleans and
 * compare ZoneSubType with the enum's trigger values. They also choose which character a zone is
 * played with. ApplyLocalizationData replaces only the zone name and description from a localized
 * row.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class SmallZoneData
    {
        public int ZoneNumber { get; set; }
        public string ZoneName { get; set; }
        public int ZoneSubType { get; set; }
        public int AlwaysVisible { get; set; }
        public int LimitLevel { get; set; }
        public int AvatarType { get; set; }
        public int EnterSp { get; set; }
        public int ParentZoneNumber { get; set; }
        public string MapFileName { get; set; }
        public int PopupId { get; set; }
        public int[] PopupArgs { get; set; }
        public string ZoneInfoDesc { get; set; }
        public int ExpGain { get; set; }
        public int MoneyGain { get; set; }
        /// <summary>
        /// The FirstClear columns mirror the Clear columns below them, one set for the first clear
        /// and one for later clears.
        /// </summary>
        public int[] FirstClearItem { get; set; }
        public int FirstClearCard { get; set; }
        public int[] FirstClearReward { get; set; }
        public int FirstClearExp { get; set; }
        public int FirstClearEventPoint { get; set; }
        public int FirstClearMoney { get; set; }
        public int[] ClearItem { get; set; }
        public int ClearCard { get; set; }
        public int[] ClearReward { get; set; }
        public int ClearExp { get; set; }
        public int ClearEventPoint { get; set; }
        public int ClearMoney { get; set; }
        public int GroundSfxType { get; set; }
        public string BgmName { get; set; }
        public string AmbientSfxName { get; set; }
        public int[] PickableCard { get; set; }
        public int[] WorldMapPosition { get; set; }
        /// <summary>
        /// Each Percent_ column pairs with the Event_ array of the same suffix; Percent_Non has no
        /// array.
        /// </summary>
        public int Percent_ExpLucky { get; set; }
        public int[] Event_ExpLucky { get; set; }
        public int Percent_MoneyLucky { get; set; }
        public int[] Event_MoneyLucky { get; set; }
        public int Percent_EventPoint { get; set; }
        public int[] Event_EventPoint { get; set; }
        public int Percent_Raid { get; set; }
        public int[] Event_Raid { get; set; }
        public int Percent_Raid2 { get; set; }
        public int[] Event_Raid2 { get; set; }
        public int Percent_BonusSP { get; set; }
        public int[] Event_BonusSP { get; set; }
        public int Percent_ItemFix { get; set; }
        public int[] Event_ItemFix { get; set; }
        public int Percent_ItemFix2 { get; set; }
        public int[] Event_ItemFix2 { get; set; }
        public int Percent_ItemFix3 { get; set; }
        public int[] Event_ItemFix3 { get; set; }
        public int Percent_ItemRandom { get; set; }
        public int[] Event_ItemRandom { get; set; }
        public int Percent_Piece { get; set; }
        public int[] Event_Piece { get; set; }
        public int Percent_Friend { get; set; }
        public int[] Event_Friend { get; set; }
        public int Percent_PvP { get; set; }
        public int[] Event_PvP { get; set; }
        public int Percent_RandomBranch { get; set; }
        public int[] Event_RandomBranch { get; set; }
        public int Percent_Non { get; set; }
        public int[] BossInfo { get; set; }
        public int BossReward { get; set; }
        public string BattleImage { get; set; }
        public int PlayAgain { get; set; }
        public CharacterLoaderColorType CharacterColor { get; set; }
        public string HurdleEffectName { get; set; }
        public int BackwardCullingRange { get; set; }
        public int ForwardCullingRange { get; set; }
        public bool IsLastSmallZone { get; set; }

        public bool IsTriggerZone()
        {
            // Only Trigger and TriggerSummon count; MiddleZoneData makes the same test on its own
            // ZoneSubType.
            return ZoneSubType == (int)DataClass.ZoneSubType.Trigger ||
                ZoneSubType == (int)DataClass.ZoneSubType.TriggerSummon;
        }

        public bool IsPlayAgain()
        {
            // Any nonzero PlayAgain counts, not only 1.
            return PlayAgain != 0;
        }

        /// <summary>
        /// A zone without a map only plays its cut scene.
        /// </summary>
        public bool IsCutSceneOnlyZone()
        {
            // An empty MapFileName counts the same as a null one.
            return string.IsNullOrEmpty(MapFileName);
        }

        /// <summary>
        /// A zone with an AvatarType above 0 plays with that character; otherwise the given one.
        /// </summary>
        public static int GetAdventureCharacterIndex(SmallZoneData smallZoneData, int characterIndex)
        {
            // A null row, or an AvatarType of 0 or less, keeps the passed index. With AvatarType 4
            // the result is 4 whatever is passed; with AvatarType 0 and characterIndex 2 it is 2.
            if (smallZoneData != null && smallZoneData.AvatarType > 0)
            {
                return smallZoneData.AvatarType;
            }

            return characterIndex;
        }

        public void ApplyLocalizationData(SmallZoneData data)
        {
            // Only the name and description are taken over; rewards, event settings and map
            // settings stay as they were.
            ZoneName = data.ZoneName;
            ZoneInfoDesc = data.ZoneInfoDesc;
        }
    }
}
