/*
 * New-user bonus steps: GetReward is 1, GetLastCard is 2 and None is zero.
 */
namespace Shared.DataClass
{
    public enum NewUserBonusType
    {
        None = 0,
        GetReward = 1,
        GetLastCard = 2,
    }
}
