/*
 * Which users a ranking lists: Custom 0, Mine 1, Friend 2.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum RankUserType
    {
        Custom = 0x00,
        Mine = 0x01,		
        Friend = 0x02,
    }
}
