/*
 * Recommend reward kinds: Item is 1, Card is 2 and None is zero.
 */
namespace Shared.DataClass
{
    public enum RecommendRewardType : int {
        None = 0x00,

        Item = 0x01,
        Card = 0x02,
    }
}
