/*
 * Records a typed mapping from a before number to an after number. BuildKey forms a lookup key of
 * the form "type:before" from the type and before number.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class SwapNumberData
    {
        public SwapNumberData()
        {
        }

        public int Type { get; set; }
        public int Before { get; set; }
        public int After { get; set; }

        public static string BuildKey(int type, int beforeNumber)
        {
            // Casts the raw int to SwapDataType first, so both overloads give the same key. The
            // type part is the enum member's name, or the bare digits if no member has that value.
            return BuildKey((SwapDataType)type, beforeNumber); 
        }

        public static string BuildKey(SwapDataType type, int beforeNumber)
        {
            return string.Format("{0}:{1}", type, beforeNumber);
        }
    }
}
