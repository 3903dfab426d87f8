/*
 * Cash and count figures for a gacha with the count left, plus a role type with its own count and
 * count left.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class GachaSubInfo
    {
        public int Cash { get; set; }
        public int Count { get; set; }
        public int LeftCount { get; set; }
        public GachaRoleType RoleType { get; set; }
        public int CountRole { get; set; }
        public int LeftCountRole { get; set; }
    }
}
