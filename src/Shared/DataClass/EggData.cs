/*
 * Tracks one egg slot: the hatch window in milliseconds, the egg type, lock and hatch flags, and
 * the reward it holds. Whether a slot is empty rests on EndHatchTimeMs alone. The two time checks
 * convert that end time through a passed delegate and compare it with the local clock. As a
 * result, a still-hatching egg and a ready one never overlap. A static helper maps a slot to the
 * item that unlocks it.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class EggData
    {
        public int EggSlot { get; set; }
        public long BeginHatchTimeMs { get; set; }
        public long EndHatchTimeMs { get; set; }
        public EggData.EggType Type { get; set; }
        public bool Locked { get; set; }
        public bool IsHatching { get; set; }
        public int ItemNumber { get; set; }
        public int RewardCardNumber { get; set; }
        public UserCardInfo UserCardInfo { get; set; }
        public int CardSlotIndex { get; set; }
        public bool IsSupported { get; set; }

        public enum EggType
        {
            Card,
            Item,
        }

        public enum BuyType
        {
            Cash,
            Fp,
        }

        /// <summary>
        /// A slot with no hatch end time holds no egg.
        /// </summary>
        public bool IsEmpty()
        {
            // A zero or negative end time counts as empty, whatever the other fields hold.
            return EndHatchTimeMs <= 0;
        }

        public bool IsRemainTimeMs(GetOffsetAppliedClientTimeFunc getClientTime)
        {
            // The converted end time is compared with DateTime.Now; at exactly the end time this
            // is false and IsRewardReady is true.
            return !IsEmpty() && getClientTime(EndHatchTimeMs) > DateTime.Now;
        }

        public bool IsRewardReady(GetOffsetAppliedClientTimeFunc getClientTime)
        {
            return !IsEmpty() && getClientTime(EndHatchTimeMs) <= DateTime.Now;
        }

        /// <summary>
        /// The cash item that unlocks an egg slot: one item a slot, numbered from EggSlotItemStart.
        /// </summary>
        public static int GetEggSlotItemId(int eggSlot)
        {
            // Slot 2 gives item 300 + 2 = 302.
            return EggSlotItemStart + eggSlot;
        }

        private const int EggSlotItemStart = 300;
    }
}
