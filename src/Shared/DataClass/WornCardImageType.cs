/*
 * Worn card image kinds: 1 to 4 match the CardFactionType values, and the special rewards use 0x08
 * and 0x09.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum WornCardImageType : int
    {
        None = 0x00,
        Eastern = 0x01, // CardFactionType
        Western = 0x02,
        SF = 0x03,
        Mystery = 0x04,
        SpecialReward = 0x08,
        SpecialRewardPlus = 0x09,
    };
}
