/*
 * Result codes for card selling, numbered zero to five in declaration order; MailBoxExist is last.
 */
namespace Shared.CardSell
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        NotSellableCard,
        LeaderCardUnable,
        InvalidKey,
        Refresh,
        MailBoxExist,
    }
}
