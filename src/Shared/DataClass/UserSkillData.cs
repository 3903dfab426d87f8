/*
 * A skill number with its cool time in milliseconds.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserSkillData
    {
        public int SkillNumber { get; set; }
        public long CoolTimeMs { get; set; }
    }
}
