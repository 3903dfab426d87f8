namespace Shared.DataClass
{
    [JsonSerializable]
    public class AvatarAdventurePortraitInfo
    {
        public AvatarAdventureEventType EventName { get; set; }
        public AvatarType AvatarName { get; set; }
        public string[] Face { get; set; }
        public int[] DurationMs { get; set; }
    }
}
