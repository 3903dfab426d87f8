/*
 * The user's account state as it is serialized: identity, level and currencies, Sp and Bp stats,
 * deck and avatar choices, and flags. The constructor gives a new account non-null Sp and Bp.
 * Clone makes a shallow copy, and GetTotalCash adds the two cash kinds. GetSkinIndex picks a
 * character's skin from AvatarSkinIndics and falls back to the character's base skin.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AccountInfo
    {
        /// <summary>
        /// A blank account (before login) still has its SP and BP: PersistentScene.UpdateStat reads
        /// them every frame from the start.
        /// </summary>
        public AccountInfo()
        {
            Sp = new TimeStatInfoWithMax();
            Bp = new TimeStatInfoWithMax();
        }

        public string LoginId { get; set; }
        public string NickName { get; set; }
        public long LastPurchaseTimeMs { get; set; }
        public int Level { get; set; }
        public long Exp { get; set; }
        public long Money { get; set; }
        public long Cash { get; set; }
        public long FreeCash { get; set; }
        public TimeStatInfoWithMax Sp { get; set; }
        public TimeStatInfoWithMax Bp { get; set; }
        public int MaxCost { get; set; }
        public int MaxFriendCount { get; set; }
        public int Fp { get; set; }
        public int Vp { get; set; }
        public int AuctionVp { get; set; }
        public int CurrentDeckNo { get; set; }
        public int LeaderCardSlotIndex { get; set; }
        public string LeaderCardBitMap { get; set; }
        public string GreetMessage { get; set; }
        public int AvatarIndex { get; set; }
        public string AccountFlag { get; set; }
        public string AppStoreName { get; set; }
        public bool IsGuest { get; set; }
        public long ReviewRewardTime { get; set; }
        public int Grade { get; set; }
        public int[] AvatarSkinIndics { get; set; }
        public long ElitePoint { get; set; }
        public int EmblemIndex { get; set; }
        public int RemainEggAccelCount { get; set; }
        public int UserCode { get; set; }
        public bool IsUserRegistered { get; set; }

        public AccountInfo Clone()
        {
            // MemberwiseClone is shallow, so Sp, Bp and AvatarSkinIndics stay shared with the
            // original, and changing their contents through the copy changes both.
            return (AccountInfo)MemberwiseClone();
        }

        public long GetTotalCash()
        {
            // Example: Cash 100 plus FreeCash 30 gives 130.
            return Cash + FreeCash;
        }

        /// <summary>
        /// AvatarSkinIndics holds the chosen skin of each character by CharacterId; a character
        /// without one wears its base skin.
        /// </summary>
        public int GetSkinIndex(CharacterData characterData)
        {
            // Guards against a null array and an out-of-range CharacterId; with three entries, for
            // example, CharacterId 3 or -1 falls through to BaseSkinIndex.
            if (AvatarSkinIndics != null && characterData.CharacterId >= 0 && characterData.CharacterId < AvatarSkinIndics.Length)
            {
                return AvatarSkinIndics[characterData.CharacterId];
            }

            return characterData.BaseSkinIndex;
        }
    }
}
