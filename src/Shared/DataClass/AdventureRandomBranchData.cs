/*
 * A serializable record holding only the PopupId of a random branch.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AdventureRandomBranchData
    {
        public int PopupId { get; set; }
    }
}
