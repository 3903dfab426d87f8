using Shared.DataClass;

namespace Shared.Helper
{
    public static class UserCardInfoKeyBuilder
    {
        /// <summary>
        /// The key that names one owned card in card requests, so that the server can tell a card
        /// list that is out of date: slot, card number and creation time, e.g. "3_1001_1700000000000".
        /// </summary>
        public static string BuildUserCardInfoKey(UserCardInfo userCardInfo)
        {
            return string.Format("{0}_{1}_{2}", userCardInfo.SlotIndex, userCardInfo.CardNumber, userCardInfo.CreatedTimeMs);
        }
    }
}
