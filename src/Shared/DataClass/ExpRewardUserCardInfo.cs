/*
 * A user card paired with the bonus experience it gained.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ExpRewardUserCardInfo
    {
        public UserCardInfo CardInfo { get; set; }
        public long BonusGainExp { get; set; }
    }
}
