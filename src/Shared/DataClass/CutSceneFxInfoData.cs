/*
 * Describes one cut scene effect: a command string, its position and play type, whether it flips
 * on the left or right side, and the resources drawn in front of and behind.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CutSceneFxInfoData
    {
        public string Command { get; set; }
        public FxPosition Position { get; set; }
        public FxPlayType PlayType { get; set; }
        public bool FlipOnLeft { get; set; }
        public bool FlipOnRight { get; set; }
        public string[] FrontResource { get; set; }
        public string[] BehindResource { get; set; }
    }
}
