namespace Shared.DataClass
{
    /// <summary>
    /// Which side of a gacha room an emotion line is for; None means both.
    /// </summary>
    [JsonSerializable]
    public enum EmotionSpeaker
    {
        None,
        Owner,
        Joiner,
    }
}
