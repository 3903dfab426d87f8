/*
 * Describes a reward grant: its type, amount, target, status and time window, plus checks against
 * the current clock. IsAvailableEvent and IsGivable compare stored millisecond fields with
 * Time.ToTimeMs(DateTime.Now). SetRewardData turns a numeric reward code, given directly or
 * through a GiveDataRaw, into Type, ItemNumber and Amount.
 */
namespace Shared.DataClass
{
    using System;
    using Shared.Helper;

    [JsonSerializable]
    public class GiveData
    {
        public enum GiveType
        {
            Item,
            Card,
            Cash,
            Money,
            Ticket,
            Fp,
        }

        public enum GiveStatus
        {
            Pending,
            Giving,
            Done,
            Deleted,
        }

        public int Seq { get; set; }
        public string Title { get; set; }
       
        public GiveType Type { get; set; }
        public string AdminLogin { get; set; }
        public GiveStatus Status { get; set; }

        public int ItemNumber { get; set; }
        public int Amount { get; set; }

        public string TargetType { get; set; }
        public string TargetValue { get; set; }
        public string LoginId { get; set; }

        public bool IsToAll { get; set; }
        public bool IsEvent { get; set; }
        public long FromMs { get; set; }
        public long ToMs { get; set; }
        public long GivenMs { get; set; }

        public long CreatedMs { get; set; }

        public int CardLevel { get; set; }
        public string[] StoreList { get; set; }

        public int[] GiveSubSeqs { get; set; }

        /// <summary>
        /// Returns true only for an event whose FromMs..ToMs window includes now, with both ends
        /// inclusive. The targeting check rejects a grant only when all of these hold: it is not to
        /// all, a target id is given, GiveSubSeqs is null and LoginId differs. An empty target id
        /// or any non-null GiveSubSeqs passes.
        /// </summary>
        public bool IsAvailableEvent(string TargetLoginID)
        {
            if (IsEvent == false)
            {
                return false;
            }

            var nowMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);

            if (FromMs > nowMs || ToMs < nowMs)
            {
                return false;
            }

            // Example: IsToAll false, GiveSubSeqs null, LoginId "a" and target "b" give false,
            // while the same grant with target "" gives true.
            if (IsToAll == false && string.IsNullOrEmpty(TargetLoginID) == false && GiveSubSeqs == null && LoginId != TargetLoginID)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false while GivenMs is still in the future. A GivenMs at or before now,
        /// including 0, allows giving.
        /// </summary>
        public bool IsGivable()
        {
            var nowMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);
            if (GivenMs > nowMs)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists five of the six GiveType members, in an order different from the enum; Ticket is
        /// not included.
        /// </summary>
        public static GiveType[] GetAllGiveTypes()
        {
            return new GiveType[] { GiveType.Card, GiveType.Cash, GiveType.Item, GiveType.Money, GiveType.Fp };
        }

        /// <summary>
        /// Passes rawData's Type, Number and Count to the overload below, so the same codes apply.
        /// </summary>
        public bool SetRewardData(GiveDataRaw rawData)
        {
            return this.SetRewardData(rawData.Type, rawData.Number, rawData.Count);
        }

        /// <summary>
        /// Codes map as 1 Money, 2 Card, 3 Item, 4 Cash, 5 Ticket and 6 Fp. Only Card and Item also
        /// set ItemNumber, so the other codes keep whatever ItemNumber already held. An unknown
        /// code returns false and leaves every field unchanged. Example: (3, 1001, 5) sets Item,
        /// ItemNumber 1001 and Amount 5.
        /// </summary>
        public bool SetRewardData(int type, int number, int count)
        {
            switch (type)
            {
                case 1:
                    this.Type = GiveData.GiveType.Money;
                    this.Amount = count;
                    break;
                case 2:
                    this.Type = GiveData.GiveType.Card;
                    this.ItemNumber = number;
                    this.Amount = count;
                    break;
                case 3:
                    this.Type = GiveData.GiveType.Item;
                    this.ItemNumber = number;
                    this.Amount = count;
                    break;
                case 4:
                    this.Type = GiveData.GiveType.Cash;
                    this.Amount = count;
                    break;
                case 5:
                    this.Type = GiveData.GiveType.Ticket;
                    this.Amount = count;
                    break;
                case 6:
                    this.Type = GiveData.GiveType.Fp;
                    this.Amount = count;
                    break;
                default:
                    return false;
            }
            return true;
        }
    }
}
