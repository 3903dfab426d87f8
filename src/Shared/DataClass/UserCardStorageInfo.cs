/*
 * Stores one user card in a numbered storage slot, together with the time it was saved.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserCardStorageInfo
    {
        public UserCardStorageInfo()
        {
        }

        public int CardSlotIndex { get; set; }

        public long SavedTimeMs { get; set; }

        public UserCardInfo UserCardInfo { get; set; }
    }
}
