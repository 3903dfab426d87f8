/*
 * Level-up popup kinds and level-up reward kinds, each with zero for None.
 */
namespace Shared.DataClass
{
    public enum LevelUpPopupType : int
    {
        None = 0x00,
        Instant = 0x01,
        Adventure = 0x02,
    }

    public enum LevelUpRewardType : int
    {
        None = 0x00,
        Item = 0x01,
        Card = 0x02,
    }
}
