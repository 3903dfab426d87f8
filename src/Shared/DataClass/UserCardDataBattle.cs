/*
 * A ShowCardInfo extended with the enhance, view flag, slot and skill level that elite deck
 * changes carry.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserCardDataBattle : ShowCardInfo
    {
        public int Enhance { get; set; }
        public bool SpeicialView { get; set; }
        public int Slot { get; set; }
        public int SkillLevel { get; set; }
    }
}
