/*
 * A serializable pair of a tutorial sequence group index and an integer result.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class TutorialClearData
    {
        public int SeqGroupIndex { get; set; }
        public int TutorialResult { get; set; }
    }
}
