/*
 * Voice and swap data kinds; SelectVoiceDataType starts at 1, leaving zero unnamed.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum SelectVoiceDataType
    {
        Talk = 0x01,
        EasterEgg = 0x02,
    }
    [JsonSerializable]
    public enum SwapDataType
    {
        None = 0,
        Card = 1,
        Monster = 2,
    }
}
